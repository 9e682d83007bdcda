/*
 * Holds one error code definition and formats it. The constructor sets every part.
 * CompleteErrorCode joins the app ID, reported code, reason and severity, and CompleteErrorMsg
 * puts that code in front of ErrorMessage. SetAppID, SetSeverityCode and SetReasonCode can change
 * parts after construction, and the formatted code is built from the current values each time it
 * is read.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ErrorCodeItem
    {
        /// <summary>
        /// Severity and reason codes are one-character strings that go straight into the composed
        /// code.
        /// </summary>
        public const string SeverityCode_Critical = "1";
        public const string SeverityCode_Medium = "2";
        public const string SeverityCode_DevOnly = "3";
        public const string ErrorReason_ByClient = "1";
        public const string ErrorReason_BySW = "2";
        private string _AppID = string.Empty;
        private string _internalErrorCode = string.Empty;
        private string _ReportErrorCode = string.Empty;
        /// <summary>
        /// The only constructor overwrites this default and the ones below it, including the
        /// "Software error" text.
        /// </summary>
        private string _ReasonCode = ErrorReason_BySW;
        //default
        private string _SeverityCode = SeverityCode_Medium;
        private string _ModuleID = string.Empty;
        private string _ErrorMsg = string.Empty;
        private string _Type = string.Empty;
        private string _CustMsg = "Software error";

        /// <summary>
        /// custMessage seeds both CustomMsg and ErrorMessage, which can later diverge through their
        /// setters. Reason defaults to ErrorReason_BySW and severity to SeverityCode_Medium.
        /// </summary>
        public ErrorCodeItem(string appID, string reportedErrorCode, string moduleId, string custMessage, string reasonCode = ErrorReason_BySW, string severityCode = SeverityCode_Medium, string type = "")
        {
            _AppID = appID;
            _ReportErrorCode = reportedErrorCode;
            _ModuleID = moduleId;
            _CustMsg = custMessage;
            _ErrorMsg = custMessage;
            _ReasonCode = reasonCode;
            _SeverityCode = severityCode;
            _Type = type;
        }
        public string GetReportedErrorCode()
        {
            return _ReportErrorCode;
        }
        public string GetSeverity()
        {
            return _SeverityCode;
        }
        public void SetAppID(string appID)
        {
            _AppID = appID;
        }
        /// <summary>
        /// Any string is accepted; nothing limits it to the SeverityCode constants.
        /// </summary>
        public void SetSeverityCode(string serverityCode)
        {
            _SeverityCode = serverityCode;
        }
        public void SetReasonCode(string reasonCode)
        {
            _ReasonCode = reasonCode;
        }


        #region properties

        public string ReasonCode
        {
            get
            {
                return _ReasonCode;
            }
        }
        public string ErrorMessage
        {
            get { return _ErrorMsg; }
            set { _ErrorMsg = value; }
        }
        public string CustomMsg
        {
            get { return _CustMsg; }
            set { _CustMsg = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string ModuleId
        {
            get { return _ModuleID; }
        }
        public string CompleteErrorMsg
        {
            // For example, code "DM-01052-1" and message "Device offline" give "DM-01052-1 Device
            // offline".
            get { return string.Format("{0} {1}", CompleteErrorCode, ErrorMessage); }
        }
        public string CompleteErrorCode
        {
            // For example, app "DM", code "0105", reason "2" and severity "1" give "DM-01052-1";
            // the reason follows the reported code with no separator.
            get { return string.Format("{0}-{1}{2}-{3}", _AppID, _ReportErrorCode, _ReasonCode, _SeverityCode); }
        }
        #endregion properties
    }
}
