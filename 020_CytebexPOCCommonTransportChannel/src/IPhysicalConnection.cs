using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// The line under an ASTM transport channel (TCP/IP or serial). Received data is handed on
    /// one link unit at a time: a single control character or a whole frame.
    /// </summary>
    public interface IPhysicalConnection
    {
        ConnectionStatus ConnectionStatus { get; }

        event Action<ConnectionStatus> ConnectionChanged;

        event Action<string> MessageReceived;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        bool Connect(ASTMConfigurationDO configuration);

        bool Disconnect();

        void Send(string message);
    }
}
