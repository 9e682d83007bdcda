/*
 * A single name and value pair for a test record's result notes.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordResultNotesDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
