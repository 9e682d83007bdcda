/*
 * Pairs a role name with the names of its functions.
 */
namespace Cytebex.POC.DM.Framework
{
    public class RoleFunctionDTO
    {
        public string RoleName { get; set; }
        public string[] FunctionNames { get; set; }
    }
}
