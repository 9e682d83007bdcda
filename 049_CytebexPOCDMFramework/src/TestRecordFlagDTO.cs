/*
 * Holds one alert on a test record: a description plus acknowledged, cleared and corrected flags.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordFlagDTO
    {
        /// <summary>
        /// Corrected is not set here and starts false, like the others.
        /// </summary>
        public TestRecordFlagDTO()
        {
            Description = string.Empty;
            Acknowledged = false;
            Cleared = false;
        }
        public string Description { get; set; }
        public bool Acknowledged { get; set; }
        public bool Cleared { get; set; }
        public bool Corrected { get; set; }
    }
}
