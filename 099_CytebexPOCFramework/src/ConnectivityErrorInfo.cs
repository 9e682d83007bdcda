using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Error Information for Connectivity Service and components
    /// </summary>
    public class ConnectivityErrorInfo
    {
        /// <summary>
        /// Specifies the error code
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Specifies some text to describe the error.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Specifies some text to further describe the error.
        /// </summary>
        public string Message1 { get; set; }


       /// <summary>
        /// Specifies the action to take according to the error code.
        /// </summary>
        public string ActionMessage { get; set; }

        /// <summary>
        /// Inner exception
        /// </summary>
        public Exception InnerException { get; set; }

    }
}
