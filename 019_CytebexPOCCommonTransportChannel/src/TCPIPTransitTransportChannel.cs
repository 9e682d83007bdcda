using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels
{
    /// <summary>
    /// Relays device messages from the listening socket and worker errors from both sockets to the
    /// channel's own events; pause and resume are not supported.
    /// </summary>
    public class TCPIPTransitTransportChannel : ITransportChannel
    {
        #region private members

        private ITCPIPListeningSocket _ListeningSocket;
        private ITCPIPOutgoingSocket _OutgoingSocket;
        private TransportChannelDO _channelInfo;
        /// <summary>
        /// Set by Connect and Disconnect alongside the connection events they raise.
        /// </summary>
        private ConnectionStatus _connectionStatus = ConnectionStatus.Disconnected;
        #endregion private members

        public TCPIPTransitTransportChannel()
        {
            _ListeningSocket = new TCPIPListeningSocket();
            _OutgoingSocket = new TCPIPOutgoingSocket();
        }

        #region private methods

        /// <summary>
        /// Forwards worker-thread errors from either socket to subscribers; with no subscriber the
        /// error is dropped.
        /// </summary>
        private void _WorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }
        }

        private void _ListeningSocket_DeviceEventReceived(string message)
        {
            if (OnMessageArrived != null)
            {
                OnMessageArrived(message);
            }
        }
        #endregion privatemethods

        #region public events

        public event ConnectionChangedHandler OnConnectionChanged;
        public event Action<string> OnMessageArrived;
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
        #endregion public events

        /// <summary>
        /// This method will initialize the Transport interface with the data in the configurationData 
        /// argoment.
        /// </summary>
        /// <param name="channelInfo"></param>
        public void Initialize(TransportChannelDO channelInfo)
        {
            // Only stores the descriptor; no socket is configured from it here.
            _channelInfo = channelInfo;

            return;
        }
    public void Uninitialize()
    {
    }

    /// <summary>
    /// Starts the listening and outgoing sockets and reports the connected status.
    /// </summary>
      public void Connect()
      {
          // Listening starts before the message handler is attached, so a device event arriving in
          // between is not relayed.
          _ListeningSocket.StartListening();
          _ListeningSocket.DeviceEventReceived += _ListeningSocket_DeviceEventReceived;
          ((TCPIPListeningSocket)_ListeningSocket).WorkerThreadExceptionEvent += _WorkerThreadExceptionEvent;

          _OutgoingSocket.Startup();
          ((TCPIPOutgoingSocket)_OutgoingSocket).WorkerThreadExceptionEvent += _WorkerThreadExceptionEvent;

          // Connected is reported as soon as both sockets have started, without waiting for any
          // remote link.
          _connectionStatus = ConnectionStatus.Connected;
          if (OnConnectionChanged != null)
          {
              ConnectionEventArgs status = new ConnectionEventArgs();
              status.ConnectionStatus = ConnectionStatus.Connected;
              OnConnectionChanged(this, status);
          }
      }

    /// <summary>
    /// Call the Transport Interface to close any persistent connections.
    /// </summary>
    public void Disconnect()
    {
        // Disconnected is reported before the sockets are stopped, so handlers run while the
        // sockets are still open.
        _connectionStatus = ConnectionStatus.Disconnected;
        if (OnConnectionChanged != null)
        {
              ConnectionEventArgs status = new ConnectionEventArgs();
              status.ConnectionStatus = ConnectionStatus.Disconnected;
              OnConnectionChanged(this, status);
        }
        if (_ListeningSocket != null)
        {
            // The worker error handlers stay attached here, so calling Connect again adds a second
            // subscription and each error is relayed twice.
            _ListeningSocket.DeviceEventReceived -= _ListeningSocket_DeviceEventReceived;
            _ListeningSocket.StopListening();
        }
        if (_OutgoingSocket != null)
        {
            _OutgoingSocket.Shutdown();
        }
    }

    /// <summary>
    /// Sends a message through the outgoing socket.
    /// </summary>
    /// <param name="message">Message to send.</param>
    public void Send( string message )
    {
        _OutgoingSocket.Send(message);
    }

    /// <summary>
    /// Sets the port of the outgoing socket only; the listening socket is unchanged.
    /// </summary>
    public void SetRemotePort(short port)
    {
        _OutgoingSocket.RemotePort = port;
    }

    #region inteface methods
    /// <summary>
    /// The current connection status.
    /// </summary>
    public ConnectionStatus ConnectionStatus
    {
        get { return _connectionStatus; }
    }

    public TransportChannelDO ChannelInfo
    {
        get { return _channelInfo; }
    }

    /// <summary>
    /// Pausing is not supported by this transport.
    /// </summary>
    public void Pause()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Resuming is not supported by this transport.
    /// </summary>
    public void Resume()
    {
        throw new NotSupportedException();
    }

    #endregion

    }
}
