/*
 * Defines the DM layer's exception type on top of CommonException, forwarding message data and a
 * severity (ERROR unless given) to the base. The string-based overloads also tag the failure with
 * a function type, "WebApp" by default, and an action text.
 */
namespace Cytebex.POC.DM.Framework
{
    using Cytebex.POC.Framework;
    using System;
    using System.Runtime.CompilerServices;

    public class DMException : CommonException
    {
        /// <summary>
        /// Passes ERROR severity and true to the base, whose meaning is set by CommonException.
        /// </summary>
        public DMException() : base(ExceptionSeverityLevel.ERROR, true)
        {
        }

        public DMException(ExceptionMsgDef msgDef, ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR) : base(msgDef, severity)
        {
        }

        /// <summary>
        /// FunctionType and Action are assigned after the base constructor has run, so the
        /// exception carries these values.
        /// </summary>
        public DMException(string actionMsg, string errorCodeString, string message, string funcType = "WebApp", ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR) : base(errorCodeString, message, severity, true)
        {
            base.FunctionType = funcType;
            base.Action = actionMsg;
        }

        /// <summary>
        /// Works like the overload above, but also hands the caught exception to the base as its
        /// inner cause.
        /// </summary>
        public DMException(string actionMsg, string errorCodeString, string message, Exception inner, string funcType = "WebApp", ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR) : base(errorCodeString, message, inner, severity, true)
        {
            base.FunctionType = funcType;
            base.Action = actionMsg;
        }

        public DMException(string actionMsg, string errorCodeString, string message, Exception inner, Common.Utilities.Logger.ILogger logger, string funcType = "WebApp", ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR) : base(errorCodeString, message, inner, severity, true)
        {
            base.FunctionType = funcType;
            base.Action = actionMsg;
        }

        /// <summary>
        /// Members take the default values WARNING=0, ERROR=1 and FATAL=2. This enum is separate
        /// from the ExceptionSeverityLevel that the constructors take.
        /// </summary>
        public enum SeverityLevel
        {
            WARNING,
            ERROR,
            FATAL
        }
    }
}
