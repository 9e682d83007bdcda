using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Framework;
using TraceLog = Cytebex.POC.Framework.TraceLog;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// Implementation of HL7 Transport Channel; provides "connection-oriented" communications.
    /// This class uses a separate thread to manage the TcpClient and TCP communications.
    /// </summary>
    public class HL7TransportChannel : ITransportChannel, IDisposable
    {
        #region Constants

        private const int _MS_IN_SEC = 1000;

        #endregion

        #region Fields

        private readonly IMllpTransport _mllpTransport;

        /// <summary>
        /// Stores the current connection status
        /// </summary>
        private ConnectionStatus _connectionStatus;

        /// <summary>
        /// indicate the channel is a local server or a remote client type interface
        /// </summary>
        private readonly ChannelType _channelType;

        /// <summary>
        /// Transport channel channel configuration.
        /// This object contains all of the configurable attributes of this object
        /// </summary>
        private TransportChannelDO _transportChannel;

        #endregion

        #region Events

        /// <summary>
        /// Event notification when connection status changes
        /// </summary>
        public event ConnectionChangedHandler OnConnectionChanged;

        /// <summary>
        /// Event notification when a message is received over the network
        /// </summary>
        public event Action<string> OnMessageArrived;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        #endregion

        #region Constructor

        public HL7TransportChannel(ChannelType channelType, HL7ConfigurationDO configuration)
        {
            _channelType = channelType;
            IMllpTransport mllp;

            if (channelType == ChannelType.Client)
            {
                // Config values are seconds and counts; the connector expects milliseconds, e.g.
                // ConnectTimeout 30 becomes 30000 ms.
                mllp = new MllpConnector()
                {
                    ConnectRetries = configuration.ConnectRetries,
                    ConnectWaitTime = (configuration.ConnectTimeout * _MS_IN_SEC),
                    SendRetry = configuration.SendRetry,
                    SendTimeout = (configuration.SendTimeout * _MS_IN_SEC)
                };
            }
            else
            {
                mllp = new MllpAcceptor();
            }

            _mllpTransport = mllp;
            _mllpTransport.MessageReceived += _MllpMessageReceived;
            _mllpTransport.WorkerThreadExceptionEvent += _MllpTransportWorkerThreadExceptionEvent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Transport channel initialization information
        /// </summary>
        public TransportChannelDO ChannelInfo
        {
            get { return _transportChannel; }
        }

        /// <summary>
        /// Returns the status of this Transport channel (e.g. Connected, Disconnected, etc.)
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            if (_mllpTransport != null)
            {
                _mllpTransport.Dispose();
            }
        }

        /// <summary>
        /// Initialization method which sets up additional configuration.
        /// </summary>
        /// <param name="channelDo">Interface client specific configuration data</param>
        public void Initialize(TransportChannelDO channelDo)
        {
            // initialize the DataObject class that will store all the configuration
            // settings needed for this transport channel.
            _transportChannel = channelDo;

            // Status events are wired here, not in the constructor, so status is only tracked
            // after Initialize and until Uninitialize.
            _mllpTransport.ConnectionStatusChanged += _MllpTransportConnectionStatusChanged;
        }

        public void Uninitialize()
        {
            _mllpTransport.ConnectionStatusChanged -= _MllpTransportConnectionStatusChanged;
        }
        
        /// <summary>
        /// Put this in a separate thread
        /// </summary>
        public void Connect()
        {
            try
            {
                if (_channelType == ChannelType.Client)
                {
                    _LogInfo(string.Concat("HL7 Transport Channel starts Client MLLP transport. RemoteIP=", _transportChannel.IPAddress, ", Port=", _transportChannel.Port));
                }
                else
                {
                    _LogInfo(string.Concat("HL7 Transport Channel starts Server MLLP transport. Listening Port=", _transportChannel.Port));
                }

                // For a client this only starts the connection thread; Connected is reported later
                // through ConnectionStatusChanged.
                _mllpTransport.Start(_transportChannel.IPAddress, _transportChannel.Port);                    
            }
            catch (Exception exc)
            {
                TraceLog.LogError(ObjectName.HL7_TRACE, "Connect exception. " + exc.Message);
                // Resets the cached status to the enum's default value before raising EX_17060.
                _connectionStatus = default(ConnectionStatus);
                throw new BulldogException("EX_17060", BulldogException.SeverityLevel.ERROR, true);
            }
        }

        /// <summary>
        /// Put this in a separate thread
        /// </summary>
        public void Disconnect()
        {
            try
            {
                _mllpTransport.Stop();

                if (_channelType == ChannelType.Client)
                {
                    _LogInfo("HL7 Transport Channel stopped Client MLLP transport.");
                }
                else
                {
                    _LogInfo("HL7 Transport Channel stopped Server MLLP transport.");
                }

                // Raises a Disconnected notice only if the cached status was Connected, so
                // repeated calls do not notify again.
                if (_connectionStatus == ConnectionStatus.Connected)
                {
                    _connectionStatus = ConnectionStatus.Disconnected;

                    if (OnConnectionChanged != null)
                    {
                        OnConnectionChanged(this, new ConnectionEventArgs { ConnectionStatus = _connectionStatus });
                    }
                }
            }
            catch (Exception exc)
            {
                TraceLog.LogException(ObjectName.HL7_TRACE, exc);
                throw new BulldogException("EX_17061", BulldogException.SeverityLevel.ERROR, true);
            }
        }

        /// <summary>
        /// update URL remote port
        /// </summary>
        /// <param name="port"></param>
        public void SetRemotePort(Int16 port)
        {
            if (_transportChannel != null)
            {
                _transportChannel.Port=port;
            }
        }

        /// <summary>
        /// Sends a data over the network
        /// </summary>
        /// <param name="message">The information to be sent over the network</param>
        public void Send(string message)
        {
            // Messages are sent only while the cached status is Connected; otherwise they are
            // logged as not sent and dropped.
            if (ConnectionStatus == ConnectionStatus.Connected && string.IsNullOrEmpty(message) == false)
            {
                if (_channelType == ChannelType.Client)
                {
                    _LogInfo("HL7 Transport Channel send message to Client MLLP transport: ");
                }
                else
                {
                    _LogInfo("HL7 Transport Channel send message to Server MLLP transport: ");
                }

                // Logs the full message text.
                _LogInfo(message);

                _mllpTransport.Send(message);
            }
            else
            {
                _LogInfo("HL7 Transport Channel does not send the message since there is no valid connection.");
            }
        }

        /// <summary>
        /// Disconnects from the the client and closes all sockets
        /// </summary>
        public void Pause()
        {
            _LogInfo("Entering Pause");
            Disconnect();
            _LogInfo("Exiting Pause");
        }

        /// <summary>
        /// Connects to the transport channel
        /// </summary>
        public void Resume()
        {
            _LogInfo("Entering Resume");
            Connect();
            _LogInfo("Exiting Resume");
        }

        private void _MllpMessageReceived(List<string> messages)
        {
            if (OnMessageArrived != null)
            {
                for (int i = 0; i < messages.Count; i++)
                {
                    // Concatenates the string's characters one at a time, so the result equals
                    // messages[i].
                    string message = messages[i].Aggregate(String.Empty,
                        (current, message1) => current + message1);

                    OnMessageArrived(message);
                }
            }
        }

        private void _MllpTransportWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }
        }

        private void _MllpTransportConnectionStatusChanged(ConnectionStatus status)
        {
            _LogInfo("HL7 Transport Channel connection status changed. Status=" + status);
            // Updated from the transport's thread, which may differ from the thread reading
            // ConnectionStatus or calling Send.
            _connectionStatus = status;
            if (OnConnectionChanged != null)
            {
                OnConnectionChanged(this, new ConnectionEventArgs { ConnectionStatus = status });
            }
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.HL7_TRACE, message);
        }

        #endregion

        #region Nested type: ChannelType

        public enum ChannelType
        {
            Client, 
            Server
        }
        #endregion
    }
}
