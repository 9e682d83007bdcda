using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// MLLP transport under the HL7 transport channel: the client side (MllpConnector) and the
    /// server side (MllpAcceptor) both frame, send and unframe HL7 messages through it.
    /// </summary>
    public interface IMllpTransport : IDisposable
    {
        /// <summary>
        /// Raised with every complete message unframed from the received bytes.
        /// </summary>
        event Action<List<string>> MessageReceived;

        event Action<ConnectionStatus> ConnectionStatusChanged;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        void Send(string message);

        void Start(string address, int port);

        void Stop();
    }
}
