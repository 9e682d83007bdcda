using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Message builder interface
    /// </summary>
    public interface IMessageBuilder
    {
        /// <summary>
        /// Raised when building a test-result message fails.
        /// </summary>
        event Action<CommonException> ProcessTestResultReadyError;

        DeviceCondition DeviceOperationStatus { get; }

        /// <summary>
        /// Process outgoing messages. Convert common message to XML
        /// </summary>
        BaseISMessageDO ProcessOutgoingMessage(MessageDO msg);

        /// <summary>
        /// Process incoming messages. 
        /// If a command need to be sent back, that command wll be returned
        /// </summary>
        object ProcessIncomingMessage(BaseISMessageDO msg);
    }

    /// <summary>
    /// Interface for message receiver
    /// </summary>
    public interface IMessageReceiver
    {
        /// <summary>
        /// Called by the connmgr to process the standard message
        /// </summary>
        void OnMessage(MessageDO msg);

        /// <summary>
        /// Called by the connmgr to process the command, which
        /// may require return of a message (In this case, a command response).
        /// </summary>
        void OnCommand(CommandMessageDO msg);

        /// <summary>
        /// Called by the connmgr to process the command response message
        /// </summary>
        void OnCommandResponse(CommandResponseMessageDO msg);

        /// <summary>
        /// Called by the connmgr to process the notification message
        /// </summary>
        void OnNotification(EventMessageDO msg);

        /// <summary>
        /// Called by the connmgr to process the acknowledge received message
        /// </summary>
        void OnAcknowledge(AcknowledgeMessage msg);

        /// <summary>
        /// Called by the connmgr to process the data broadcast message
        /// </summary>
        void OnDataBroadcast(DataBroadcastMessage msg);
    }
}
