using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Base class for message envelope
    /// </summary>
    public class MessageEnvelopeDO
    {
        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public String ModuleName { get; set; }
        /// <summary>
        /// Gets or sets the name of the message.
        /// </summary>
        /// <value>The name of the message.</value>
        public String MessageName { get; set; }
        /// <summary>
        /// Gets or sets the display name of the message.
        /// </summary>
        /// <value>The display name of the message.</value>
        public String MessageDisplayName { get; set; }
        /// <summary>
        /// Gets or sets the message UID.
        /// </summary>
        /// <value>The message UID.</value>
        public Guid MessageUID { get; set; }
        /// <summary>
        /// Gets or sets the sender.
        /// </summary>
        /// <value>The sender.</value>
        public String Sender { get; set; }
        /// <summary>
        /// Gets or sets the send time stamp.
        /// </summary>
        /// <value>The send time stamp.</value>
        public DateTime SendTimeStamp { get; set; }
        /// <summary>
        /// Gets or sets the receiver.
        /// </summary>
        /// <value>The receiver.</value>
        public String Receiver { get; set; }
        /// <summary>
        /// Gets or sets the receive time stamp.
        /// </summary>
        /// <value>The receive time stamp.</value>
        public DateTime ReceiveTimeStamp { get; set; }
        /// <summary>
        /// Gets or sets the message envelope color.
        /// </summary>
        /// <value>The message envelope color.</value>
        public MessageEnvelopeType MessageEnvelopeColor { get; set; }
    }
}
