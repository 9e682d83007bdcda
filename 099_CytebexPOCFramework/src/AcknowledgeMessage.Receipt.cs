using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// This is the acknowledgement for the sent messages
    /// </summary>
    public partial class AcknowledgeMessage : MessageDO
    {
        /// <summary>
        /// Parameterless constructor kept so serializers can create the object.
        /// </summary>
        public AcknowledgeMessage()
        { }

        /// <summary>
        /// True if the message was received by the receiver
        /// </summary>
        public bool Received { set; get; }

        /// <summary>
        /// Status of the received message
        /// </summary>
        public string Status
        { set; get; }

        /// <summary>
        /// Identifies the service the acknowledgement is for; ServiceIDByte carries the same
        /// identity in byte form.
        /// </summary>
        public string ServiceID { set; get; }

        public byte[] ServiceIDByte { set; get; }
    }
}
