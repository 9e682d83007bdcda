namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The manufacturer ASTM DTO
    public class ASTMMRecordDTO : ASTMBaseRecordDTO
    {
        /// <summary>
        /// Gets or sets the Record Identifier
        /// ASTM: M
        /// </summary>
        public string RecordIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the Analyzer Status
        /// ASIC: M
        /// </summary>
        public string AnalyzerStatus { get; set; }

    }
}
