using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.OperationLog
{
    /// <summary>
    /// Event raised when a record is added to the operation log
    /// </summary>
    [DataContract()]
    public class OperationLogRecordAddedEvent : EventMessageDO
    {
        /// <summary>
        /// The terse code
        /// </summary>
        [DataMember()]
        public int TerseCode { get; set; }

        /// <summary>
        /// The key of the operation log record
        /// </summary>
        [DataMember()]
        public long OperationLogPKID { get; set; }

        /// <summary>
        /// The severity
        /// </summary>
        [DataMember()]
        public int Severity { get; set; }

        /// <summary>
        /// The category
        /// </summary>
        [DataMember()]
        public int Category { get; set; }
    }
}
