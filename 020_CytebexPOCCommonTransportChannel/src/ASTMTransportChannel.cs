using System;
using System.Collections.Generic;
using System.Threading;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// This class is the transport channel plug-in for ASTM connectivity.
    /// </summary>
    public class ASTMTransportChannel : IASTMTransportChannel, ITransportChannel
    {
        #region Constant Members
        /// <summary>
        /// Maximum size of a fragment frame including 
        /// frame number, frame data, end character, two check code, CR
        /// and LF.
        /// </summary>
        private const int _MAX_FRAME_SIZE									= 63993;

        /// <summary>
        /// Minimum size of a fragment frame including 
        /// frame number, frame data, end character, two check code, CR
        /// and LF.
        /// </summary>
        internal const int _FRAME_OVERHEAD									= 7;

        /// <summary>
        /// Maximum frame number on the transmission line per ASTM protocol.
        /// </summary>
        private const byte _MAX_FRAME_NUMBER								= 7;

        /// <summary>
        /// Send message wait for response timeout 15 seconds (default value).
        /// </summary>
        private const int _SENT_REPLY_TIMEOUT								= 15000;

        /// <summary>
        /// Wait for receiving message timeout 30 seconds (default value).
        /// </summary>
        private const int _RECEIVE_TIMEOUT									= 30000;

        /// <summary>
        /// Numbers of time to retry for sending data to host.
        /// </summary>
        private const int _SEND_RETRY_COUNTS								= 6;

        /// <summary>
        /// Numbers of time to retry for connecting to host.
        /// </summary>
        private const int _SERVICE_RETRY_COUNTS								= 3;

        /// <summary>
        /// 1000 mini-second wait time.
        /// </summary>
        private const int _ONE_SECOND_WAIT_TIME								= 1000;

        /// <summary>
        /// 10000 mini-second wait time.
        /// </summary>
        private const int _TEN_SECONDS_WAIT_TIME							= 10000;

        /// <summary>
        /// 15000 mini-second wait time.
        /// </summary>
        private const int _FIFTEEN_SECONDS_WAIT_TIME						= 15000;
        #endregion

        #region Local Enums
        /// <summary>
        /// Enum of the transport channel events.
        /// </summary>
        private enum TransportStateEvents
        {
            /// <summary>
            /// start to send event.
            /// </summary>
            StartSendEvent,

            /// <summary>
            /// message received event.
            /// </summary>
            MessageReceivedEvent,

            /// <summary>
            /// Timeout event.
            /// </summary>
            TimedoutEvent,

            /// <summary>
            /// Terminate the service request
            /// </summary>
            TerminateEvent,
        }

        /// <summary>
        /// Enum of the transport channel states.
        /// </summary>
        private enum TransportStates
        {
            /// <summary>
            /// Idle State.
            /// </summary>
            IdleState,

            /// <summary>
            /// Link Connection State.
            /// </summary>
            LinkConnectionState,

            /// <summary>
            /// Send State.
            /// </summary>
            SendState,

            /// <summary>
            /// Sent Wait Reply State.
            /// </summary>
            SentWaitReplyState,

            /// <summary>
            /// Receive state.
            /// </summary>
            ReceiveState,

            /// <summary>
            /// Terminate state
            /// </summary>
            TerminateState,
        }
        #endregion

        #region Private Member Variables
        /// <summary>
        /// (information of transport channel) from configuration file. 
        /// </summary>
        private TransportChannelDO _channelInfo = null;

        /// <summary>
        /// The connection status private member.
        /// </summary>
        private ConnectionStatus _connectionStatus = ConnectionStatus.Closed;

        /// <summary>
        /// Pending messages to send out.
        /// </summary>
        private List<string> _pendingMessages = null;

        /// <summary>
        /// Index of the next message to send in pending messages pool.
        /// </summary>
        private int _pendingMessageIndex = 0;

        /// <summary>
        /// Waiting frames to send out.
        /// </summary>
        private List<string> _pendingFrames = null;

        /// <summary>
        ///  Index of the next frame to send in pending frames pool.
        /// </summary>
        private int _pendingFrameIndex = 0;

        /// <summary>
        /// Indicator of a large message is partially sent out, there are still
        /// pending frames to the waiting to send.
        /// </summary>
        private bool _partialMessagePending = false;

        /// <summary>
        /// Pending frame to send.
        /// </summary>
        private string _pendingFrame = null;

        /// <summary>
        /// Received messages.
        /// </summary>
        private List<string> _receivedMessages = null;

        /// <summary>
        /// Received message or frame.
        /// </summary>
        private string _receivedMessage = null;

        /// <summary>
        /// Received message, consisting of maybe multiple frames.
        /// </summary>
        private string _receivedFrames = null;

        /// <summary>
        /// Received frame.
        /// </summary>
        private string _receivedFrame = null;

        /// <summary>
        /// Expected received frame number.
        /// </summary>
        private byte _expectedFrameNumber = 0;

        /// <summary>
        /// Retry count for re-connection.
        /// </summary>
        private int _reconnectCount = 0;

        /// <summary>
        /// Retry count for re-send frame.
        /// </summary>
        private int _resendCount = 0;
        #endregion

        #region Threading Members
        /// <summary>
        /// Send request trigger event.
        /// </summary>
        private ManualResetEvent _startSendEvent = null;

        /// <summary>
        /// Receive message event.
        /// </summary>
        private ManualResetEvent _msgReceivedEvent = null;
        
        /// <summary>
        /// Wait response timedout event.
        /// </summary>
        private ManualResetEvent _timedoutEvent = null;

        /// <summary>
        /// Plug-in termination event.
        /// </summary>
        private ManualResetEvent _terminateEvent = null;

        /// <summary>
        /// List of treading wait handlers
        /// </summary>
        private WaitHandle[] _waitHandles = null;
        #endregion

        #region Events and Delegates
        /// <summary>
        /// Defines an event that is raised when a message is sent to the LIS host.
        /// </summary>
        public event Action<bool, Int32, SendCode> MessageSendEvent;

        /// <summary>
        /// Defines an event that is raised when messages are received.
        /// </summary>
        public event Action<List<string>> MessageReceivedEvent;

        /// <summary>
        /// Defines an event that is raised when the transport channel 
        /// connectivity state changes.
        /// </summary>
        public event Action<ConnectivityStatus> TransportChannelConnectivityStatus;

        /// <summary>
        /// Connections are changed
        /// </summary>
        public event ConnectionChangedHandler OnConnectionChanged;

        /// <summary>
        /// Logs mesages.
        /// </summary>
        public event Action<string> OnMessageArrived;

         /// <summary>
        /// Worker thread raised exception
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
        #endregion

        #region Private Members
        /// <summary>
        /// Gets or sets the ASTMConfigurationDO member.
        /// </summary>
        private ASTMConfigurationDO ConfigurationDO
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ConnectionPort member.
        /// </summary>
        private IPhysicalConnection ConnectionPort
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current ConnectivityStatus property.
        /// </summary>
        private ConnectivityStatus ConnectivityStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the CurrentTransportState member.
        /// </summary>
        private TransportStates CurrentTransportState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FrameNumber member.
        /// </summary>
        private byte FrameNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TimeoutTimer member.
        /// </summary>
        private Timer TimeoutTimer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TransportThread member.
        /// </summary>
        private Thread TransportThread
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SendResponseTimeout in millseconds.
        /// </summary>
        private int SendResponseTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DataReceivedTimeout in millseconds.
        /// </summary>
        private int ReceiveTimeout
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Constructor for channel plug-in.
        /// </summary>
        /// <param name="configurationDo">Configuration information</param>
        public ASTMTransportChannel(ASTMConfigurationDO configurationDo)
        {
            _channelInfo = null;
            if (configurationDo != null)
            {
                ConfigurationDO = configurationDo;
            }
            _connectionStatus = default(ConnectionStatus);
            // The status stays Error until Connect succeeds, so Send refuses everything before
            // that.
            ConnectivityStatus = ConnectivityStatus.Error;
        }
        #region IASTMTransportChannel Members

        /// <summary>
        /// Send request and message to host.
        /// </summary>
        /// <param name="xmlMessage"></param>
        public void Send(string xmlMessage)
        {
            // Null or empty text is ignored without notice; no send is attempted and no event is
            // raised.
            if (xmlMessage != null && xmlMessage.Length > 0)
            {
                List<string> messages = new List<string>();
                messages.Add(xmlMessage);

                this.Send(messages);
            }
        }
        #endregion
        #region ITransportChannel Members

        /// <summary>
        /// Gets the transport channel info.
        /// </summary>
        public TransportChannelDO ChannelInfo
        {
            get
            {
                return _channelInfo;
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                // This reads ConnectionPort, so Initialize must already have been called with a
                // configuration.
                _connectionStatus = ConnectionPort.ConnectionStatus;
                return _connectionStatus;
            }
        }

        /// <summary>
        /// Send message request to host.
        /// </summary>
        /// <param name="messages">Messages to send.</param>
        /// <returns>True, successfully send to the host; False, failed to send to the host.</returns>
        public bool Send(List<string> messages)
        {
            TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM Transport Channel Send() method called.");

            bool result = false;

            // Sending needs an open physical link and an Idle channel. While a transfer in either
            // direction is running, the status is Busy and new batches are refused.
            if ((ConnectionStatus == ConnectionStatus.Connected) &&
                (this.ConnectivityStatus == ConnectivityStatus.Idle) 
                && (messages.Count > 0))
            {
                // True only means the batch was handed to the transport thread. The outcome comes
                // later through MessageSendEvent.
                result = true;

                _pendingMessages = null;
                // The caller's list is kept as it is, not copied. It must not change until
                // MessageSendEvent reports the result.
                _pendingMessages = messages;

                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Sending messages to LIS host:");
                foreach (string message in messages)
                {
                    TraceLog.LogInfo(ObjectName.ASTM_TRACE, message);
                }

                _startSendEvent.Set();
            }
            else
            {
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM Transport Channel does not "
                                 + "send the message since there is no valid connection with the host.");
            }

            return result;
        }

        /// <summary>
        /// Allow user to initialize the transport channel.
        /// </summary>
        /// <param name="channelDo">Transport Channel Info</param>
        public void Initialize(TransportChannelDO channelDo)
        {
            _channelInfo = channelDo;

            // Without a configuration from the constructor nothing is created here, and later
            // calls that use the timer or port will fail.
            if (ConfigurationDO != null)
            {
                if (ConfigurationDO.LinkType == PhysicalLinkType.TcpIpLink)
                {
                    ConnectionPort = new TcpIpConnection();
                }
                else
                {
                    ConnectionPort = new SerialConnection();
                }

                if (ConfigurationDO.SendResponseTimeout > 0)
                {
                    // Configured values are in seconds and are stored in milliseconds. For
                    // example, 20 becomes 20000; zero or a negative value falls back to the
                    // default.
                    SendResponseTimeout = ConfigurationDO.SendResponseTimeout
                                          * _ONE_SECOND_WAIT_TIME;
                }
                else
                {
                    SendResponseTimeout = _SENT_REPLY_TIMEOUT;
                }

                if (ConfigurationDO.ReceiveTimeout > 0)
                {
                    ReceiveTimeout = ConfigurationDO.ReceiveTimeout
                                     * _ONE_SECOND_WAIT_TIME;
                }
                else
                {
                    ReceiveTimeout = _RECEIVE_TIMEOUT;
                }

                TimeoutTimer = new Timer(new TimerCallback(_TimeoutTimerCallback));
                // The timer is created stopped and only started by the state handlers.
                TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);

                _pendingMessages = new List<string>();
                _pendingFrames = new List<string>();
                _receivedMessages = new List<string>();

                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM Transport Channel"
                                 + " Initialize() method called.");
            }
        }

        /// <summary>
        /// Called by the host to teardown the transport channel after it was initialized 
        /// at the first place.
        /// </summary>
        public void Uninitialize()
        {
            _channelInfo = null;

            //Stop all time
            this.Disconnect();
            if (TimeoutTimer != null)
            {
                TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                TimeoutTimer.Dispose();
                TimeoutTimer = null;
            }

            _pendingMessages.Clear();
            _pendingMessages = null;

            _pendingFrames.Clear();
            _pendingFrames = null;

            _receivedMessages.Clear();
            _receivedMessages = null;

            ConnectionPort = null;
        }

        /// <summary>
        /// Called to establish a connection to the remote end point.
        /// </summary>
        public void Connect()
        {
            try
            {
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM Transport Channel Connect() method called.");

                // The thread and its events are created once. A second Connect reuses them but
                // subscribes the port handlers again.
                if (TransportThread == null)
                {
                    _startSendEvent = new ManualResetEvent(false);
                    _msgReceivedEvent = new ManualResetEvent(false);
                    _timedoutEvent = new ManualResetEvent(false);
                    _terminateEvent = new ManualResetEvent(false);

                    // The order of these handles must match the TransportStateEvents values,
                    // because WaitAny returns an array index and every state handler casts that
                    // index straight to TransportStateEvents.
                    _waitHandles = new WaitHandle[]{
                                    _startSendEvent,
                                    _msgReceivedEvent,
                                    _timedoutEvent,
                                    _terminateEvent,};

                    TransportThread = new Thread(new ThreadStart(_TransportThreadProc));
                    TransportThread.IsBackground = true;
                    TransportThread.Name = "ASTM Transport Channel";
                    CurrentTransportState = TransportStates.IdleState;
                    TransportThread.Start();
                }

                ConnectionPort.ConnectionChanged += _ConnectionPortConnectionChanged;
                ConnectionPort.WorkerThreadExceptionEvent += _ConnectionPortWorkerThreadExceptionEvent;

                if (ConnectionPort.Connect(ConfigurationDO))
                {
                    ConnectivityStatus = Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle;
                    // Incoming data is subscribed only after a successful connect, so a failed
                    // connect never sends received data to the state machine.
                    ConnectionPort.MessageReceived += _ConnectionPortMessageReceived;
                }
                else
                {
                    ConnectivityStatus = Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Error;
                }

                if (TransportChannelConnectivityStatus != null)
                {
                    TransportChannelConnectivityStatus(ConnectivityStatus);
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                throw new BulldogException("EX_17063",
                                           BulldogException.SeverityLevel.FATAL,
                                           true);
            }
        }

        /// <summary>
        /// Called to close a connection to the remote end point.
        /// </summary>
        public void Disconnect()
        {
            try
            {              
                TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);

                if (TransportThread != null)
                {
                    CurrentTransportState = TransportStates.TerminateState;
                    _terminateEvent.Set();              

                    // Wait a bit for the thread to gracefully exit.  Then, if it has not
                    // already done so, forcibly kill it.
                    if (!TransportThread.Join(2000))
                    {
                        TransportThread.Abort();
                    }

                    TransportThread = null;

                    if (_waitHandles != null)
                    {
                        _startSendEvent.Dispose();
                        _startSendEvent = null;

                        _msgReceivedEvent.Dispose();
                        _msgReceivedEvent = null;

                        _timedoutEvent.Dispose();
                        _timedoutEvent = null;

                        _terminateEvent.Dispose();
                        _terminateEvent = null;

                        _waitHandles = null;
                    }

                    // The port handlers are removed and Closed is reported only when the port
                    // confirms the disconnect.
                    if (ConnectionPort.Disconnect())
                    {
                        ConnectionPort.MessageReceived -= _ConnectionPortMessageReceived;
                        ConnectionPort.ConnectionChanged -= _ConnectionPortConnectionChanged;
                        ConnectionPort.WorkerThreadExceptionEvent -= _ConnectionPortWorkerThreadExceptionEvent;

                        _connectionStatus = ConnectionStatus.Closed;
                        if (OnConnectionChanged != null)
                        {
                            OnConnectionChanged(this, new ConnectionEventArgs(){ ConnectionStatus = _connectionStatus });
                        }
                    }
                }

                // After Disconnect the channel is back to Error, so Send refuses until Connect
                // succeeds again.
                ConnectivityStatus = ConnectivityStatus.Error;

                if (TransportChannelConnectivityStatus != null)
                {
                    TransportChannelConnectivityStatus(ConnectivityStatus);
                }
            }
            catch (ThreadAbortException)
            {
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Transport channel thread is aborted by application request.");
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                throw new BulldogException("EX_17064",
                                           BulldogException.SeverityLevel.FATAL,
                                           true);
            }
        }

        /// <summary>
        /// Called to set the remote end point port.
        /// </summary>
        /// <param name="port">Port of remote end point.</param>
        public void SetRemotePort(short port)
        {
            if (_channelInfo != null)
            {
                _channelInfo.Port = port;
            }
        }

        /// <summary>
        /// Pausing the link closes it; resuming opens it again.
        /// </summary>
        public void Pause()
        {
            this.Disconnect();
        }

        public void Resume()
        {
            this.Connect();
        }
        #endregion

        #region Private Member Function

        /// <summary>
        /// Transport Thread procedure.
        /// </summary>
        private void _TransportThreadProc()
        {
            bool executeLoop = true;
            int eventIndex = 0;

            try
            {                
                while (executeLoop)
                {
                    // All four events are manual-reset, so each handler must Reset the event it
                    // consumed; otherwise WaitAny returns the same index again at once and the
                    // loop spins.
                    eventIndex = WaitHandle.WaitAny(_waitHandles);

                    // If the termination event is set, exit.
                    if (eventIndex == (int)TransportStateEvents.TerminateEvent)
                    {
                        _terminateEvent.Reset();
                        executeLoop = false;
                        break;
                    }
                    switch (CurrentTransportState)
                    {
                        case TransportStates.IdleState:
                            _ProcessIdleStateEvents(eventIndex);
                            break;
                        case TransportStates.LinkConnectionState:
                            _ProcessLinkConnectionStateEvents(eventIndex);
                            break;
                        case TransportStates.SendState:
                            _ProcessSendStateEvents(eventIndex);
                            break;
                        case TransportStates.SentWaitReplyState:
                            _ProcessSentWaitReplyStateEvents(eventIndex);
                            break;
                        case TransportStates.ReceiveState:
                            _ProcessReceiveStateEvents(eventIndex);
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Transport channel thread is aborted by application request.");
            }
        }

        /// <summary>
        /// Process the idle state events.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        private void _ProcessIdleStateEvents(int eventIndex)
        {
            switch ((TransportStateEvents)eventIndex)
            {
                case TransportStateEvents.StartSendEvent:
                    _startSendEvent.Reset();

                    // This starts at -1 because _SendNextFrame increments it before indexing, so
                    // the first frame takes message 0.
                    _pendingMessageIndex = -1;

                    // FrameNumber is also incremented before use, so the first frame of a session
                    // goes out as 1, then 2 through 7, then wraps to 0.
                    FrameNumber = 0;
                    _pendingFrame = string.Empty;
                    _partialMessagePending = false;

                    // ENQ asks the host for the line; the timer fires TimedoutEvent if neither ACK
                    // nor NAK comes back within SendResponseTimeout.
                    _SendControlCharacter((byte)ControlCharacter.ENQ);
                    TimeoutTimer.Change(SendResponseTimeout, Timeout.Infinite);
                    _SetTransportChannelStatus(TransportStates.LinkConnectionState,
                                               Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);
                    break;

                case TransportStateEvents.MessageReceivedEvent:
                    _msgReceivedEvent.Reset();
                    char [] message = _receivedMessage.ToCharArray();
                    if ((message.Length == 1)
                        && (message[0] == (byte)ControlCharacter.ENQ))
                    {
                        // Host request for receive message.
                        _receivedMessages.Clear();
                        _receivedFrames = string.Empty;
                        // Byte.MaxValue is a marker meaning "not yet known"; _VerifyReceivedFrame
                        // takes the number of the first frame it sees as the start of the
                        // sequence.
                        _expectedFrameNumber = Byte.MaxValue;

                        _SendControlCharacter((byte)ControlCharacter.ACK);
                        // The receive timer is restarted after every frame, so ReceiveTimeout
                        // limits the gap between frames, not the length of the whole transfer.
                        TimeoutTimer.Change(ReceiveTimeout, Timeout.Infinite);
                        _SetTransportChannelStatus(TransportStates.ReceiveState,
                                                    Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);
                    }
                    else
                    {
                        // Unwanted message 
                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                    Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);
                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Unknown message received from server in Idle state.");
                    }
                    break;

                default:

                    ((ManualResetEvent)_waitHandles.GetValue(eventIndex)).Reset();

                    TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Invalid event triggered in Idle state.");
                    break;
            }
        }

        /// <summary>
        /// Process the link connection state events.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        private void _ProcessLinkConnectionStateEvents(int eventIndex)
        {
            switch ((TransportStateEvents)eventIndex)
            {
                case TransportStateEvents.MessageReceivedEvent:
                    _msgReceivedEvent.Reset();
                    char[] messages = _receivedMessage.ToCharArray();
                    if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.ACK))
                    {
                        _SetTransportChannelStatus(TransportStates.SendState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);
                        // The retry count is cleared only when the host accepts the line, so NAKs
                        // and timeouts across repeated ENQ attempts add up to one limit.
                        _reconnectCount = 0;
                        _startSendEvent.Set();
                    }
                    else if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.NAK))
                    {
                        // After _SERVICE_RETRY_COUNTS NAKs (3) the send is given up; with the 10
                        // second pause between tries, a host that keeps refusing costs about 30
                        // seconds.
                        if (_reconnectCount >= _SERVICE_RETRY_COUNTS)
                        {
                            _reconnectCount = 0;
                            _SetTransportChannelStatus(TransportStates.IdleState,
                                                       Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                            if (MessageSendEvent != null)
                            {
                                MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentReceiverTimeout);
                            }

                            TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server is busy.");
                        }
                        else
                        {
                            _reconnectCount++;
                            // This sleep runs on the transport thread, so no other event,
                            // including a host ENQ, is handled during the 10 seconds.
                            Thread.Sleep(_TEN_SECONDS_WAIT_TIME);

                            // Going back to Idle with the send event set makes the Idle handler
                            // reset the frame state and send ENQ again for the same message batch.
                            _SetTransportChannelStatus(TransportStates.IdleState,
                                                       Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                            _startSendEvent.Set();
                        }
                    }
                    else if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.ENQ))
                    {
                        // Host request to send when client is requesting to send.
                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server has message to send when client requests to send.");

                        //make error send code is retry: data not been send out
                        Thread.Sleep(_ONE_SECOND_WAIT_TIME);

                        if (MessageSendEvent != null)
                        {
                            MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentReceiverTimeout);
                        }

                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);
                    }
                    else
                    {
                        TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Unknown message received from server in Link Connection state.");
                    }
                    break;

                case TransportStateEvents.TimedoutEvent:
                    _timedoutEvent.Reset();
                    // A timeout uses the same counter as a NAK. Each timeout sends EOT to close
                    // the attempt, then ENQ again after a one second pause, up to three times.
                    if (_reconnectCount >= _SERVICE_RETRY_COUNTS)
                    {
                        _reconnectCount = 0;
                        _SendControlCharacter((byte)ControlCharacter.EOT);
                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server did not response the send request"
                                         + " after retries.");

                        if (MessageSendEvent != null)
                        {
                            MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentReceiverNotReady);
                        }
                    }
                    else
                    {
                        _reconnectCount++;
                        _SendControlCharacter((byte)ControlCharacter.EOT);

                        Thread.Sleep(_ONE_SECOND_WAIT_TIME);

                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                        _startSendEvent.Set();
                    }
                    break;

                default:
                    ((ManualResetEvent)_waitHandles.GetValue(eventIndex)).Reset();
                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Invalid event triggered in Link Connection state.");
                    break;
            }
        }

        /// <summary>
        /// Process the send state events.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        private void _ProcessSendStateEvents(int eventIndex)
        {
            if (eventIndex == (int)TransportStateEvents.StartSendEvent)
            {
                _startSendEvent.Reset();
                // A true result here means another message or message piece is left in the batch;
                // once the last one has been acknowledged the link is closed with EOT and success
                // is reported.
                if (_partialMessagePending || _pendingMessageIndex < _pendingMessages.Count - 1)
                {
                    // Each new frame gets its own budget of resends; the budget is not shared
                    // across the batch.
                    _resendCount = 0;
                    _SendNextFrame();
                    _SetTransportChannelStatus(TransportStates.SentWaitReplyState,
                                               Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);
                }
                else
                {
                    _SendControlCharacter((byte)ControlCharacter.EOT);

                    if (MessageSendEvent != null)
                    {
                        MessageSendEvent(true, _pendingMessageIndex, SendCode.Success);
                    }

                    _SetTransportChannelStatus(TransportStates.IdleState,
                                               Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);
                }
            }
            else
            {
                ((ManualResetEvent)_waitHandles.GetValue(eventIndex)).Reset();
                TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Invalid event triggered in Send state.");
            }
        }

        /// <summary>
        /// Process the sent wait reply state events.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        private void _ProcessSentWaitReplyStateEvents(int eventIndex)
        {
            switch ((TransportStateEvents)eventIndex)
            {
                case TransportStateEvents.MessageReceivedEvent:
                    _msgReceivedEvent.Reset();
                    char[] messages = _receivedMessage.ToCharArray();
                    if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.ACK))
                    {
                        _SetTransportChannelStatus(TransportStates.SendState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);
                        // The host accepted the frame. Returning to SendState with the send event
                        // set makes the next frame go out on the following loop pass.
                        _startSendEvent.Set();
                    }
                    else if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.EOT))
                    {
                        // An EOT from the host during the transfer ends it; EOT is echoed back to
                        // close the link on this side too.
                        _SendControlCharacter((byte)ControlCharacter.EOT);

                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server aborted the sending request.");

                        //Delay few secs to let the initial host to be back to LISTEN mode.
                        Thread.Sleep(_FIFTEEN_SECONDS_WAIT_TIME);

                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                   Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                        if (MessageSendEvent != null)
                        {
                            MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentReceiverTimeout);
                        }
                    }
                    else
                    {
                        // Any reply other than ACK or EOT, including NAK, resends the same frame
                        // text and frame number unchanged, up to _SEND_RETRY_COUNTS (6) times.
                        if (_resendCount < _SEND_RETRY_COUNTS)
                        {
                            _resendCount++;

                            TraceLog.LogInfo(ObjectName.ASTM_TRACE,
                                            String.Format("ASTM TransportChannel re-send frame (retry:{0}): {1}", _resendCount, _pendingFrame));

                            ConnectionPort.Send(_pendingFrame);

                            _SetTransportChannelStatus(TransportStates.SentWaitReplyState,
                                                        Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Busy);

                            // The send timeout is restarted for each resend.
                            TimeoutTimer.Change(SendResponseTimeout, Timeout.Infinite);
                        }
                        else
                        {
                            _SendControlCharacter((byte)ControlCharacter.EOT);

                            Thread.Sleep(_ONE_SECOND_WAIT_TIME);

                            if (MessageSendEvent != null)
                            {
                                MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentMaxRetryLimitReached);
                            }

                            _SetTransportChannelStatus(TransportStates.IdleState,
                                                        Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                            TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Server failed to receive correct frame data.");
                        }
                    }
                    break;

                case TransportStateEvents.TimedoutEvent:
                    _timedoutEvent.Reset();
                    // No reply within SendResponseTimeout ends the transfer at once with EOT;
                    // frame timeouts get no retries here.
                    _SendControlCharacter((byte)ControlCharacter.EOT);
                    if (MessageSendEvent != null)
                    {
                        MessageSendEvent(false, _pendingMessageIndex, SendCode.DataNotSentReceiverNotReady);
                    }
                    _SetTransportChannelStatus(TransportStates.IdleState,
                                               Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                    TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server failed to response the frame sent.");
                    break;

                default:
                    ((ManualResetEvent)_waitHandles.GetValue(eventIndex)).Reset();
                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Invalid event triggered in Sent Wait Reply state.");
                    break;
            }
        }

        /// <summary>
        /// Process the receive state events.
        /// </summary>
        /// <param name="eventIndex">Event index.</param>
        private void _ProcessReceiveStateEvents(int eventIndex)
        {
            switch ((TransportStateEvents)eventIndex)
            {
                case TransportStateEvents.MessageReceivedEvent:
                    _msgReceivedEvent.Reset();

                    char[] messages = _receivedMessage.ToCharArray();
                    if ((messages.Length == 1)
                        && (messages[0] == (byte)ControlCharacter.EOT))
                    {
                        if (MessageReceivedEvent != null)
                        {
                            // EOT ends the host's transfer. All complete messages gathered so far
                            // are passed up in one list, which this class clears at the next host
                            // ENQ.
                            MessageReceivedEvent(_receivedMessages);
                        }

                        _SetTransportChannelStatus(TransportStates.IdleState,
                                                    Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);
                    }
                    else
                    {
                        if (_VerifyReceivedFrame(_receivedMessage))
                        {
                            _receivedFrames += _receivedFrame;

                            char[] endCharCheck = _receivedFrame.ToCharArray();
                            // A frame whose text ends in CR closes a record. Frames before it are
                            // joined, so record text that spans ETB frames comes out as one
                            // string.
                            if (endCharCheck[endCharCheck.Length - 1] == '\r')
                            {
                                _receivedMessages.Add(_receivedFrames);
                                _receivedFrames = string.Empty;
                            }

                            // The expected number moves on only after a valid frame. After a NAK
                            // the host sends the same number again and it still matches.
                            _expectedFrameNumber++;
                            if (_expectedFrameNumber > _MAX_FRAME_NUMBER)
                            {
                                _expectedFrameNumber = 0;
                            }

                            _SendControlCharacter((byte)ControlCharacter.ACK);
                        }
                        else
                        {
                            // A frame that fails verification is refused with NAK and nothing from
                            // it is kept.
                            _SendControlCharacter((byte)ControlCharacter.NAK);
                        }
                        TimeoutTimer.Change(ReceiveTimeout, Timeout.Infinite);
                    }
                    break;
                case TransportStateEvents.TimedoutEvent:
                    _timedoutEvent.Reset();

                    // On a receive timeout, text of an unfinished record is still delivered along
                    // with the complete ones.
                    if (_receivedFrames.Length > 0)
                    {
                        _receivedMessages.Add(_receivedFrames);
                    }

                    if (MessageReceivedEvent != null)
                    {
                        MessageReceivedEvent(_receivedMessages);
                    }

                    _SetTransportChannelStatus(TransportStates.IdleState,
                                                Cytebex.POC.Common.TransportChannels.ASTMTransportChannel.ConnectivityStatus.Idle);

                    TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Server failed to send frame within protocol defined time period.");
                    break;

                default:
                    ((ManualResetEvent)_waitHandles.GetValue(eventIndex)).Reset();
                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Invalid event triggered in Receive state.");
                    break;
            }
        }

        /// <summary>
        /// Send control character based on the given byte value.
        /// </summary>
        /// <param name="character">Control character enum number.</param>
        private void _SendControlCharacter(byte character)
        {
            // Only the four link control characters are sent; any other value is ignored without
            // error.
            switch (character)
            {
                case (byte)ControlCharacter.ENQ:
                case (byte)ControlCharacter.ACK:
                case (byte)ControlCharacter.NAK:
                case (byte)ControlCharacter.EOT:
                    string sendMessage = string.Empty;
                    sendMessage += Convert.ToChar(character);
                    ConnectionPort.Send(sendMessage);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Call back method for connection port to receive the messages.
        /// </summary>
        /// <param name="message">Message received.</param>
        private void _ConnectionPortMessageReceived(string message)
        {
            if (message != null
                && message.Length > 0)
            {
                // Any incoming data stops the timeout. Each state handler restarts the timer if it
                // still expects a reply.
                TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // The last message replaces the one before it, so a message that arrives before
                // the transport thread reads this field overwrites the earlier one.
                _receivedMessage = message;
                _msgReceivedEvent.Set();
            }
        }
        #endregion

        /// <summary>
        /// Call back for connection port physical link connection
        /// status changed event.
        /// </summary>
        /// <param name="obj">Connection status</param>
        private void _ConnectionPortConnectionChanged(ConnectionStatus obj)
        {
            // The cached status is updated here from the port's own event. The ConnectionStatus
            // getter reads the port directly as well.
            _connectionStatus = obj;

            if (OnConnectionChanged != null)
            {
                OnConnectionChanged(this, new ConnectionEventArgs(){ConnectionStatus = _connectionStatus});
            }
        }

        /// <summary>
        /// A worker thread exception occured. Which might cause physical 
        /// link failure.
        /// </summary>
        /// <param name="obj">Error info</param>
        private void _ConnectionPortWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            // Propagate the worker thread error message to the client.
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }
        }

        /// <summary>
        /// Triggered by timer, send a timedout event to notify
        /// the state theads.
        /// </summary>
        /// <param name="obj">Callback object</param>
        private void _TimeoutTimerCallback(Object obj)
        {
            // The timer is one-shot; setting it to Infinite again keeps it from firing twice.
            _timedoutEvent.Set();
            TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Set the internal transport channel states and trigger 
        /// the ConnectivityStatus event to upper layer.
        /// </summary>
        /// <param name="state">TransportStates</param>
        /// <param name="status">Connectivity status</param>
        private void _SetTransportChannelStatus(TransportStates state,
                                                ConnectivityStatus status)
        {
            CurrentTransportState = state;
            ConnectivityStatus = status;

            if (TransportChannelConnectivityStatus != null)
            {
                TransportChannelConnectivityStatus(status);
            }
        }

        /// <summary>
        /// Send out a posted frame
        /// </summary>
        private void _SendNextFrame()
        {
            // Frame number 
            FrameNumber++;
            if (FrameNumber > _MAX_FRAME_NUMBER) FrameNumber = 0;

            string frameToSend;

            // Use pending frame as next frame to send
            if (_partialMessagePending)
            {
                _pendingFrameIndex++;
                // This continues with the next piece of a message that was too long for one frame.
                frameToSend = _pendingFrames[_pendingFrameIndex];
            }
            else // Get a new frame to send.
            {
                _pendingFrameIndex = -1;
                _pendingFrames.Clear();
                _pendingMessageIndex++;
                // A new message empties the piece list, so _pendingFrames.Count > 0 below only
                // when the current message was split.
                frameToSend = _pendingMessages[_pendingMessageIndex];
            }

            //Verify if the frame is exceed max size of one frame, 
            //break it into multiple frames
            if (frameToSend.Length > _MAX_FRAME_SIZE)
            {
                string messageToBreak = frameToSend;
                while (messageToBreak.Length > 0)
                {
                    if (messageToBreak.Length >= _MAX_FRAME_SIZE)
                    {
                        _pendingFrames.Add(messageToBreak.Substring(0, _MAX_FRAME_SIZE));
                        messageToBreak = messageToBreak.Substring(_MAX_FRAME_SIZE);                       
                    }
                    else
                    {
                        _pendingFrames.Add(messageToBreak);
                        messageToBreak = string.Empty;
                    }
                }

                _partialMessagePending = true;
                _pendingFrameIndex = 0;
                frameToSend = _pendingFrames[_pendingFrameIndex];
            }

            // Calculate the frame check sum.
            uint dataSum = 0;
            char[] chars = frameToSend.ToCharArray();


            // Every piece except the last ends with ETB, meaning more follows. The last piece, or
            // an unsplit message, ends with ETX, which also clears the partial flag.
            byte endChar = (byte)ControlCharacter.ETX;
            if (_pendingFrames.Count > 0)
            {
                if (_pendingFrameIndex == _pendingFrames.Count - 1)
                {
                    _partialMessagePending = false;
                }
                else
                {
                    endChar = (byte)ControlCharacter.ETB;
                }
            }
            // The checksum covers the frame number digit, the text and the end character, but not
            // STX. Example: frame 1, text "A", ETX gives 49 + 65 + 3 = 117, which is 0x75, so the
            // checksum is "75".
            dataSum += (byte)(FrameNumber + '0');

            for (int i = 0; i < frameToSend.Length; i++)
            {
                dataSum += chars[i];
            }

            dataSum += endChar;

            // Mod by 256 for the result.
            dataSum = dataSum % 256;

            // Byte to Ascii on the first two digits (uppper and lower).
            char[] checksum = new char[2];
            char[] str = dataSum.ToString("X").ToCharArray();
            // Sums below 16 give a single hex digit, so a leading '0' keeps the checksum at two
            // characters: 10 becomes "0A".
            if (str.Length == 1)
            {
                checksum[0] = '0';
                checksum[1] = str[0];
            }
            else
            {
                checksum = str;
            }

            // Make up the frame to be sent.
            _pendingFrame = string.Empty;

            // STX
            _pendingFrame += Convert.ToChar(2);

            // Frame number
            // Frame text
            // End character(ETB or ETX)
            // Frame check sum
            // CR + LF
            _pendingFrame += FrameNumber.ToString()
                                    + frameToSend
                                    + Convert.ToChar(endChar)
                                    + checksum[0].ToString()
                                    + checksum[1].ToString()
                                    + Convert.ToChar(13)
                                    + Convert.ToChar(10);
            // A failed send is logged here and raises the timeout event at once, so the transfer
            // ends and the send result is reported.
            try
            {
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM TransportChannel send next frame: " + _pendingFrame);
                // The full frame is kept in _pendingFrame so a NAK can resend it unchanged.
                ConnectionPort.Send(_pendingFrame);
                TimeoutTimer.Change(SendResponseTimeout, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, ex);
                TraceLog.LogInfo(ObjectName.ASTM_TRACE, "ASTM TransportChannel failed to send frame. " + ex.Message);
                _timedoutEvent.Set();
            }
        }

        /// <summary>
        /// Verify an incoming frame - frame number, frame check sum.
        /// </summary>
        /// <param name="message">Message need to be verified.</param>
        /// <returns>True, Verify OK; False, Verify Failed.</returns>
        private bool _VerifyReceivedFrame(string message)
        {
            bool verifyResult = false;

            if (message != null && message.Length > 0)
            {
                char[] chars = message.ToCharArray();

                int charCount = 0;

                _receivedFrame = string.Empty;

                // Check 1-first char have to be STX.
                if (Convert.ToByte(chars[charCount]) == (byte)ControlCharacter.STX)
                {
                    uint dataSumOnReceived = 0;

                    // Frame number found in the received frame.
                    byte frameNumberOnReceived = 99;
                    // 99 is outside 0 to 7, so a frame with no frame number digit can never match
                    // the expected number.
                    char[] checksumReceived = new char[2];

                    // Stage 1: basic frame data verification.
                    bool stageOneVerifyResult = false;
                    while (!stageOneVerifyResult)
                    {
                        charCount++;

                        // If the data ends before an ETB or ETX is found, the loop stops here and
                        // the frame fails the later checks.
                        if (charCount > chars.GetUpperBound(0))
                        {
                            TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Unable to verify frame - Bad array index.");
                            break;
                        }

                        byte asciiValue = (byte)chars[charCount];

                        // Control character is the border for frame check sum
                        // Find out control character first - it is the frame check sum border.
                        // Frame check sum are not added to the data sum.
                        if (asciiValue == (byte)ControlCharacter.ETB
                            || asciiValue == (byte)ControlCharacter.ETX)
                        {
                            // The end character is part of the sum, as on the sending side, and
                            // the computed sum is formatted the same two-digit way for the
                            // comparison.
                            dataSumOnReceived += asciiValue;

                            dataSumOnReceived = dataSumOnReceived % 256;
                            
                            // Convert the sum to a two digit hex string.
                            char[] hexSum = dataSumOnReceived.ToString("X").ToCharArray();
                            if (hexSum.Length == 1)
                            {
                                checksumReceived[0] = '0';
                                checksumReceived[1] = hexSum[0];
                            }
                            else
                            {
                                checksumReceived = hexSum;
                            }

                            stageOneVerifyResult = true;
                        }
                        else
                        {
                            dataSumOnReceived += asciiValue;

                            // First data byte is the frame number.
                            if (charCount == 1)
                            {
                                // The frame number is read as one ASCII digit, so '3' becomes 3.
                                frameNumberOnReceived = (byte)(asciiValue - '0');
                                if (_expectedFrameNumber == Byte.MaxValue)
                                {
                                    // The first frame after a host ENQ sets the sequence, whatever
                                    // number it carries.
                                    _expectedFrameNumber = frameNumberOnReceived;
                                }
                            }
                            else
                            {
                                // Only the text between the frame number and the end character is
                                // kept, so _receivedFrame holds no framing characters.
                                _receivedFrame += Convert.ToChar(asciiValue);
                            }
                        }
                    }

                    // Stage 2: check frame number.
                    if (frameNumberOnReceived != _expectedFrameNumber)
                    {
                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Received frame out of sequence.");
                    }
                    // Stage 3: check dataSum
                    else
                    {
                        // Compare
                        verifyResult = ((charCount + 2 <= chars.GetUpperBound(0))
                                        && (checksumReceived[0] == chars[charCount + 1])
                                        && (checksumReceived[1] == chars[charCount + 2]));
                    }
                }
            }
            return verifyResult;
        }
    }
}
