/*
 * Holds one environment name-value pair with its display order.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordEnvDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int DisplayOrder { get; set; }
    }
}
