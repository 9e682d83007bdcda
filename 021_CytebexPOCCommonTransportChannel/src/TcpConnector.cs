using System;
using System.Net.Sockets;
using System.Threading;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// TCP client under MllpConnector: Start connects at once and throws if the host cannot be
    /// reached; received bytes are raised from a background thread until the connection ends.
    /// </summary>
    public class TcpConnector
    {
        private const int _RECEIVE_BUFFER_SIZE = 8192;

        private readonly object _lock = new object();
        private Socket _socket;

        public event Action<byte[]> MessageReceived;

        public event Action<Socket> SendCompleted;

        /// <summary>
        /// Raised when the host closes the connection or it fails; not raised by Stop.
        /// </summary>
        public event Action ConnectionLost;

        public void Start(string address, int port)
        {
            Stop();

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(address, port);
            }
            catch
            {
                socket.Close();
                throw;
            }

            lock (_lock)
            {
                _socket = socket;
            }

            new Thread(_ReceiveThreadProc) { IsBackground = true, Name = "HL7 TCP Connector" }.Start(socket);
        }

        public void Stop()
        {
            Socket socket;

            lock (_lock)
            {
                socket = _socket;
                _socket = null;
            }

            if (socket != null)
            {
                socket.Close();
            }
        }

        /// <summary>
        /// Writes the data on the open connection. Returns false, without raising SendCompleted,
        /// when there is no connection or the write fails.
        /// </summary>
        public bool Send(byte[] data)
        {
            Socket socket;

            lock (_lock)
            {
                socket = _socket;
            }

            if (socket == null)
            {
                return false;
            }

            try
            {
                socket.Send(data);
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpConnector", "Send failed: " + ex.Message);
                _OnConnectionEnded(socket);
                return false;
            }

            if (SendCompleted != null)
            {
                SendCompleted(socket);
            }
            return true;
        }

        private void _ReceiveThreadProc(object state)
        {
            Socket socket = (Socket)state;
            byte[] buffer = new byte[_RECEIVE_BUFFER_SIZE];

            try
            {
                int count;
                while ((count = socket.Receive(buffer)) > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);

                    if (MessageReceived != null)
                    {
                        MessageReceived(data);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpConnector", "Connection ended: " + ex.Message);
            }

            _OnConnectionEnded(socket);
        }

        private void _OnConnectionEnded(Socket socket)
        {
            bool lost;

            lock (_lock)
            {
                // A socket already replaced or closed by Stop is not reported.
                lost = _socket == socket;
                if (lost)
                {
                    _socket = null;
                }
            }

            if (lost)
            {
                socket.Close();
                if (ConnectionLost != null)
                {
                    ConnectionLost();
                }
            }
        }
    }
}
