namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// One analyte result of a test record.
    /// </summary>
    public class TestResultDTO
    {
        /// <summary>
        /// Test record pkid
        /// </summary>
        public long TestRecordPKID { get; set; }
        /// <summary>
        /// Tag of the item result
        /// </summary>
        public string AnalyteIndexName { get; set; }
        /// <summary>
        /// Analyte item name
        /// </summary>
        public string AnalyteDisplayName { get; set; }
        /// <summary>
        /// Reported result, result+ unit
        /// </summary>
        public string AnalyteReportedResult { get; set; }
        /// <summary>
        /// reported unit
        /// </summary>
        public string AnalyteReportedUnit { get; set; }
        /// <summary>
        /// Flag abbr
        /// </summary>
        public string FlagString { get; set; }
        /// <summary>
        /// Flagsever rity
        /// </summary>
        public string FlagSeverity { get; set; }
        /// <summary>
        /// Have flag indicator,flag or alert flag
        /// </summary>
        public bool HasFlag { get; set; }
        /// <summary>
        /// Enable display or not
        /// </summary>
        public bool EnableDisplay { get; set; }

        public TestResultDTO()
        {
        }

        /// <summary>
        /// Copy constructor. It copies field by field, so every new property must be added here as
        /// well. Throws if dto is null.
        /// </summary>
        public TestResultDTO(TestResultDTO dto)
        {
            TestRecordPKID = dto.TestRecordPKID;
            AnalyteIndexName = dto.AnalyteIndexName;
            AnalyteDisplayName = dto.AnalyteDisplayName;
            AnalyteReportedResult = dto.AnalyteReportedResult;
            AnalyteReportedUnit = dto.AnalyteReportedUnit;
            FlagString = dto.FlagString;
            FlagSeverity = dto.FlagSeverity;
            HasFlag = dto.HasFlag;
            EnableDisplay = dto.EnableDisplay;
        }
    }
}
