using System;
using System.Linq;
using System.Net.Sockets;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Interface for Protocol Connector
    /// </summary>
    public interface IProtocolConnector
    {
        /// <summary>
        /// The payload type depends on the protocol, so handlers must cast it.
        /// </summary>
        event System.Action<Object> ReceivedMessageEvent;

        event System.Action<ConnectionStatus> StatusChangedEvent;

        event System.Action<String> MessageSentEvent;

        /// <summary>
        /// Reports failures on background threads that would otherwise be lost.
        /// </summary>
        event System.Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
        /// <summary>
        /// Data for the connector to use
        /// </summary>
        ConnectorConfigDO ConfigDO { get; set; }

        /// <summary>
        /// Status of the connection with host.
        /// </summary>
        ConnectionStatus ConnectionStatus { get; }

        /// <summary>
        /// Channel used for sending messages, this is configurable
        /// </summary>
        ITransportChannel TransportChannel { get; }

        /// <summary>
        /// Protocol Configuration. The content format is specific to the protocol
        /// </summary>
        string Configuration { get; set; }

        /// <summary>
        /// Send the message to the remote host
        /// </summary>
        bool SendMessage(Object message);

        /// <summary>
        /// Initialize the connector
        /// </summary>
        bool Initialize(ConnectorConfigDO configDO);

        /// <summary>
        /// Uninitialize the connector
        /// </summary>
        void Uninitialize();

        /// <summary>
        /// Connect to the remote host
        /// </summary>
        bool Connect();

        /// <summary>
        /// Disconnect from the remote host if connected
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Pause stops traffic without disconnecting, and Resume restarts it; this matches the
        /// Paused connection status.
        /// </summary>
        void Pause();

        void Resume();
    }
}
