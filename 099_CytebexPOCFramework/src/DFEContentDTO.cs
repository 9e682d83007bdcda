/*
 * One named input value with its ID, all kept as text.
 */
namespace Cytebex.POC.Framework
{
    public class DFEContentDTO
    {
        public string InputName { get; set; }
        public string InputValue { get; set; }
        public string InputID { get; set; }
    }
}
