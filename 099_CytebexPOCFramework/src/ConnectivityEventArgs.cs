using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Connectivity argument defining a conectivity message.
    /// </summary>
    public class ConnectivityEventArgs: EventArgs
    {
        /// <summary>
        /// The message type of the connectivity message
        /// </summary>        
        public MessageDO Message { get; set; }

        /// <summary>
        /// Message type could be either an IS or it can be HL7 message
        /// </summary>
        public MessageType MsgType { get; set; }

        /// <summary>
        /// The data of the message
        /// </summary>
        public Object MessageData { get; set; }
    }
}
