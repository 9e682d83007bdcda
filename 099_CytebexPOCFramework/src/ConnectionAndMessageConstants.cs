using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Status of connection.
    /// </summary>
    [Serializable]
    public enum ConnectionStatus
    {
        /// <summary>
        /// The numbers in the comments are the serialized values; inserting a member in the middle
        /// renumbers every later one.
        /// </summary>
        Inactive, //0

        Connected,  //1

        Disconnected, //2

        Paused, //3

        // the names the callers use for the same states
        CONNECTED = Connected, CONN_STATUS_CONNECTED = Connected, ConnectionStatusEstablished = Connected,
        DISCONNECTED = Disconnected, CONN_STATUS_DISCONNECTED = Disconnected, ConnectionStatusDisconnected = Disconnected,
        Disconnect = Disconnected, Disconected = Disconnected, NotConnected = Disconnected,
        ConnectionStatusPaused = Paused,

        // further states the connectors report, each its own member
        Disabled,
        Closed,
        Error,
        Checking,
        Connecting,
        ConnectionError,
        Connection_Error,
        None,
        NullValue,
        STOPPED,
        Unknown
    }

    /// <summary>
    /// Selects whether a channel uses one TCP connection or a pair of them.
    /// </summary>
    public enum TransportChannelType
    {
        TcpTransport,
        DualTcpTransport,
    }

    /// <summary>
    /// Requested change of state for a connection, matching the Paused connection status.
    /// </summary>
    public enum ConnectionAction
    {
        Pause,
        Resume

    }

    /// <summary>
    /// Message Acknowledgement types
    /// </summary>
    public enum AckType
    {
        /// <summary>
        /// Outcome of handling a message: accepted or rejected with an error.
        /// </summary>
        Accepted,

        Error
    }

    /// <summary>
    /// This enum defines the message types to be processed by ConnMgr
    /// </summary>
    [Serializable]
    public enum MessageType
    {
        /// <summary>
        /// This type of message requires a return message
        /// </summary>
        Message,	//0

        /// <summary>
        /// A command expects a CommandResponse in reply.
        /// </summary>
        Command,	//1

        CommandResponse,	//2

        Notification,	//3

        DataBroadcast,	//4

        Acknowledge,	//5

        Event,	//6

        RawXML			//7
    }

    /// <summary>
    /// This enum defines the priority of messages to be processed by ConnMgr
    /// </summary>
    [Serializable]
    public enum MessagePriority
    {
        /// <summary>
        /// Urgent is 0, so ordering by the numeric value puts urgent messages first.
        /// </summary>
        Urgent,	//0

        Normal	//1
    }

    
    /// <summary>
    /// Type name for message operations
    /// </summary>
    public static class MessageTypeName
    {
        /// <summary>
        /// Full type names used to tell message kinds apart by name; these must change if a class
        /// is renamed or moved to another namespace.
        /// </summary>
        public const string AcknowledgeMessage = "Cytebex.POC.Framework.AcknowledgeMessage";
        public const string MessageDO = "Cytebex.POC.Framework.MessageDO";
        public const string CommandMessageDO = "Cytebex.POC.Framework.CommandMessageDO";
        public const string CommandResponseMessageDO = "Cytebex.POC.Framework.CommandResponseMessageDO";
        public const string EventMessageDO = "Cytebex.POC.Framework.EventMessageDO";
        public const string DataBroadcastMessage = "Cytebex.POC.Framework.DataBroadcastMessage";
    }
}
