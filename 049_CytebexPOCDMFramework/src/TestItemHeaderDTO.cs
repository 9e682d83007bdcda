/*
 * Describes one column header: identifier, title and alignment.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestItemHeaderDTO
    {
        public string ID { get; set; }
        public string Title { get; set; }
        public string Align { get; set; }
    }
}
