using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// ErrorCode holds the application error code. The original exception and message are kept for
    /// diagnosis.
    /// </summary>
    public class ErrorDetailDO
    {
        public String ErrorCode { get; set; }//ApplicationErrorCode

        public Exception OriginalException { get; set; }

        public MessageDO OriginalMessage { get; set; }

        public ErrorReason Reason { get; set; }

        /// <summary>
        /// Additional error detail if desired
        /// E.G. WebException or DataAccessExceptions
        /// </summary>
        public String Details { get; set; }


    }
}
