/*
 * Serves HL7 over MLLP as a TCP listener. Bytes from TcpAcceptor are decoded by MllpParser, and
 * the resulting messages are raised through MessageReceived. Outbound text is encoded and written
 * back on whichever socket most recently delivered data. The _tcpAcceptor instance also serves as
 * the lock that guards that remembered socket, which both the receive callback and Send use. Start
 * reports Connected as soon as listening begins, and a lost connection is reported as
 * Disconnected.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// MLLP(Minimal Lower Layer Protocol) transport as HL7 TCP Server
    /// </summary>
    public class MllpAcceptor : IMllpTransport, IDisposable
    {
        readonly TcpAcceptor _tcpAcceptor;
        readonly MllpParser _parser = new MllpParser();
        /// <summary>
        /// This stays null until the first non-empty buffer arrives, so Send does nothing before
        /// any peer has sent data.
        /// </summary>
        Socket _receiveMessageSocket;

        public MllpAcceptor()
        {
            _tcpAcceptor = new TcpAcceptor();
            _tcpAcceptor.MessageReceived += _TcpAcceptorMessageReceived;
            _tcpAcceptor.ConnectionLostEvent += _TcpAcceptorConnectionLost;
        }

        public event Action<List<string>> MessageReceived;

        public event Action<ConnectionStatus> ConnectionStatusChanged;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        public void Dispose()
        {
            if (_tcpAcceptor != null)
            {
                _tcpAcceptor.Dispose();
            }
        }

        public void Send(string message)
        {
            Socket currentSocket;

            // Avoid rest of the code becoming a critical section of code
            lock (_tcpAcceptor)
            {
                currentSocket = _receiveMessageSocket;
            }

            // The message is dropped without notice if the acceptor is stopped, no peer has sent
            // data yet, or the message is empty.
            if (_tcpAcceptor.State != TcpAcceptor.ServerState.Stopped && currentSocket != null && string.IsNullOrEmpty(message) == false)
            {
                _tcpAcceptor.Send(currentSocket, _parser.Encode(message));
            }
        }

        public void Start(string address, int port)
        {
            _tcpAcceptor.Start(address, port);

            // Connected here means the acceptor is listening, and it is raised before any peer has
            // connected.
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(ConnectionStatus.Connected);
            }
        }

        public void Stop()
        {
            _tcpAcceptor.Stop();
        }

        private void _TcpAcceptorMessageReceived(ReceiveArgs args)
        {
            // An empty buffer neither changes the reply socket nor raises MessageReceived.
            if (args.Buffer.Length > 0)
            {
                // Avoid rest of the code becoming a critical section of code
                lock (_tcpAcceptor)
                {
                    _receiveMessageSocket = args.Socket;
                }

                if (MessageReceived != null)
                {
                    MessageReceived(_parser.Decode(args.Buffer));
                }
            }
        }

        private void _TcpAcceptorConnectionLost()
        {
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(ConnectionStatus.Disconnected);
            }
        }
    }
}
