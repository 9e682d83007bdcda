using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.ServiceModel;

    /// <summary>
    /// Reason passed with a communication failure report.
    /// </summary>
    public enum ErrorReason
    {
        CommunicationException,
        MessageResponseTimeout,
        SubscriptionMissingForCommandTimeout,
        AuditingFailed, MessageBodySizeExceed, UnknownReason, Exception = CommunicationException, CommunicationError = CommunicationException, ResponseTimeout = MessageResponseTimeout
    };

    /// <summary>
    /// Connectivity manager service contract
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IClientReceive))]
    public interface IMessageSubscriptionService
    {
        /// <summary>
        /// Subscribe for the specific command
        /// </summary>
        [OperationContract]
        void SubscribeCommand(string command);

        /// <summary>
        /// Unsubscribe for the specific command
        /// </summary>
        [OperationContract]
        void UnsubscribeCommand(string command);

        /// <summary>
        /// Subscribes the caller to a named event, in the same way as commands.
        /// </summary>
        [OperationContract]
        void SubscribeEvent(string eventOperation);

        [OperationContract]
        void UnsubscribeEvent(string eventOperation);

        /// <summary>
        /// Publish a list of the commands avaialbe for the client to subscribe
        /// </summary>
        [OperationContract]
        void PublishCommands(List<string> commands);

        /// <summary>
        /// Announces the event names clients may subscribe to.
        /// </summary>
        [OperationContract]
        void PublishEvents(List<string> events);

        /// <summary>
        /// Subscribe for all the commands from connmgr
        /// </summary>
        [OperationContract]
        void SubscribeAll();
    }

    /// <summary>
    /// Connmgr client service contract
    /// Used for the service of each client. After subscribe, a service instance for that connmgr is created
    /// </summary>
    [ServiceContract()]
    public interface IClientReceive
    {
        /// <summary>
        /// Called when connection changed
        /// </summary>
        void OnConnectionChanged(ConnectionStatus newStatus);

        /// <summary>
        /// Called by ConnMgr to notify client
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnCommand(CommandMessageDO commandDO);

        /// <summary>
        /// Called by ConnMgr to provide the reply for the command
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnCommandResponse(CommandResponseMessageDO commandResponseDO);

        /// <summary>
        /// Called by ConnMgr to notify client this is an event message
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnEvent(EventMessageDO eventDO);
    }

    /// <summary>
    /// One-way contract for reporting batches of handled message envelopes to an audit listener.
    /// </summary>
    [ServiceContract()]
    public interface IMessageAudit
    {
        /// <summary>
        /// Report the messages handled in the service
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnMessages(List<MessageEnvelopeDO> messageDOList);
    }
    /// <summary>
    /// The message broadcast channel
    /// </summary>
    public interface ICommunicator
    {
        /// <summary>
        /// Initialize the channel
        /// </summary>
        /// <param name="caller">The receiver of the messages cast on the channel</param>
        void Initialize(IMessageReceiver caller);

        /// <summary>
        /// Pairs with Initialize for the same caller.
        /// </summary>
        void Uninitialize(IMessageReceiver caller);

        /// <summary>
        /// Register a receiver for message
        /// </summary>
        /// <param name="endPoint">Register a receiver endpoint</param>
        void Register(ICommunicatorEndPoint endPoint);

        /// <summary>
        /// Unregister a receiver for message
        /// </summary>
        /// <param name="endPoint">Unregister a receiver endpoint</param>
        void Unregister(ICommunicatorEndPoint endPoint);

        /// <summary>
        /// Ping
        /// </summary>
        void Ping(ICommunicatorEndPoint endPoint);

        /// <summary>
        /// Publish message to all marked endpoints
        /// </summary>
        void PostMessage(MessageDO msg);


        /// <summary>
        /// Stops or restarts delivery to every registered receiver without unregistering them.
        /// </summary>
        void CloseAllReceivers();
        void OpenAllReceivers();

        /// <summary>
        /// Clears pending messages.
        /// </summary>
        void Purge();
    }

    /// <summary>
    /// Business rule for a communicator
    /// </summary>
    public interface ICommunicatorEndPoint
    {
        /// <summary>
        /// Send
        /// </summary>
        void Send(MessageDO msg);

        /// <summary>
        /// Receive
        /// </summary>
        void Receive(MessageDO msg);

        /// <summary>
        /// EndPoint Unique ID
        /// </summary>
        String ID { get; set; }
    };

    /// <summary>
    /// Hosting helpers; hosts are passed by ref so the implementation can replace the instance.
    /// </summary>
    public interface ICommunicatorServices
    {
        void OpenServiceHost(ref ServiceHost host);

        void CloseServiceHost(ref ServiceHost host);

        void LogError(Exception ex);
    }
}
