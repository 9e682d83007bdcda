/*
 * Defines the exception types and plain data holders the framework uses to carry error details.
 * ConnectivityException and DALException extend CommonException: they pass an error code, a
 * message, an optional inner exception, a severity and a display flag to its constructors, then
 * set FunctionType and Action on top. ExceptionMsgDef holds one error message definition and
 * builds its inner text on each read. ExceptionStatusDO reports an outcome that starts as
 * successful, and ExtraExceptionErrorInfo formats where an error was thrown together with its
 * diagnostic text.
 */
using System;
using System.Data.Entity;
using System.Data.Objects; // For ObjectContext
using System.Xml.Serialization;


namespace Cytebex.POC.Framework
{
    public class ConnectivityException : CommonException
    {
        /// <summary>
        /// A call with no arguments binds here rather than to the next constructor, because C#
        /// prefers the overload that needs no defaulted parameters, so FunctionType and Action stay
        /// as the base leaves them.
        /// </summary>
        public ConnectivityException()
            :
            base(ExceptionSeverityLevel.ERROR, true)
        {

        }

        public ConnectivityException(
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR,
            bool displayToUser = true)
            :
            base(severity, displayToUser)
        {
            this.FunctionType = "Connectivity";

            Action = "";
        }

        /// <summary>
        /// The message also serves as the error code string.
        /// </summary>
        public ConnectivityException(
            string message,
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR,
            bool displayToUser = true)
            : base(message, message, severity, displayToUser)
        { }

        public ConnectivityException(
            string errorCodeString,
            string message,
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR,
            bool displayToUser = true)
            : base(errorCodeString, message, severity, displayToUser)
        { }

        public ConnectivityException(
            string message,
            Exception inner,
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR,
            bool displayToUser = true)
            : base(message, message, inner, severity, displayToUser)
        { }

        public ConnectivityException(
            string errorCodeString,
            string message,
            Exception inner,
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR,
            bool displayToUser = true)
            : base(errorCodeString, message, inner, severity, displayToUser)
        { }

        /// <summary>
        /// Unlike the other overloads, FunctionType and Action come from the caller, and the
        /// display flag is fixed at true.
        /// </summary>
        public ConnectivityException(
            string actionMsg,
            string errorCodeString,
            string message,
            Exception inner,
            string funcType = "Connectivity",
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR)
            : base(errorCodeString, message, inner, severity, true)
        {
            this.FunctionType = funcType;

            Action = actionMsg;
        }
    }

    public class DALException : CommonException
    {
        public DALException()
            :
            base(ExceptionSeverityLevel.ERROR, true)
        {

        }

        public DALException(
            string actionMsg,
            string errorCodeString,
            string message,
            Exception inner,
            string funcType = "DAL",
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR)
            : base(errorCodeString, message, inner, ExceptionSeverityLevel.ERROR, true)
        {
            this.FunctionType = funcType;

            Action = actionMsg;
        }

        /// <summary>
        /// Takes the inner detail as text instead of an Exception and stores it in
        /// StringRepresentation after the base constructor runs.
        /// </summary>
        public DALException(
            string actionMsg,
            string errorCodeString,
            string message,
            string innerMsg,
            string funcType = "DAL",
            ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR)
            : base(errorCodeString, message, ExceptionSeverityLevel.ERROR, true)
        {
            this.FunctionType = funcType;

            Action = actionMsg;

            this.StringRepresentation = innerMsg;
        }
    }

    public class ExceptionMsgDef
    {
        private string _Key = "";
        private string _ErrorCode;

        private string _Innermsg = "";
        /// <summary>
        /// Handled stays true until a caller sets it.
        /// </summary>
        private bool _Handled = true;
        public string key { get; set; }
        /// <summary>
        /// ErrorCode reads and writes _Key, and TerseMsg reads and writes _ErrorCode; the
        /// auto-property key has its own storage, apart from _Key.
        /// </summary>
        public string ErrorCode
        {
            set { _Key = value; }
            get { return _Key; }
          }



        public string TerseMsg
        {
            set { _ErrorCode = value; }
            get { return _ErrorCode; }
        }

        public string WhereIsThrown
        {
            get;
            set;
        }

        /// <summary>
        /// Built on each read: with WhereIsThrown "Load" and stored text "timeout" the result is
        /// "Load:timeout", and with WhereIsThrown null or empty it is just "timeout".
        /// </summary>
        public string InnerMsg
        {
            get
            {
                if (!String.IsNullOrEmpty(WhereIsThrown))
                {
                    return WhereIsThrown + ":" + _Innermsg;
                }
                return _Innermsg;
            }

            set
            {
                _Innermsg = value;
            }
        }


    public string FunctionType
    {
        get;
        set;
    }

    public bool Handled
    {
        get { return _Handled; }
        set { _Handled = value; }
    }

    /// <summary>
    /// Changes only the stored text, so the WhereIsThrown prefix still goes in front on read:
    /// "timeout" plus "x" reads back as "Load:timeout more details:x", and each call appends again.
    /// </summary>
    public void AppendExtraInfo(string extraInfo)
    {
        _Innermsg = _Innermsg + " more details:" + extraInfo;
    }
    }
    public class ExceptionStatusDO
    {
        /// <summary>
        /// An ExceptionStatusDO reports success until Success is set to false.
        /// </summary>
        private bool _Success = true;
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        public string Message
        {
            get;
            set;
        }

        public String ErrorCode
        {
            get;
            set;
        }

        public String Severity
        {
            get;
            set;
        }
    }


      public class ExtraExceptionErrorInfo
    {
        public String WhereThrown
        {
            get;
            set;
        }

        public String DiagnosticInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Null parts concatenate as empty, so with neither property set the result is "Where: ;
        /// Diagnostic: ".
        /// </summary>
        override public string ToString()
        {
            return "Where: " + WhereThrown + "; Diagnostic: " + DiagnosticInfo;
        }
    }
}
