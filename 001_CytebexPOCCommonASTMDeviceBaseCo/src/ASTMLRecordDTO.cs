namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The termination ASTM DTO
    public class ASTMLRecordDTO : ASTMBaseRecordDTO
    {
        /// <summary>
        /// Gets or sets the Terminaton Code
        /// ASTM: L
        /// </summary>
        public string TerminationCode { get; set; }
    }
}
