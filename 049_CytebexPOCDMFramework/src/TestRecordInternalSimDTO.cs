/*
 * One channel's row of a test record: channel, config, outcome and unit, then L1, L2 and L3
 * values, each with an outcome string, and the analyte.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TestRecordInternalSimDTO
    {
        public string channel { get; set; }
        public string Config { get; set; }
        public string chanOutcome { get; set; }
        public string ChanUnit { get; set; }
        public string L1 { get; set; }
        public string L1Outcome { get; set; }
        public string L2 { get; set; }
        public string L2Outcome { get; set; }
        public string L3 { get; set; }
        public string L3Outcome { get; set; }
        public string Analyte { get; set; }
    }
}
