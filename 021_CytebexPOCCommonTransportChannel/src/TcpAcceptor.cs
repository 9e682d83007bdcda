/*
 * Runs a TCP listener that accepts any number of clients and passes every chunk of bytes a client
 * sends, together with that client's socket, to MessageReceived. Start opens the listening socket
 * and starts one accept thread. The accept thread starts one receive thread for each client. Stop
 * closes every socket, which makes the blocked Accept and Receive calls throw, and that ends those
 * threads. All three kinds of thread share _lock, which guards _listenSocket, _clients and State.
 * A listener that fails on its own raises ConnectionLostEvent, but one closed by Stop or by a
 * restart does not.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// TCP server under MllpAcceptor: listens on a port, accepts any number of clients and raises
    /// the bytes each one sends together with its socket, so replies can go back to that client.
    /// </summary>
    public class TcpAcceptor : IDisposable
    {
        /// <summary>
        /// Stopped after construction, after Stop and after the listener fails; Listening only
        /// between a successful Start and one of those.
        /// </summary>
        public enum ServerState
        {
            Stopped,
            Listening
        }

        /// <summary>
        /// Each Receive reads at most this many bytes, so a message longer than 8192 bytes, or one
        /// split by TCP, reaches MessageReceived in several calls.
        /// </summary>
        private const int _RECEIVE_BUFFER_SIZE = 8192;

        /// <summary>
        /// Guards _clients, _listenSocket and State, which caller threads, the accept thread and
        /// the receive threads all touch.
        /// </summary>
        private readonly object _lock = new object();
        private readonly List<Socket> _clients = new List<Socket>();
        /// <summary>
        /// The current listener, or null; the accept thread compares its own socket with this field
        /// to tell whether its listener is still the live one.
        /// </summary>
        private Socket _listenSocket;

        /// <summary>
        /// Raised on a client's receive thread, so handlers for different clients can run at the
        /// same time.
        /// </summary>
        public event Action<ReceiveArgs> MessageReceived;

        /// <summary>
        /// Raised when the listening socket fails while the server is meant to be listening.
        /// </summary>
        public event Action ConnectionLostEvent;

        public ServerState State { get; private set; }

        /// <summary>
        /// Any earlier listener and its clients are closed first, so Start also acts as a restart.
        /// </summary>
        public void Start(string address, int port)
        {
            Stop();

            // A null or empty address listens on all IPv4 interfaces; an unparsable address throws
            // FormatException before any socket exists.
            IPAddress localAddress = string.IsNullOrEmpty(address) ? IPAddress.Any : IPAddress.Parse(address);
            Socket listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // If Bind or Listen fails, the new socket is closed and the exception is rethrown, and
            // State stays Stopped from the Stop call above.
            try
            {
                listenSocket.Bind(new IPEndPoint(localAddress, port));
                listenSocket.Listen(100);
            }
            catch
            {
                listenSocket.Close();
                throw;
            }

            lock (_lock)
            {
                _listenSocket = listenSocket;
                State = ServerState.Listening;
            }

            // The socket is passed as thread state so the thread keeps working on its own listener
            // even after a later Start replaces the field.
            new Thread(_AcceptThreadProc) { IsBackground = true, Name = "HL7 TCP Acceptor" }.Start(listenSocket);
        }

        /// <summary>
        /// The sockets are gathered and cleared under the lock but closed outside it, because
        /// closing wakes the accept and receive threads, and they take the same lock as they exit.
        /// </summary>
        public void Stop()
        {
            List<Socket> sockets;

            lock (_lock)
            {
                State = ServerState.Stopped;
                sockets = new List<Socket>(_clients);
                _clients.Clear();
                if (_listenSocket != null)
                {
                    sockets.Add(_listenSocket);
                    _listenSocket = null;
                }
            }

            foreach (Socket socket in sockets)
            {
                socket.Close();
            }
        }

        /// <summary>
        /// Sends on the caller's thread; a failure is only logged and is not passed back to the
        /// caller.
        /// </summary>
        public void Send(Socket socket, byte[] data)
        {
            try
            {
                socket.Send(data);
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpAcceptor", "Send failed: " + ex.Message);
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void _AcceptThreadProc(object state)
        {
            Socket listenSocket = (Socket)state;

            while (true)
            {
                Socket client;
                try
                {
                    client = listenSocket.Accept();
                }
                catch (Exception ex)
                {
                    bool lost;
                    lock (_lock)
                    {
                        // A socket closed by Stop or by a later Start is not a lost connection.
                        lost = _listenSocket == listenSocket;
                        if (lost)
                        {
                            _listenSocket = null;
                            State = ServerState.Stopped;
                        }
                    }

                    listenSocket.Close();
                    if (lost)
                    {
                        TraceLog.LogInfo("TcpAcceptor", "Listening stopped: " + ex.Message);
                        if (ConnectionLostEvent != null)
                        {
                            ConnectionLostEvent();
                        }
                    }
                    return;
                }

                // A client accepted after Stop or a restart is closed straight away, so no socket
                // is left running outside _clients.
                lock (_lock)
                {
                    if (_listenSocket != listenSocket)
                    {
                        client.Close();
                        return;
                    }
                    _clients.Add(client);
                }

                TraceLog.LogInfo("TcpAcceptor", "Client connection accepted: " + client.RemoteEndPoint);
                new Thread(_ReceiveThreadProc) { IsBackground = true, Name = "HL7 TCP Client" }.Start(client);
            }
        }

        private void _ReceiveThreadProc(object state)
        {
            Socket client = (Socket)state;
            // The buffer is reused by every Receive, so each chunk is copied into its own array
            // before it is handed out; a 300-byte read gives a 300-byte Buffer.
            byte[] buffer = new byte[_RECEIVE_BUFFER_SIZE];

            try
            {
                int count;
                // Receive returns 0 when the client closes the connection, which ends the loop; a
                // socket error ends it through the catch instead.
                while ((count = client.Receive(buffer)) > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);

                    if (MessageReceived != null)
                    {
                        // The next Receive waits until the handler returns; the socket travels
                        // with the data so a reply through Send reaches this client.
                        MessageReceived(new ReceiveArgs { Buffer = data, Socket = client });
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpAcceptor", "Client connection ended: " + ex.Message);
            }

            lock (_lock)
            {
                _clients.Remove(client);
            }
            client.Close();
        }
    }
}
