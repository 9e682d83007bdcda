/*
 * Flattens a DMException into strings that a data contract can serialize. Create copies the
 * action, code, message, function type and severity, joins the inner exception messages, and keeps
 * the exception's full text as Stacktrace.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DMExceptionEvent
    {
        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string ErrorCode { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string InnerMessage { get; set; }

        [DataMember]
        public string FuncType { get; set; }

        [DataMember]
        public string Severity { get; set; }

        [DataMember]
        public string Stacktrace { get; set; }

        /// <summary>
        /// Fills this instance and returns it, so the call can chain after new; dmEx must not be
        /// null.
        /// </summary>
        public DMExceptionEvent Create(DMException dmEx)
        {
            Action = dmEx.Action;
            ErrorCode = dmEx.ErrorCode;
            Message = dmEx.Message;
            FuncType = dmEx.FunctionType;
            Severity = dmEx.Severity.ToString();

            // Walks the inner exception chain and appends each non-empty message plus a newline;
            // for example, inner messages "A", then "", then "B" give "A\nB\n".
            InnerMessage = "";
            var innerEx = dmEx.InnerException;
            while (innerEx != null)
            {
                if (!String.IsNullOrEmpty(innerEx.Message))
                {
                    InnerMessage = InnerMessage + innerEx.Message + "\n";
                }
                innerEx = innerEx.InnerException;
            }

            // Keeps the whole ToString text of the exception rather than its StackTrace property.
            Stacktrace = dmEx.ToString();

            return this;
        }
    }
}
