/*
 * Pairs a numeric method ID with its name, as public fields.
 */
namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class PVMethods
    {
        public int  MethodID;
        public string MethodName;
    }
}
