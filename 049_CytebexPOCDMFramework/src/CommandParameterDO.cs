/*
 * A named parameter whose data type and value are both held as strings.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CommandParameterDO
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public string Value { get; set; }
    }
}
