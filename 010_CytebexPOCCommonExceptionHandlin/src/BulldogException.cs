using System;
using System.Text;
using System.Runtime.Serialization;
using Cytebex.POC.Common.Resources;
using Cytebex.POC.Framework;


/// <summary>
/// BulldogException
/// </summary>
namespace Cytebex.POC.Common.ExceptionHandling
{
    /// <summary>
    /// Serializable exception with a severity and a display-to-user flag. The constructors that
    /// take only a message use it both as the error code and as the key for the localized text.
    /// </summary>
    [Serializable]
    public class BulldogException : CommonException
    {
        #region Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public BulldogException() : base(ExceptionSeverityLevel.ERROR, true) { }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="message">User Error message</param>
        /// <param name="severity">Severity level of this issue</param>
        /// <param name="displayToUser">Is display this message to user</param>
        public BulldogException(string message, SeverityLevel severity = SeverityLevel.ERROR, bool displayToUser = true)
            : base(message, LocalizationService.GetString(message), (ExceptionSeverityLevel)severity, displayToUser) 
        {}

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="errorCodeString">custimized Error Code String</param>
        /// <param name="message">User Error message</param>
        /// <param name="severity">Severity level of this issue</param>
        /// <param name="displayToUser">Is display this message to user</param>
        public BulldogException(string errorCodeString, string message, SeverityLevel severity = SeverityLevel.ERROR, bool displayToUser = true)
            : base(errorCodeString, message, (ExceptionSeverityLevel)severity, displayToUser) 
        {}

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="message">User Error message</param>
        /// <param name="inner">Innert exception object</param>
        /// <param name="severity">Severity level of this issue</param>
        /// <param name="displayToUser">Is display this message to user</param>
        public BulldogException(string message, Exception inner, SeverityLevel severity = SeverityLevel.ERROR, bool displayToUser = true)
            : base(message, LocalizationService.GetString(message), inner, (ExceptionSeverityLevel)severity, displayToUser) 
        {}

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="errorCodeString">Error Code Strig</param>
        /// <param name="message">User Error message</param>
        /// <param name="inner">Innert exception object</param>
        /// <param name="severity">Severity level of this issue</param>
        /// <param name="displayToUser">Is display this message to user</param>
        public BulldogException(string errorCodeString, string message, Exception inner, SeverityLevel severity = SeverityLevel.ERROR, bool displayToUser = true)
            : base(errorCodeString, message, inner, (ExceptionSeverityLevel)severity, displayToUser) 
        {}
        #endregion

        #region Public Sub Class
        /// <summary>
        /// Nested enum, separate from the framework's ExceptionSeverityLevel. The parameterless
        /// constructor passes ExceptionSeverityLevel.ERROR, not a value of this enum.
        /// </summary>
        public enum SeverityLevel { WARNING, ERROR, FATAL }

        #endregion
      
        #region Serialize Construction Function
        /// <summary>
        /// Needed so a [Serializable] exception can be rebuilt when it is deserialized. Any state
        /// added to this class would have to be restored here.
        /// </summary>
        protected BulldogException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
        #endregion
    }
}
