/*
 * Holds one error report: a text, an error code, the original exception and that exception's
 * string form. The full constructor fills them, and the empty one leaves them unset.
 */
using System;
using Cytebex.POC.Framework;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    [DataContractAttribute]
    public class DEError
    {
        public string ErrorText { get; set; }

        public IStatDeErrorCode ErrorCode { get; set; }

        public string ExceptionDetails { get; set; }

        public Exception ExceptionOriginal;

        public DEError()
        {
        }

        public DEError(string text, Exception ex, IStatDeErrorCode code)
        {
            ErrorText = text;
            ExceptionOriginal = ex;
            ErrorCode = code;
            // With no exception, ExceptionDetails stays null; otherwise it holds the exception's
            // ToString text as taken at construction.
            if (ExceptionOriginal != null)
                ExceptionDetails = ExceptionOriginal.ToString();
        }
    }
}
