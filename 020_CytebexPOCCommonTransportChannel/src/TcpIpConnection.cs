/*
 * Carries the ASTM line over a TCP client connection. Connect always closes any earlier
 * connection, then opens a new one and starts a background read thread. _disconnecting and the
 * _stream reference tell that thread whether its end was asked for or was a real loss. Only a real
 * loss closes the connection and raises ConnectionLostErrorCode, so the connector can reconnect.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// ASTM line over TCP/IP: a client connection to the host at HostName:Port, read on a
    /// background thread.
    /// </summary>
    public class TcpIpConnection : PhysicalConnection
    {
        private TcpClient _client;
        private NetworkStream _stream;
        private Thread _readThread;
        private volatile bool _disconnecting;

        public override bool Connect(ASTMConfigurationDO configuration)
        {
            // Disconnect sets _disconnecting, so the old read thread ends quietly; the flag is
            // cleared again before the new link is made.
            Disconnect();

            try
            {
                _disconnecting = false;
                _client = new TcpClient();
                _client.Connect(configuration.HostName, configuration.Port);
                _stream = _client.GetStream();
                ClearUnframedData();

                // A background thread does not keep the process alive on exit.
                _readThread = new Thread(_ReadThreadProc)
                {
                    IsBackground = true,
                    Name = "ASTM TcpIp Connection"
                };
                _readThread.Start();

                TraceLog.LogInfo(ObjectName.ASTM_TRACE, string.Format("ASTM TcpIp connected to {0}:{1}.", configuration.HostName, configuration.Port));
                SetConnectionStatus(ConnectionStatus.Connected);
                return true;
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                _Close();
                SetConnectionStatus(ConnectionStatus.Disconnected);
                RaiseError(ConnectFailedErrorCode, string.Format("ASTM TcpIp failed to connect to {0}:{1}.", configuration.HostName, configuration.Port), ex);
                return false;
            }
        }

        public override bool Disconnect()
        {
            _disconnecting = true;
            _Close();
            SetConnectionStatus(ConnectionStatus.Disconnected);
            return true;
        }

        public override void Send(string message)
        {
            NetworkStream stream = _stream;
            if (stream == null)
            {
                throw new InvalidOperationException("ASTM TcpIp connection is not open.");
            }

            // The message is encoded with the same LineEncoding that is used to decode received
            // data.
            byte[] data = LineEncoding.GetBytes(message);
            stream.Write(data, 0, data.Length);
        }

        private void _ReadThreadProc()
        {
            // The stream is captured once, so that afterwards the thread can tell whether _stream
            // still belongs to this connection.
            NetworkStream stream = _stream;
            byte[] buffer = new byte[4096];

            try
            {
                int bytesRead;
                // Read returns 0 when the host closes the connection, which ends the loop
                // normally.
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    OnDataReceived(LineEncoding.GetString(buffer, 0, bytesRead));
                }
            }
            catch (Exception ex)
            {
                // Closing the stream during Disconnect makes a blocked Read throw; that exception
                // is expected and not logged.
                if (!_disconnecting)
                {
                    TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                }
            }

            // The host closed the line, or it broke: the connector is told so it can reconnect.
            if (!_disconnecting && ReferenceEquals(stream, _stream))
            {
                _Close();
                SetConnectionStatus(ConnectionStatus.Disconnected);
                RaiseError(ConnectionLostErrorCode, "ASTM TcpIp lost connection with the host.", null);
            }
        }

        private void _Close()
        {
            if (_stream != null)
            {
                // The stream is closed before the client; this is what unblocks a read thread that
                // is waiting.
                _stream.Close();
                _stream = null;
            }

            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }
    }
}
