/*
 * Keeps a map from host or IP strings to transport channels, and runs a TCP listener whose
 * accepted sockets are routed to those channels. Initialize must run first: it creates the map and
 * the listener and subscribes to accepted connections. After that, StartListening and
 * StopListening control whether connections are accepted. A socket accepted from a mapped IP
 * replaces that channel's existing remote socket, while one from an unmapped IP is handed out
 * through the UnknownIPAccepted event. Connectors add and remove map entries, and HookToRemote
 * attaches a socket to an already mapped channel; UnInitialize drops the map and releases the
 * listener.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    /// <summary>
    /// this class works as a ip client pool.
    /// when a ip client channel is closed, then it's removed from this pool
    /// </summary>
    public class TCPIPChannelMgr : IDeviceChannelMgr
    {

        #region Public Fields
        /// <summary>
        /// Initialize falls back to this value whenever ListeningPort is zero or negative; as a
        /// mutable static field, changing it affects every instance initialised afterwards.
        /// </summary>
        public static int DM_DEFAULT_LISTENING_PORT = 9200;
        #endregion

        #region Private Fields
        /// <summary>
        /// Keys are host or IP strings exactly as passed in. The map is null before Initialize and
        /// after UnInitialize, and in that state AddChannel and RemoveChannel do nothing.
        /// </summary>
        Dictionary<string, ITransportChannel> _deviceTransportChannelMap;
        int _listeningPort = 0;
        TcpTransportListener _tcpListener;
        #endregion

        #region IDeviceChannelMgr Members
        public event Action<string, System.Net.Sockets.Socket> UnknownIPAccepted;

        /// <summary>
        /// This is used by protocol connectors to create new channels 
        /// because these devices will sent sever with there own ip address. 
        /// </summary>
        public void AddChannel(string hostName, ITransportChannel channel)
        {
            // Adding under an existing key replaces the mapped channel, and the previous channel
            // leaves the map without Disconnect being called on it.
            if (_deviceTransportChannelMap != null)
            {
                if (_deviceTransportChannelMap.ContainsKey(hostName))
                {
                    _deviceTransportChannelMap.Remove(hostName);
                }

                _deviceTransportChannelMap.Add(hostName, channel);
            }
        }

        public void Initialize()
        {
            // Example: with ListeningPort left at 0 the listener uses 9200, and with ListeningPort
            // set to 9300 before this call it uses 9300; setting ListeningPort after this call
            // does not move the already initialised listener.
            if (_listeningPort <= 0)
                _listeningPort = DM_DEFAULT_LISTENING_PORT;
            _deviceTransportChannelMap = new Dictionary<string, ITransportChannel>();
            _tcpListener = new TcpTransportListener();
            _tcpListener.Initialize(_listeningPort);
            _tcpListener.RemoteConnectionAccepted += new System.Action<string, Socket>(_TcpListenerRemoteConnectionAccepted);
        }

        /// <summary>
        /// Tihs is for removing existing client channel from the pool 
        /// </summary>
        public void RemoveChannel(string hostName, ITransportChannel channel)
        {
            // Disconnects the channel argument rather than the instance stored under hostName, and
            // only does so when hostName is mapped.
            if (_deviceTransportChannelMap != null && _deviceTransportChannelMap.ContainsKey(hostName))
            {
                channel.Disconnect();
                _deviceTransportChannelMap.Remove(hostName);
            }
        }

        public void StartListening()
        {
            _tcpListener.StartListening();
        }

        public void StopListening()
        {
            _tcpListener.StopListening();
        }

        public void UnInitialize()
        {
            _DestroyChannelMap();
            if (_tcpListener != null)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the handler that Initialize added.
                _tcpListener.RemoteConnectionAccepted -= new System.Action<string, Socket>(_TcpListenerRemoteConnectionAccepted);
                _tcpListener.UnInitialize();
                _tcpListener = null;
            }
        }

        #endregion

        #region Public Properties

        public Dictionary<String, ITransportChannel> DeviceChannelMap
        {
            get { return _deviceTransportChannelMap; }
        }

        public int ListeningPort
        {
            get
            {
                return _listeningPort;
            }
            set
            {
                _listeningPort = value;
            }
        }
        #endregion

        #region Public function
        public void HookToRemote(string remoteIp, System.Net.Sockets.Socket channelSocket)
        {
            _HookToRemote(remoteIp, channelSocket);
        }


        #endregion

        #region Private function

        /// <summary>
        /// protocol hello process handler (hooking the channel to the remote socket)
        /// </summary>
        void _HookToRemote(string remoteIp, System.Net.Sockets.Socket channelSocket)
        {
            // The dictionary indexer throws KeyNotFoundException when remoteIp is not mapped, so
            // the channel must have been added first; channels that are not ITCPIPTransportChannel
            // are left untouched.
            ITransportChannel tc = _deviceTransportChannelMap[remoteIp];

            if (null != tc as ITCPIPTransportChannel)
            {
                System.Net.Sockets.Socket oldRemoteSocket = (tc as ITCPIPTransportChannel).RemoteSocket;

                if (oldRemoteSocket != null)
                {
                    TraceLog.LogInfo("TCPIPChannelMgr", "Hook Remote: Socket ALREADY EXISTS! - Releasing old socket and replacing with new client socket: IP=" + remoteIp);
                    tc.Disconnect();
                }

                // Unlike the listener path, this path also records the IP on the channel's info
                // before hooking the socket.
                tc.ChannelInfo.IPAddress = remoteIp;

                TraceLog.LogInfo("TCPIPChannelMgr", "Call to Channel Hook Remote to Start Hello Process: IP=" + remoteIp);
                (tc as ITCPIPTransportChannel).HookToRemoteSocket(remoteIp, channelSocket);
            }
        }

        void _CreateHelloTcpChannel(string remoteIp, System.Net.Sockets.Socket channelSocket)
        {
            // notify subscribers about the connection from an unknown remote IP
            if (UnknownIPAccepted != null)
                UnknownIPAccepted(remoteIp, channelSocket);
        }

        void _DestroyChannelMap()
        {
            if (_deviceTransportChannelMap != null)
            {
                _deviceTransportChannelMap.Clear();
                _deviceTransportChannelMap = null;
            }
        }

        /// <summary>
        /// Handles a connection accepted by the listener from a remote device.
        /// </summary>
        void _TcpListenerRemoteConnectionAccepted(string remoteIp, System.Net.Sockets.Socket channelSocket)
        {

            // For a mapped TCP/IP channel, any old connection is closed through Disconnect before
            // the new socket is attached. If the mapped channel is not a TCP/IP channel, the
            // accepted socket is ignored.
            if (_deviceTransportChannelMap.ContainsKey(remoteIp))
            {
                ITransportChannel tc = _deviceTransportChannelMap[remoteIp];

                if (null != tc as Cytebex.POC.Framework.ITCPIPTransportChannel)
                {
                    System.Net.Sockets.Socket oldRemoteSocket = (tc as Cytebex.POC.Framework.ITCPIPTransportChannel).RemoteSocket;
                    if (oldRemoteSocket != null)
                    {
                        tc.Disconnect();
                    }

                    (tc as Cytebex.POC.Framework.ITCPIPTransportChannel).HookToRemoteSocket(remoteIp, channelSocket);
                }
            }
            else
            {
                // notify about this new remote IP
                TraceLog.LogInfo("TcpIpChannelMgr", string.Format("Error: Channel Mgr client: {0} not in Device Transport list", remoteIp));
                // The unknown socket is left to event subscribers; when there are none, nothing
                // further is done with it here.
                _CreateHelloTcpChannel(remoteIp, channelSocket);
            }
        }
        #endregion

    }
}
