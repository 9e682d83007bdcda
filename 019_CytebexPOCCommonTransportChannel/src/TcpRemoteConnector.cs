/*
 * Opens an outgoing TCP connection to a configured IPv4 endpoint, either once on the caller's
 * thread or in a thread-pool retry loop. The async path stores the configuration, socket and
 * endpoint in fields that the worker loop reads on each attempt, so a later RemoteConnect during a
 * running loop redirects it rather than starting another. Success and final failure both come
 * through SocketConnected, with null meaning failure. RemoteConnectionFailed gives an early
 * warning when retrying without limit. RemoteDisconnect ends the loop and closes the socket.
 */
using Cytebex.POC.Framework;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// This class implements remote TCP connecting behavior.
    /// </summary>
    public class TcpRemoteConnector
    {
        /// <summary>
        /// Kept so the worker loop can read the retry limit and delay.
        /// </summary>
        private TcpIPTransportChannelConfigDO _channelConfigDO;
        /// <summary>
        /// Replaced with a fresh socket after each failed attempt, so RemoteSocket may return an
        /// unconnected socket.
        /// </summary>
        private Socket _socket;
        private IPEndPoint _ipEnd;
        private int _retryCount;
        /// <summary>
        /// Set by the worker loop and cleared on success, on exhausted retries, or by
        /// RemoteDisconnect.
        /// </summary>
        private bool _connecting;

        /// <summary>
        /// Raised with the connected socket, or with null when the retry limit is exhausted;
        /// handlers must check for null.
        /// </summary>
        public event Action<Socket> SocketConnected;
        /// <summary>
        /// Raised once, after the third failure, and only when retries are unlimited.
        /// </summary>
        public event Action RemoteConnectionFailed;

        public Socket RemoteSocket
        {
            get { return _socket; }
        }

        /// <summary>
        /// This method starts remote connecting in a background thread
        /// </summary>
        public void RemoteConnect(TcpIPTransportChannelConfigDO configDO)
        {
            // A null configuration is ignored, so no connection is attempted.
            if (configDO != null)
            {
                TraceLog.LogInfo("TcpRemoteConnector", "Start Remote connector.");

                _channelConfigDO = configDO;

                var configuredRemoteIPAddress = _channelConfigDO.HostName;
                var configuredPort = _channelConfigDO.Port;
                // Parse throws FormatException for anything other than an IP literal, so HostName
                // must hold an address, not a name.
                var hostAddress = IPAddress.Parse(configuredRemoteIPAddress);
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _ipEnd = new IPEndPoint(hostAddress, configuredPort);

                // When a loop is already running, no new thread is queued; the running loop picks
                // up the new socket and endpoint on its next attempt.
                if (!_connecting)
                {
                    _retryCount = 0;
                    ThreadPool.QueueUserWorkItem(_RemoteConnectionThreadProc);
                }
            }
        }

        /// <summary>
        /// Connects synchronously without retries; parse and connect exceptions reach the caller.
        /// </summary>
        public void RemoteConnect(string ipAddress, int port)
        {
            TraceLog.LogInfo("TcpRemoteConnector", "Start Remote connector.");
            IPAddress hostAddress = IPAddress.Parse(ipAddress);
            if (hostAddress != null)
            {
                // An existing socket is reused, including one left by the async path.
                if (_socket == null)
                {
                    _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }

                _socket.Connect(new IPEndPoint(hostAddress, port));

                if (_socket.Connected && SocketConnected != null)
                {
                    SocketConnected(_socket);
                }
            }
        }

        /// <summary>
        /// This method stops remote connecting
        /// </summary>
        public void RemoteDisconnect()
        {
            TraceLog.LogInfo("TcpRemoteConnector", "Stop Remote connector.");

            //// This clean up is very import in terms of whether to disbale socket reusing ability
            if (_socket != null)
            {
                // Stops the worker loop after its current attempt or sleep finishes; this only
                // happens when a socket exists.
                _connecting = false;
                _socket.Close();
                _socket = null;
            }
        }

        /// <summary>
        /// This is the remote connection thread proc
        /// </summary>
        /// <param name="state"></param>
        private void _RemoteConnectionThreadProc(object state)
        {
            _connecting = true;

            TraceLog.LogInfo("TcpRemoteConnector", string.Format("*** Initial Attempt, Try to connect to Remote Endpoint <{0}>", _ipEnd));

            while (_connecting)
            {
                // Connection exceptions are swallowed inside the helper, so the loop sees only
                // true or false.
                if (_ConnectToRemoteEndpoint())
                {
                    TraceLog.LogInfo("TcpRemoteConnector", string.Format("*** Connected to Remote Endpoint: {0}:{1} ", _ipEnd.Address.ToString(), _ipEnd.Port.ToString()));

                    if (SocketConnected != null)
                    {
                        SocketConnected(_socket);
                    }

                    _connecting = false;
                }
                else
                {
                    _retryCount++;

                    // This means that retry will go on until connected
                    if (_channelConfigDO.MaxRemoteConnectRetry == 0 || (_channelConfigDO.MaxRemoteConnectRetry > 0 && _retryCount <= _channelConfigDO.MaxRemoteConnectRetry))
                    {
                        TraceLog.LogInfo("TcpRemoteConnector", string.Format("*** Attempting: Retry #{0}, Will try and RE-Connected to Remote Endpoint in {1} seconds.", _retryCount, _channelConfigDO.RemoteConnectRetryTime / 1000));
                    }

                    // The delay is in milliseconds and is also applied after the final failure;
                    // the log shows whole seconds, so 1500 appears as 1.
                    Thread.Sleep(_channelConfigDO.RemoteConnectRetryTime);

                    // This means that we have tried too many times
                    if ((_channelConfigDO.MaxRemoteConnectRetry > 0) && (_retryCount > _channelConfigDO.MaxRemoteConnectRetry))
                    {
                        TraceLog.LogInfo("TcpRemoteConnector", string.Format("*** Attempt to connect to Remote Endpoint <{0}> failed after {1} retries.", _ipEnd, _retryCount - 1));

                        if (SocketConnected != null)
                        {
                            SocketConnected(null);
                        }

                        _connecting = false;
                    }

                    // If retry indefinitely, let out the caller know after 3 connect attempts
                    else if (_channelConfigDO.MaxRemoteConnectRetry == 0 && _retryCount == 3 && RemoteConnectionFailed != null)
                    {
                        RemoteConnectionFailed();
                    }
                }
            }
        }


        /// <summary>
        /// This function tries connecting a remote end point
        /// </summary>
        /// <returns></returns>
        private bool _ConnectToRemoteEndpoint()
        {
            var connected = false;
            try
            {
                if (_socket == null)
                {
                    _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }

                // A socket whose Connect failed is closed and replaced before the next attempt.
                _socket.Connect(_ipEnd);

                // Connect either succeeds or throws, and Connected confirms success.
                connected = _socket.Connected;
            }
            catch (SocketException se)
            {
                TraceLog.LogInfo("TcpRemoteConnector", string.Format("Socket Exception {0} in TransportChannel ConnectRemoteEndpoint.", se.ErrorCode));
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("TcpRemoteConnector", string.Format("Exception {0} in TransportChannel ConnectRemoteEndpoint.", ex.Message));
            }

            if (!connected)
            {
                // The replacement socket is what the next attempt uses.
                var failedSocket = _socket;
                if (failedSocket != null)
                {
                    failedSocket.Close();
                    _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
            }

            return connected;
        }
    }
}
