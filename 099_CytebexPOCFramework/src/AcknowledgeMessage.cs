/*
 * Carries an acknowledgement as a message: the acknowledged message's ID and type, plus the name
 * of its originator. The class is marked serializable.
 */
using System; 

namespace Cytebex.POC.Framework
{ 
    [Serializable]
    public partial class AcknowledgeMessage : MessageDO {

        public Guid OriginatorMessageID { get; set; }

        /// <summary>
        /// originator of message being ack'd
        /// </summary>
        public String MessageOriginatorName { get; set; }

        public MessageType OriginatorMessageType { get; set; }
    }
    
}
