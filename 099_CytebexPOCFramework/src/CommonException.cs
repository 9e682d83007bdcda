/*
 * An exception that carries error metadata alongside the usual message: an error code, a severity,
 * a creation time, flags recording whether it was logged or reported, and display hints. Most
 * constructors stamp the current time and severity. Two of them cut a five-character error code
 * out of a message key, and one copies everything from an ExceptionMsgDef and marks that
 * definition handled. IsFatal checks this exception's severity, then walks the inner-exception
 * chain. GetObjectData and the protected constructor must use the same keys and types.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class CommonException : Exception, ISerializable
    {
        /// <summary>
        /// Set to DateTime.Now (local time) by every constructor except the (msg, inner) one and
        /// the serialization one; that one restores it from the stream.
        /// </summary>
        private DateTime _timeStamp;
        /*! This can be set by:
         * 1. Common layer automatically generates
         * 2. the Service/UI layer applies the specidifed code, <U>OR</U>
         * 3. or by the catching methods or functions in the service or UI layer
         * The catch logic CAN catch CommonExceptions if they are well designed */
        private string _errorCode;
        private ExceptionSeverityLevel _severity;
        private string _stringRepresentation;
        private bool _notifiedService;
        private bool _loggedToFile;
        private bool _loggedToDB;
        private long _oplogPKID;

        private bool _displayToUser;
        private string _functionType;
        private string _action;

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public ExceptionSeverityLevel Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        public string StringRepresentation
        {
            get { return _stringRepresentation; }
            set { _stringRepresentation = value; }
        }

        public bool NotifiedService
        {
            get { return _notifiedService; }
            set { _notifiedService = value; }
        }

        public bool LoggedToFile
        {
            get { return _loggedToFile; }
            set { _loggedToFile = value; }
        }

        public bool LoggedToDB
        {
            get { return _loggedToDB; }
            set { _loggedToDB = value; }
        }

        public long OplogPKID
        {
            get { return _oplogPKID; }
            set { _oplogPKID = value; }
        }

        /// <summary>
        /// Where the exception records (is logged or first thrown). Should be in format of Class/Function
        /// </summary>
        public string WhereIsThrown
        {
            get;
            set;
        }

        public bool DisplayToUser
        {
            get { return _displayToUser; }
            set { _displayToUser = value; }
        }

        public string FunctionType
        {
            get { return _functionType; }
            set { _functionType = value; }
        }
        
       	public string Action
	    {
		    get { return _action;}
		    set { _action = value;}
	    }

        /// <summary>
        /// Used to detect whether current excepiton should be rethrown; do not let FATAL exception go further without being rethrown.
        /// </summary>
        public bool IsFatal()
        {
            if (this.Severity == ExceptionSeverityLevel.FATAL)
            {
                return true;
            }

            // This exception's own severity was checked above, so the loop only tests inner
            // exceptions. It stops at the first exception that has no inner.
            for (Exception e = this; e.InnerException != null; e = e.InnerException)
            {
                if (e.InnerException is CommonException && ((CommonException)e.InnerException).Severity == ExceptionSeverityLevel.FATAL) 
                {
                    return true;
                }

                // The `is` tests also match subclasses. For example, a CommonException of severity
                // ERROR that wraps an ObjectDisposedException (a subclass of
                // InvalidOperationException) reports fatal.
                if (e.InnerException is OutOfMemoryException
                    || e.InnerException is StackOverflowException
                    || e.InnerException is InvalidProgramException
                    || e.InnerException is InvalidOperationException
                    || e.InnerException is InsufficientExecutionStackException)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // The ExceptionMsgDef constructor sets this to the definition's TerseMsg, so those
            // exceptions print only that text, without type or stack trace.
            if (StringRepresentation != null)
                return StringRepresentation;
            else
                return base.ToString();
        }

        #region Serializable implementation

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call stores Message, InnerException and the stack trace first. The keys
            // below must match the ones read back in the protected constructor.
            base.GetObjectData(info, context);

            if (info != null)
            {
                info.AddValue("TimeStamp", _timeStamp);
                info.AddValue("ErrorCode", _errorCode);
                info.AddValue("Severity", _severity);
                info.AddValue("StringRepresentation", _stringRepresentation);
                info.AddValue("NotifiedService", _notifiedService);
                info.AddValue("LoggedToFile", _loggedToFile);
                info.AddValue("LoggedToDB", _loggedToDB);
                info.AddValue("OplogPKID", _oplogPKID);
                info.AddValue("DisplayToUser", _displayToUser);
            }
        }

        #endregion

        /// <summary>
        /// Returns "#####" when the key is null, empty or has no underscore; otherwise returns up
        /// to five characters after the first underscore.
        /// </summary>
        private string _ParseErrorCode(string messageKey)
        {
            string errorCode = "#####";
            if (!string.IsNullOrEmpty(messageKey))
            {
                // Trimming first keeps leading spaces from shifting the underscore index.
                messageKey = messageKey.Trim();

                //MessageKeys are in format of *_<Exception ID>_*
                int expIDStart = messageKey.IndexOf("_");
                int expLength = messageKey.Length;

                if (expIDStart >= 0)
                {
                    // Example: "ERR_10234_X" has its underscore at 3 and length 11, so Min(5, 7) =
                    // 5 and Substring(4, 5) gives "10234". "A_12" gives "12". "ABC_" gives a
                    // length of 0 and so an empty code.
                    errorCode = messageKey.Substring(expIDStart + 1, Math.Min(5, expLength - expIDStart - 1));
                }
            }
            return errorCode;
        }

        /// <summary>
        /// No message is passed to the base, and the error code stays at the "#####" placeholder.
        /// </summary>
        public CommonException(ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR, bool displayToUser = true)
        {
            _timeStamp = DateTime.Now;
            _errorCode = "#####";
            _severity = severity;
            _displayToUser = displayToUser;
        }

        /// <summary>
        /// Only the base is initialised here. The error code stays null, DisplayToUser false and
        /// TimeStamp at default(DateTime).
        /// </summary>
        public CommonException(string msg, Exception inner)
            : base(msg, inner)
        {

        }

        /// <summary>
        /// The first argument is a message key, not a ready code; _ParseErrorCode extracts the code
        /// from it.
        /// </summary>
        public CommonException(string errorCodeString, string message, ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR, bool displayToUser = true)
            : base(message)
        {
            _timeStamp = DateTime.Now;
            _errorCode = _ParseErrorCode(errorCodeString);
            _severity = severity;
            _displayToUser = displayToUser;
        }

        public CommonException(string errorCodeString, string message, Exception inner, ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR, bool displayToUser = true)
            : base(message, inner)
        {
            _timeStamp = DateTime.Now;
            _errorCode = _ParseErrorCode(errorCodeString);
            _severity = severity;
            _displayToUser = displayToUser;
        }


        /// <summary>
        /// The error code is copied as given rather than parsed. DisplayToUser is always true, and
        /// the base gets no message, so ToString relies on the TerseMsg stored below.
        /// </summary>
        public CommonException(ExceptionMsgDef expDef, ExceptionSeverityLevel severity = ExceptionSeverityLevel.ERROR)
        {
            _timeStamp = DateTime.Now;
            _severity = severity;
            _displayToUser = true;
            this.WhereIsThrown = expDef.WhereIsThrown;
            this.ErrorCode = expDef.ErrorCode;
            this._stringRepresentation = expDef.TerseMsg;

            // This writes back to the caller's definition object, flagging it as consumed by this
            // exception.
            expDef.Handled = true;

            string funType = expDef.FunctionType;
            if (string.IsNullOrEmpty(funType))
            {
                // An empty or null function type is replaced by this literal, so FunctionType is
                // never empty after this constructor.
                funType = "Unknow";
            }
            this.FunctionType = funType;
        }

        /// <summary>
        /// Called by the runtime's formatter when deserializing. Each read must match a key and
        /// type written in GetObjectData, or the read throws.
        /// </summary>
        protected CommonException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info != null)
            {
                _timeStamp = info.GetDateTime("TimeStamp");
                _errorCode = info.GetString("ErrorCode");
                _severity = (ExceptionSeverityLevel)info.GetInt32("Severity");
                _stringRepresentation = info.GetString("StringRepresentation");
                _notifiedService = info.GetBoolean("NotifiedService");
                _loggedToFile = info.GetBoolean("LoggedToFile");
                _loggedToDB = info.GetBoolean("LoggedToDB");
                _oplogPKID = info.GetInt64("OplogPKID");
                _displayToUser = info.GetBoolean("DisplayToUser");
            }
        }
    }
}
