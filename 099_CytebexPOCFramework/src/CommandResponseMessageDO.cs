using System;
using Cytebex.POC.Framework.CommunicatorMessaging;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Response to a command message
    /// </summary>
    public class CommandResponseMessageDO : MessageDO
    {        
        /// <summary>
        /// default constructor
        /// </summary>
        public CommandResponseMessageDO()
        {
        }

        /// <summary>
        /// Create a command response based on the original command
        /// </summary>
        /// <param name="originalCommand"></param>
        public CommandResponseMessageDO(CommandMessageDO originalCommand)
        {
            // The reply is addressed back to whoever sent the command, and the command's UniqueID
            // is kept so the sender can match the response to its request.
            Name = originalCommand.Name;
            MessageOriginatorName = originalCommand.OriginatorName;
            DestinationName = originalCommand.OriginatorName;
            MessageOriginatorID = originalCommand.UniqueID;            
        }

        /// <summary>
        /// Create a command response based on the original command
        /// </summary>
        /// <param name="originalCommand"></param>
        /// <param name="cmdResponseData"></param>
        public CommandResponseMessageDO(CommandMessageDO originalCommand, object cmdResponseData)
        {
            Name = originalCommand.Name;
            MessageOriginatorName = originalCommand.OriginatorName;
            DestinationName = originalCommand.OriginatorName;
            MessageOriginatorID = originalCommand.UniqueID;
            // The response data travels as a serialized string in UserData, so the receiver must
            // deserialize it to the same type the sender used.
            UserData = CommonXmlSerializer.SerializeToString(cmdResponseData);
        }

        /// <summary>
        /// Name of the Message Originator
        /// </summary>
        public string MessageOriginatorName { get; set; }

        /// <summary>
        /// Originator ID
        /// </summary>
        public Guid MessageOriginatorID { get; set; }

        /// <summary>
        /// A Cross Process or Cross Domain ControlFlag
        /// Used to indicate that a certain flag needs to be set
        /// when we are in a different Domain or Process that the
        /// Originator
        /// </summary>
        public bool ControlFlag { get; set; }
    }
}
