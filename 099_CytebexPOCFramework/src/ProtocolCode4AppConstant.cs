namespace Cytebex.POC.Framework {
    /// <summary>
    /// Text values for QC and analyte status. The unknown QC status shows as "--".
    /// </summary>
    public class ProtocolCode4AppConstant {
        public const string QC_StatusFailed = "Failed";
        public const string QC_StatusPassed = "Passed";
        public const string QC_StatusUnknown = "--";
        /// <summary>
        /// Single-letter forms pair with the full words below, for example "D" with "DISCARD".
        /// </summary>
        public const string AnalyteStatus_LetterNormal = "N";
        public const string AnalyteStatus_LetterDiscard = "D";
        public const string AnalyteStatus_Discard = "DISCARD";
        public const string AnalyteStatus_OutOfRange = "OUT OF RANGE";
        public const string AnalyteStatus_InRange = "IN RANGE";
        public const string ControlRangeFlagNA = "N/A";

        //HL7 
        //Comment added to a Result_QC msg which was failed to be fowarded to LIS
        public const string InternalErrorFailedToSendResult = "Internal Error: Failed To Send Result"; 
        //Comment added to a Result_QC msg which was successfully forwarded to LIS
        public const string HL7MessageSentToLIS ="Message Sent to LIS";
        
    }
}
