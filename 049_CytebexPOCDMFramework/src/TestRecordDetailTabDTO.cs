/*
 * Describes one tab in a test record's detail view: whether it is the default, its display order,
 * its ID and its label.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordDetailTabDTO
    {

        public bool IsDefault { get; set; }
        public int Order { get; set; }

        public string TabID { get; set; }
        public string Label { get; set; }

    }
}
