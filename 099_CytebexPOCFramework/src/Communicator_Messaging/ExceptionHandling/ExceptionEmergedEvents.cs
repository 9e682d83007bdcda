using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.ExceptionHandling
{
    /// <summary>
    /// Event raised when an exception has been logged to the operation log
    /// </summary>
    [DataContract()]
    public class BulldogExceptionEmergedEvent
    {
        /// <summary>
        /// The key of the operation log record
        /// </summary>
        [DataMember()]
        public long OplogPKID { get; set; }
    }

    /// <summary>
    /// Event raised when a component exception has emerged
    /// </summary>
    [DataContract()]
    public class ComponentExceptionEmergedEvent
    {
        /// <summary>
        /// The time of the exception
        /// </summary>
        [DataMember()]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The error code
        /// </summary>
        [DataMember()]
        public string ErrorCode { get; set; }

        /// <summary>
        /// The error message
        /// </summary>
        [DataMember()]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The severity
        /// </summary>
        [DataMember()]
        public int Severity { get; set; }

        /// <summary>
        /// The string representation of the exception
        /// </summary>
        [DataMember()]
        public string StringRepresentation { get; set; }

        /// <summary>
        /// Indicates whether the service was notified
        /// </summary>
        [DataMember()]
        public bool NotifiedService { get; set; }

        /// <summary>
        /// Indicates whether the exception was logged to file
        /// </summary>
        [DataMember()]
        public bool LoggedToFile { get; set; }

        /// <summary>
        /// Indicates whether the exception was logged to the database
        /// </summary>
        [DataMember()]
        public bool LoggedToDB { get; set; }

        /// <summary>
        /// The key of the operation log record
        /// </summary>
        [DataMember()]
        public long OplogPKID { get; set; }

        /// <summary>
        /// Indicates whether the exception should be displayed to the user
        /// </summary>
        [DataMember()]
        public bool DisplayToUser { get; set; }
    }
}
