using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    #region Transport Status Message
    /// <summary>
    /// An object representing the Enterprise Data Management's Connectivity
    /// Agent's status message. The object is used by both the unmanaged agent
    /// and the managed Data Manager in its received status handling.
    /// </summary>
    [DataContract()]
    public class TransportStatusMessageDO
    {
        /// <summary>
        /// Specifies the connection status (Good/Offline).
    /// </summary>
    [DataMember()]
        public ConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        /// The description message
        /// </summary>
    [DataMember()]
        public string Description { get; set; }
    }
    #endregion
    
    /// <summary>
    /// Informatics Service status message, carrying the status and error codes along with the ID of
    /// the message they refer to.
    /// </summary>
    [DataContract()]
    public class StatusISMessageDO : BaseISMessageDO
    {

        /// <summary>
        /// Type of the Informatics Service reporting the status.
        /// </summary>
        [DataMember()]
        public string ISType { get; set; }

        /// <summary>
        /// Protocol ?
        /// </summary>
        [DataMember()]
        public string Protocol { get; set; }

        /// <summary>
        /// Free text explaining the status.
        /// </summary>
        [DataMember()]
        public string Description { get; set; }

        /// <summary>
        /// General status category.
        /// </summary>
        [DataMember()]
        public StatusTypeCode StatusType { get; set; }

        /// <summary>
        /// Error category, which applies when the status reports a failure.
        /// </summary>
        [DataMember()]
        public ErrorTypeCode ErrorType { get; set; }

        /// <summary>
        /// ID of the message that this status refers to.
        /// </summary>
        [DataMember()]
        public string MessageId { get; set; }
    }
}
