/*
 * Base POCT1 protocol connector that owns the connection machinery derived connectors build on.
 * Initialize creates a TCP transport channel, a message translator, a bounded outgoing queue, a
 * one-shot response timer and a set of manual-reset wait handles that a connector thread can wait
 * on by ConnectorWaitEvents index. SendMessage translates caller data objects, drops repeated
 * observation results, appends them to the queue and signals the send event. State objects report
 * back through helpers that store a message in a shared field before signalling. Channel,
 * translator and state errors are all raised through WorkerThreadExceptionEvent, and Uninitialize
 * tears everything down again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Net;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.DataFeeds;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Common.TransportChannels;


namespace Cytebex.POC.Common.POCT1Connectors
{
    public class BaseConnector : IPOCT1ProtocolConnector
    {
        #region Types

        /// <summary>
        /// Selects which ConnectivityErrorInfo _CreateConnectivityErrorInfo builds; the alias
        /// members share the values of the first three, so either name hits the same switch case.
        /// </summary>
        protected enum ConnectorExceptions
        {
            StateMachineError = 0,
            ConnectionLostError,
            DMInternalError,

            // the names the Bulldog connectors (002) use for the same errors
            UNEXPECTED_EXCEPTION = StateMachineError, COMMUNICATION_ERROR_EXCEPTION = ConnectionLostError, CannotContinueOperation = DMInternalError
        }

        /// <summary>
        /// Each value is the index of the matching handle in _connectorWaitHandles, so the result
        /// of WaitHandle.WaitAny on that array can be cast straight to this enum (for example 2
        /// means a message was queued for sending).
        /// </summary>
        protected enum ConnectorWaitEvents
        {
            ReceivedMessageEvent = 0,
            ExitStateEvent,
            SendMessageEvent,
            TimedoutEvent,
            CommunicationErrorEvent,

            // the names the Bulldog connectors (002) use for the same events
            MessageReceived = ReceivedMessageEvent, ReceiveData = ReceivedMessageEvent, ExitState = ExitStateEvent,
            MessageToBeSent = SendMessageEvent, SendData = SendMessageEvent, Timedout = TimedoutEvent, Timeout = TimedoutEvent,
            CommunicationError = CommunicationErrorEvent
        }

        #endregion


        #region Fields and Properties
        /// <summary>
        /// Upper bound on queued outgoing messages; SendMessage refuses new messages once the queue
        /// holds this many, and the list is created with this capacity up front.
        /// </summary>
        private const int _MAX_MESSAGE_QUEUE_SIZE = 65535;

        protected IRecordPlaybackText _recordPlayback;
        protected Thread _connectorThread;


        public IConnectorState _newStateObject;
        /// <summary>
        /// Message currently awaiting a response; read and written by connector code outside these
        /// methods.
        /// </summary>
        public POCT1Message _currentPendingMessage;
        protected POCT1Message _exitStateMessage = null;
        /// <summary>
        /// Outgoing queue filled by SendMessage; null before Initialize and after Uninitialize, and
        /// SendMessage checks for null before using it.
        /// </summary>
        public List<POCT1Message> _messageQueue;
        protected POCT1MessageTranslator _messageTranslator;
        /// <summary>
        /// Last message reported by a state object; _NotifyMessageReceived translates this field,
        /// so it must be set before that call.
        /// </summary>
        public POCT1Message _receivedMessage = null;

        protected ITCPIPTransportChannel _transportChannel;        

        protected Timer _responseTimeoutTimer;
        /// <summary>
        /// Holds the five events in ConnectorWaitEvents order; the termination event is kept out of
        /// it and waited on separately.
        /// </summary>
        protected WaitHandle[] _connectorWaitHandles;
        /// <summary>
        /// All events are manual-reset, so once Set they stay signalled until someone calls Reset
        /// on them.
        /// </summary>
        public ManualResetEvent _exitStateEvent;
        public ManualResetEvent _receivedMessageEvent;
        public ManualResetEvent _sendMessageEvent;
        public ManualResetEvent _timeoutEvent;
        public ManualResetEvent _communicationErrorEvent;
        /// <summary>
        /// Waited on by _PerformTerminateSequence until termination finishes or the wait times out.
        /// </summary>
        protected ManualResetEvent _terminationCompletedEvent;

        protected int _retryCount;
        protected AckDMLDO _nakMessageDO;
        protected ConnectionStatus _currentConnectionStatue = ConnectionStatus.Disconnected;
        protected bool _connectingStarted = false;
        /// <summary>
        /// Index of the queued message being processed; -1 means none, as set by Initialize.
        /// </summary>
        protected int _currentPendingMessageIndex;
        public bool _handShackingDone = false;

        /// <summary>
        /// Set once the terminate sequence has begun so a second call does not queue another
        /// termination message; only Initialize clears it.
        /// </summary>
        protected bool _terminateSequenceStarted = false;
        protected bool _reconnect = false;

        protected POCT1Message _lastDownloadMessage;

        protected List<IConnectorState> _listStateObjects = new List<IConnectorState>();

        protected DateTime _sendStartTime;

        #endregion
        #region Events
        /// <summary>
        /// Each public event forwards add and remove to a private delegate field, which the
        /// protected _Fire and _Notify helpers invoke after a null check.
        /// </summary>
        public event Action<BaseISMessageDO> MessageAcknowledged
        {
            add { _messageAcknowledgedEvent += value; }
            remove { _messageAcknowledgedEvent -= value; }
        }
        private Action<BaseISMessageDO> _messageAcknowledgedEvent;

        public event Action RequestUpdateListData
        {
            add { _requestUpdateListDataEvent += value; }
            remove { _requestUpdateListDataEvent -= value; }
        }
        private Action _requestUpdateListDataEvent;

        public event Action<bool> ContinuousModeStatusChanged
        {
            add { _continuousModeStatusChangedEvent += value; }
            remove { _continuousModeStatusChangedEvent -= value; }
        }
        private Action<bool> _continuousModeStatusChangedEvent;

        public event Action<object> ReceivedMessageEvent
        {
            add { _receivedMessageHandler += value; }
            remove { _receivedMessageHandler -= value; }
        }
        private Action<object> _receivedMessageHandler;

        public event Action<ConnectionStatus> StatusChangedEvent
        {
            add { _statusChangedEvent += value; }
            remove { _statusChangedEvent -= value; }
        }
        private Action<ConnectionStatus> _statusChangedEvent;

        public event Action<string> MessageSentEvent
        {
            add { _messageSentEvent += value; }
            remove { _messageSentEvent -= value; }
        }
        private Action<string> _messageSentEvent;

        /// <summary>
        /// Virtual so a derived connector can supply its own add and remove; the base fields are
        /// raised for channel, translator, send and state errors.
        /// </summary>
        public virtual event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent
        {
            add { _workerThreadExceptionEvent += value; }
            remove { _workerThreadExceptionEvent -= value; }
        }
        private Action<ConnectivityErrorInfo> _workerThreadExceptionEvent;
        #endregion


        #region Properties

        public IConnectorState CurrentStateObject { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public POCT1ConnectorConfigDO POCT1ConfigDO { get; set; }
        public ConnectorConfigDO ConfigDO { get; set; }

        public ITransportChannel TransportChannel
        {
            get { return _transportChannel; }
        }

       
        public string Configuration { get; set; }

        public ConnectionStatus ConnectionStatus
        {
            // Reports ConnectionError rather than Disconnected when no channel exists, which is
            // the case before Initialize and after Uninitialize, so SendMessage refuses to queue
            // then.
            get
            {
                if (_transportChannel == null)
                {
                    return ConnectionStatus.ConnectionError;
                }

                return _transportChannel.ConnectionStatus;
            }
        }

       
        #endregion



        #region Public methods

        /// <summary>
        /// Returns false and changes nothing when configDO is not a POCT1ConnectorConfigDO.
        /// Otherwise builds the recorder, channel, translator, queue, timer and wait handles in
        /// that order and returns true; the channel is configured but not connected until Connect
        /// runs.
        /// </summary>
        public virtual bool Initialize(ConnectorConfigDO configDO)
        {
            bool ret = false;

            if (configDO is POCT1ConnectorConfigDO)
            {
                POCT1ConfigDO = (POCT1ConnectorConfigDO)configDO;
                // Inialize the playback object
                _RecordPlaybackInitialize(configDO);

                // Create/Initialize the transport channel
                if (POCT1ConfigDO.TransportType == "DualTcpTransport")
                {
                    _transportChannel = new DualTcpTransportChannel(POCT1ConfigDO.TextEncoding);
                }
                else
                {
                    _transportChannel = new TcpTransportChannel(POCT1ConfigDO.TextEncoding);
                }

                // Create/Initialize the message translator and message queue
                _messageTranslator = new POCT1MessageTranslator(POCT1ConfigDO);
                _messageTranslator.WorkerThreadExceptionEvent += _MessageTranslatorWorkerThreadExceptionEvent;

                // -1 marks that no queued message is in progress yet.
                _messageQueue = new List<POCT1Message>(_MAX_MESSAGE_QUEUE_SIZE);
                _currentPendingMessageIndex = -1;

                // Create/Initialize the response timeout timer and stop it
                _responseTimeoutTimer = new Timer(_ResponseTimeoutTimerCallback);
                _StopResponseTimeoutTimer();

                TcpIPTransportChannelConfigDO transportChannelConfigDO = new TcpIPTransportChannelConfigDO
                {
                    HostName = POCT1ConfigDO.RemoteHostName,
                    Port = POCT1ConfigDO.RemotePort,
                    IPAddress = POCT1ConfigDO.RemoteHostName,
                    LocalListeningDataPort = POCT1ConfigDO.LocalListeningDataPort.ToString(),
                    RemoteConnectRetryTime = POCT1ConfigDO.RemoteConnectRetryTime,
                    MaxRemoteConnectRetry = POCT1ConfigDO.MaxConnectRetry
                };

                _transportChannel.Initialize(transportChannelConfigDO);
                _transportChannel.WorkerThreadExceptionEvent += _TransportChannelWorkerThreadExceptionEvent;

                // Disposes any handles left from an earlier Initialize before creating new ones,
                // so calling Initialize again does not leak them.
                _SetupConnectorStateHandles();
                _connectingStarted = false;
                _terminateSequenceStarted = false;
                ret = true;
            }


            return ret;
        }

        /// <summary>
        /// Releases the recorder, translator and queue, disposes the timer, disconnects and
        /// uninitializes the channel, and disposes the wait handles last. If Disconnect throws, the
        /// channel and handles are not released.
        /// </summary>
        public virtual void Uninitialize()
        {
            // Uninitialize the playback object
            if (_recordPlayback != null)
            {
                _recordPlayback.UnInitialize();
            }

            if (_messageTranslator != null)
            {
                _messageTranslator.WorkerThreadExceptionEvent -= _MessageTranslatorWorkerThreadExceptionEvent;
                _messageTranslator = null;
            }
            if (_messageQueue != null)
            {
                _messageQueue.Clear();
                _messageQueue = null;
            }

            // Dispose the response timeout timer
            if (_responseTimeoutTimer != null)
            {
                // Disposing the timer before the handles are cleaned up means no further timeout
                // callback is scheduled; the callback also checks for null handles.
                _responseTimeoutTimer.Dispose();
                _responseTimeoutTimer = null;
            }

            Disconnect();

            if (_transportChannel != null)
            {
                _transportChannel.WorkerThreadExceptionEvent -= _TransportChannelWorkerThreadExceptionEvent;
                _transportChannel.Uninitialize();
                _transportChannel = null;
            }

            _CleanupStateWaitHandles();
        }

        /// <summary>
        /// Connects only when a channel exists and is not already connected; in either other case
        /// it returns false without trying. Returns true only if the channel reports Connected
        /// right after its Connect call.
        /// </summary>
        public virtual bool Connect()
        {
            bool ret = false;
            try
            {
                // Connect registered TCP transport channels
                if (_transportChannel != null && _transportChannel.ConnectionStatus != ConnectionStatus.Connected)
                {
                    ret = _ConnectTransportChannel();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and a framework exception with code
                // EX_17068 is thrown in its place.
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
                throw new BulldogException("EX_17068", BulldogException.SeverityLevel.ERROR, true);
            }
            return ret;
        }

        /// <summary>
        /// A null channel is a no-op; any channel failure is logged in full and rethrown as a
        /// framework exception with code EX_17069.
        /// </summary>
        public virtual void Disconnect()
        {
            try
            {
                // Disconnect registered TCP transport channels
                if (_transportChannel != null)
                {
                    _transportChannel.Disconnect();
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
                throw new BulldogException("EX_17069", BulldogException.SeverityLevel.ERROR, true);

            }
        }

        /// <summary>
        /// Returns true only when the message was translated and queued. Null or
        /// non-BaseISMessageDO input, a full queue, a missing connection, a null translation or a
        /// duplicate result all return false, each logged except the first. An exception is logged,
        /// reported through WorkerThreadExceptionEvent with code EX_17070 and also yields false.
        /// </summary>
        public virtual bool SendMessage(object messageDO)
        {
            bool ret = false;   

            try
            {
                if (_messageQueue != null && messageDO != null && messageDO is BaseISMessageDO)
                {
                    if (_messageQueue.Count < _MAX_MESSAGE_QUEUE_SIZE)
                    {
                        if (ConnectionStatus == ConnectionStatus.Connected)
                        {
                            POCT1Message message = _messageTranslator.ConvertISMessageToPOCT1Message((BaseISMessageDO)messageDO);

                            // filter duplicate result messages for both POC and DM application (User could press the send result button more than one time)
                            if (_messageQueue.Count > 0 && message != null)
                            {
                                var obsr01Message = message as OBSR01Message;
                                var obsr02Message = message as OBSR02Message;
                                if (obsr01Message != null || obsr02Message != null)
                                {
                                    foreach (var q in _messageQueue)
                                    {
                                        if (q is OBSR01Message)
                                        {
                                            // An OBSR01 counts as a duplicate when its first
                                            // service has the same observation time and patient id
                                            // as a queued OBSR01, e.g. same time but another
                                            // patient is still queued. This reads Services[0], so
                                            // an empty service list throws and ends in the catch
                                            // below.
                                            if (obsr01Message != null &&
                                                obsr01Message.Services[0].ObservationTime.V ==
                                                ((OBSR01Message) q).Services[0].ObservationTime.V &&
                                                obsr01Message.Services[0].Patient.PatientId.V ==
                                                ((OBSR01Message) q).Services[0].Patient.PatientId.V)
                                            {
                                                message = null;
                                                break;
                                            }
                                        }
                                        else if (q is OBSR02Message)
                                        {
                                            // An OBSR02 is matched on the first service's
                                            // observation time alone, with no patient comparison.
                                            if (obsr02Message != null &&
                                                obsr02Message.Services[0].ObservationTime.V ==
                                                ((OBSR02Message) q).Services[0].ObservationTime.V)
                                            {
                                                message = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (message != null)
                            {
                                string strMsg = "+++POCT1 message: " + message.GetType().Name + " added to the send queue. MessageQueue count=" + (_messageQueue.Count + 1).ToString();
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, strMsg);
                                _messageQueue.Add(message);
                                // Wakes the connector thread waiting on the send handle; the event
                                // stays set until that side resets it.
                                _sendMessageEvent.Set();
                                ret = true;
                            }
                        }
                        else
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, ("POCT1 message is not add to the send queue, Connection Status=" + this.ConnectionStatus.ToString()));
                        }
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, ("POCT1 Connector Send Queue full, message is not add to the queue. Queue Size=" + _MAX_MESSAGE_QUEUE_SIZE.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
                // Send 
                if (_workerThreadExceptionEvent != null)
                {
                    ConnectivityErrorInfo info = new ConnectivityErrorInfo()
                    {
                        ErrorCode = "EX_17070",
                        Message = "Invalid ISMessageDO is passed to the POCT1 Connector ",
                        Message1 = (messageDO == null) ? string.Empty : messageDO.GetType().Name,
                        ActionMessage = "Send",
                        InnerException = ex
                    };

                    _workerThreadExceptionEvent(info);
                }
            }
            return ret;
        }

        /// <summary>
        /// The base connector supports neither Pause nor Resume; both always throw
        /// NotSupportedException.
        /// </summary>
        public virtual void Pause()
        {
            throw new NotSupportedException();
        }

        public virtual void Resume()
        {
            throw new NotSupportedException();
        }

        #endregion


        #region Protected methods
        /// <summary>
        /// Creates a trace log through the object factory, initializes it with the connector log
        /// config name and the given verbosity, and installs it as the shared TraceLog before
        /// writing the first entry.
        /// </summary>
        protected void _InitializeTraceLog(VerbosityLevel level = VerbosityLevel.Info)
        {
            string executable = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(executable);
            string path = Uri.UnescapeDataString(uri.Path);

            ITraceLog log = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
            log.Initialize("Common.POCT1Connectors.Log.Config", level, false);
            TraceLog.SetLog(log);
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "POCT1 Connector Trace ON");
        }
        protected bool _ConnectTransportChannel()
        {
            // Set before connecting, so it stays true even if the channel's Connect throws.
            _connectingStarted = true;
           
            _transportChannel.Connect();
            
            return (_transportChannel.ConnectionStatus == ConnectionStatus.Connected);
        }
        /// <summary>
        /// Arms the timer as one-shot: with SendResponseTimeout of 5000 it fires once after 5000 ms
        /// and does not repeat. Calling it again restarts the countdown.
        /// </summary>
        protected void _StartResponseTimeoutTimer()
        {
            if (_responseTimeoutTimer != null)
            {
                _responseTimeoutTimer.Change(POCT1ConfigDO.SendResponseTimeout, Timeout.Infinite);
            }
        }
        protected void _StopResponseTimeoutTimer()
        {
            if (_responseTimeoutTimer != null)
            {
                _responseTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }
        /// <summary>
        /// The message is stored before the event is Set so that a thread woken by the exit-state
        /// handle finds the message already in the field.
        /// </summary>
        protected void _CurrentStateExitState(POCT1Message obj)
        {
            _exitStateMessage = obj;
            _exitStateEvent.Set();
        }
        /// <summary>
        /// Same ordering as the exit helper: the field is written first, then the received-message
        /// handle is signalled.
        /// </summary>
        protected void _CurrentStateMessageReceived(POCT1Message obj)
        {
            _receivedMessage = obj;
            _receivedMessageEvent.Set();
        }
        /// <summary>
        /// Runs on a thread-pool thread. Stops the timer so it cannot fire again, then signals the
        /// timeout handle only while the handles still exist, since cleanup sets them to null.
        /// </summary>
        protected void _ResponseTimeoutTimerCallback(object obj)
        {
            _StopResponseTimeoutTimer();
            
            if (_timeoutEvent!=null && _connectorWaitHandles!=null)
            {
                _timeoutEvent.Set();
            }
        }
        /// <summary>
        /// Only records the requested state in _newStateObject and logs the change;
        /// CurrentStateObject is not touched here. Passing the same object again does nothing.
        /// </summary>
        protected void _SetCurrentState(IConnectorState newStateObject)
        {
            if (_newStateObject != newStateObject)
            {
                _newStateObject = newStateObject;
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, string.Format("===== Base Connecter:SetCurrentState = {0}", _newStateObject.Name));
            }
        }
        /// <summary>
        /// Returns the index of the first queued ACKR01Message, or -1 when none is queued or the
        /// queue is empty.
        /// </summary>
        protected int _FindACKR01MessageIndex()
        {
            int ret = -1;

            if (_messageQueue.Count > 0)
            {
                for (int i = 0; i < _messageQueue.Count; i++)
                {
                    if (_messageQueue[i] is ACKR01Message)
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Logs elapsed time since _sendStartTime, which is set outside these methods; with the "c"
        /// format a 2.5 second transfer prints as 00:00:02.5000000.
        /// </summary>
        protected void _LogTestRecordTransferDuration()
        {
            DateTime endTime = DateTime.Now;
            TimeSpan duration = endTime - _sendStartTime;

            TraceLog.LogInfo(ObjectName.POCT1_TRACE, string.Format("####Send Test Result#### Start Time={0}, End Time={1}, Duration={2:c}", _sendStartTime.ToString("o"), endTime.ToString("o"), duration));
        }

        /// <summary>
        /// Translation happens only when a handler is attached, so the received message is not
        /// converted when nobody listens.
        /// </summary>
        protected void _NotifyMessageReceived()
        {
            if (_receivedMessageHandler != null)
            {
                BaseISMessageDO messageDO = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                _receivedMessageHandler(messageDO);
            }
        }
        protected void _NotifyMessageAcknowledged(AckDMLDO messageDO)
        {
            if (_messageAcknowledgedEvent != null)
            {                
                _messageAcknowledgedEvent(messageDO);
            }
        }

        protected void _RequestUpdateListData()
        {
            if (_requestUpdateListDataEvent != null)
            {
                _requestUpdateListDataEvent();
            }
        }
        protected void _FireConnectionStatusChangedEvent(ConnectionEventArgs args)
        {
            if (_statusChangedEvent != null)
            {
                _statusChangedEvent(args.ConnectionStatus);
            }
        }
        protected void _FireContinuousModeStatusChanged(bool status)
        {
            if (_continuousModeStatusChangedEvent != null)
            {
                _continuousModeStatusChangedEvent(status);
            }
        }
        protected void _FireRequestUpdateListData()
        {
            if (_requestUpdateListDataEvent != null)
            {
                _requestUpdateListDataEvent();
            }
        }

        /// <summary>
        /// Builds the error info for the given kind and raises WorkerThreadExceptionEvent; nothing
        /// is raised when no handler is attached or no info was built.
        /// </summary>
        protected void _FireWorkerThreadExceptionEvent(ConnectorExceptions error=ConnectorExceptions.StateMachineError, Exception ex=null)
        {
            ConnectivityErrorInfo info = _CreateConnectivityErrorInfo(error, ex);

            if (_workerThreadExceptionEvent != null && info != null)
            {
                _workerThreadExceptionEvent(info);
            }
        }

        /// <summary>
        /// Returns null for any value outside the three cases. The state machine and DM cases read
        /// CurrentStateObject.Name, so CurrentStateObject must be set before either is requested;
        /// both use code EX_17075, while connection loss uses EX_17076 and carries no state name.
        /// </summary>
        protected ConnectivityErrorInfo _CreateConnectivityErrorInfo(ConnectorExceptions error = ConnectorExceptions.StateMachineError, Exception ex = null)
        {
            ConnectivityErrorInfo ret = null;

            switch (error)
            {
                case ConnectorExceptions.StateMachineError:
                    TraceLog.LogError(ObjectName.POCT1_TRACE, string.Format("Device Connector State thread exception: current state = {0}", CurrentStateObject.Name));
                    ret = new ConnectivityErrorInfo()
                    {
                        ErrorCode = "EX_17075",
                        Message = "POCT1 Protocol connector state process thread encountered internal error",
                        Message1 = CurrentStateObject.Name,
                        ActionMessage = "StateProcessThread",
                        InnerException = ex
                    };
                    break;
                case ConnectorExceptions.ConnectionLostError:                    
                    ret = new ConnectivityErrorInfo()
                    {
                        ErrorCode = "EX_17076",
                        Message = "POCT1 Protocol connector lost connection with Data Manager. Trying to reconnect",                        
                        ActionMessage = "TCPConnection",
                        InnerException = ex
                    };
                    break;
                case ConnectorExceptions.DMInternalError:
                    TraceLog.LogError(ObjectName.POCT1_TRACE, string.Format("DM Connector State thread exception: current state = {0}", CurrentStateObject.Name));
                    ret = new ConnectivityErrorInfo()
                    {
                        ErrorCode = "EX_17075",
                        Message = "DM POCT1 Protocol connector state process thread is terminated by internal error",
                        Message1 = CurrentStateObject.Name,
                        ActionMessage = "StateProcessThread",
                        InnerException = ex
                    };
                    break;
            }

            return ret;
        }

        protected virtual void _ConnectionLost()
        {
            _transportChannel.Disconnect();
        }

        /// <summary>
        /// Runs only while connected and only once per Initialize. Clears pending messages so the
        /// termination message is the only one queued, then blocks up to SendResponseTimeout times
        /// MaximumRetry ms, e.g. 5000 times 3 is 15000 ms, for the completion event.
        /// </summary>
        protected void _PerformTerminateSequence()
        {
            if (ConnectionStatus == ConnectionStatus.Connected && !_terminateSequenceStarted)
            {
                _terminateSequenceStarted = true;
                _terminationCompletedEvent.Reset();

                if (_messageQueue != null && _messageQueue.Count>0)
                {
                    _messageQueue.Clear();
                }
                _SendTerminationMessage(TerminateReason.Normal, "Application terminates");
                // The result of the wait is ignored, so the caller continues the same way whether
                // termination completed or timed out.
                _terminationCompletedEvent.WaitOne(POCT1ConfigDO.SendResponseTimeout * POCT1ConfigDO.MaximumRetry);
            }
        }

        /// <summary>
        /// Goes through SendMessage, so the escape is queued only under the same rules: connected,
        /// queue not full and a non-null translation.
        /// </summary>
        protected void _SendEscapeMessage(TopicEscapeDetailCode code, string messageID, string description=null)
        {
            TraceLog.LogWarning("Alert", "Send Escape message, Reason: " + description);

            TopicEscapeDMLDO topicEscapeDO = new TopicEscapeDMLDO()
            {
                TopicMessageId = messageID,
                DetailCode = code,
                Description = description
            };
            SendMessage(topicEscapeDO);
        }
        /// <summary>
        /// Also routed through SendMessage and subject to the same connection and queue checks.
        /// </summary>
        protected void _SendTerminationMessage(TerminateReason reason, string description = null)
        {
            TerminateDMLDO terminateDO = new TerminateDMLDO()
            {
                TerminateReason = reason,
                Description = description
            };
            SendMessage(terminateDO);
        }

        /// <summary>
        /// Builds an end-of-topic message with a fresh GUID control id and local-clock creation and
        /// update times; the end-of-topic control id is filled only when responseID is non-empty.
        /// </summary>
        protected EOTR01Message _CreateEOTR01Message(string  topicCode, string responseID)
        {
            EOTR01Message eotMessage = new EOTR01Message();
            eotMessage.Header.ControlId.V = Guid.NewGuid().ToString();
            eotMessage.Header.CreationTime.V = DateTime.Now;
            eotMessage.EndOfTopic.TopicCode.V = topicCode;
            if (!string.IsNullOrEmpty(responseID))
            {
                eotMessage.EndOfTopic.EndOfTopicControlId.V = responseID;
            }

            eotMessage.EndOfTopic.UpdateTime.V = DateTime.Now;
            return eotMessage;
        }
        /// <summary>
        /// Builds an acknowledgement with a new GUID control id, type code "AA" and the given id as
        /// the acknowledged control id.
        /// </summary>
        protected ACKR01Message _CreateTerminateResponse(string reponseID)
        {
            ACKR01Message ackResponse = new ACKR01Message();
            ackResponse.Header.ControlId.V = Guid.NewGuid().ToString();
            ackResponse.Header.VersionId.V = "POCT1";
            ackResponse.Header.CreationTime.V = DateTime.Now;

            ackResponse.AckItem.TypeCode.V = "AA";
            ackResponse.AckItem.AckControlId.V = reponseID;

            return ackResponse;
        }
        #endregion


        #region Private methods

        /// <summary>
        /// Creates all events unsignalled and places the five state events in the order of
        /// ConnectorWaitEvents, which the index mapping depends on.
        /// </summary>
        private void _SetupConnectorStateHandles()
        {
            _CleanupStateWaitHandles();

            _terminationCompletedEvent = new ManualResetEvent(false);
            _receivedMessageEvent = new ManualResetEvent(false);
            _exitStateEvent = new ManualResetEvent(false);
            _sendMessageEvent = new ManualResetEvent(false);
            _timeoutEvent = new ManualResetEvent(false);
            _communicationErrorEvent = new ManualResetEvent(false);

            _connectorWaitHandles = new WaitHandle[]  {
                _receivedMessageEvent,
                _exitStateEvent,
                _sendMessageEvent,
                _timeoutEvent,
                _communicationErrorEvent};        
        }
        /// <summary>
        /// Disposes each event that exists and nulls it, so calling this twice or before setup is
        /// harmless. Clearing _connectorWaitHandles also keeps the timeout callback from signalling
        /// a disposed event.
        /// </summary>
        private void _CleanupStateWaitHandles()
        {
            if (_terminationCompletedEvent != null)
            {
                _terminationCompletedEvent.Dispose();
                _terminationCompletedEvent = null;
            }
            if (_receivedMessageEvent != null)
            {
                _receivedMessageEvent.Dispose();
                _receivedMessageEvent = null;
            }
            if (_exitStateEvent != null)
            {
                _exitStateEvent.Dispose();
                _exitStateEvent = null;
            }
            if (_sendMessageEvent != null)
            {
                _sendMessageEvent.Dispose();
                _sendMessageEvent = null;
            }

            if (_timeoutEvent != null)
            {
                _timeoutEvent.Dispose();
                _timeoutEvent = null;
            }


            if (_communicationErrorEvent != null)
            {
                _communicationErrorEvent.Dispose();
                _communicationErrorEvent = null;
            }

            _connectorWaitHandles = null;
        }

        private void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            _FireConnectionStatusChangedEvent(args);
        }

        /// <summary>
        /// Passes channel errors unchanged to WorkerThreadExceptionEvent subscribers.
        /// </summary>
        private void _TransportChannelWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (_workerThreadExceptionEvent != null)
            {
                _workerThreadExceptionEvent(obj);
            }
        }

        /// <summary>
        /// Passes translator errors unchanged to WorkerThreadExceptionEvent subscribers.
        /// </summary>
        private void _MessageTranslatorWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (_workerThreadExceptionEvent != null)
            {
                _workerThreadExceptionEvent(obj);
            }
        }

        #endregion


        #region Playback and recording methods

        /// <summary>
        /// Records the raw text stream of a received message through the recorder.
        /// </summary>
        protected void _OnMessageReceived(POCT1Message message)
        {
            _RecordData(message.DataStream);
        }

        /// <summary>
        /// Overwrites the supplied record-playback settings with fixed values, mode Disable among
        /// them, before creating the recorder. When the factory returns null no recorder is used
        /// and _RecordData does nothing.
        /// </summary>
        private void _RecordPlaybackInitialize(ConnectorConfigDO configDO)
        {
            RecordPlaybackConfig config = configDO.RecordPlayback;

            config.EndlessLoop = false;
            config.EndlessLoopPlaybackInterval = 10000;
            config.InterfaceName = "POCT1TorrelixDevice";
            config.Mode = RecordPlaybackMode.Disable;
            config.EndlessLoopBatchCount = 1;
            config.Selection = "Record";

            _recordPlayback = RecordPlaybackFactory.CreateRecordPlaybackText(config);
            if (_recordPlayback != null)
            {
                _recordPlayback.Initialize(config);
                _recordPlayback.RecordPlaybackEvent += _RecordPlaybackDataArrives;

                _recordPlayback.Start();
            }
            
        }

        private void _RecordPlaybackDataArrives(RecordPlaybackInfo playbackData)
        {
            if (playbackData != null && playbackData.Messages != null)
            {
                foreach (string line in playbackData.Messages)
                {
                }
            }
        }

        /// <summary>
        /// No-op when no recorder was created.
        /// </summary>
        protected void _RecordData(string receivedMessage)
        {
            if (_recordPlayback != null)
            {
                _recordPlayback.Record(receivedMessage);
            }
        }

        #endregion

    }
}
