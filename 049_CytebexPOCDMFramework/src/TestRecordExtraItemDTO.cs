/*
 * Holds one extra name-value pair attached to a test record.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordExtraItemDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
