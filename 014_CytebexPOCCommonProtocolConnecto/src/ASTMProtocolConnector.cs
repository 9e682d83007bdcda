using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.TransportChannels.ASTMTransportChannel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// This class represents a connector based on 
    /// ASTM implementation.
    /// </summary>
    public class ASTMProtocolConnector : IProtocolConnector, IDisposable
    {
        #region Fields

        private const int _MAX_MESSAGE_QUEUE_SIZE = 65535;

        /// <summary>
        /// Default time to wait for query response.
        /// </summary>
        private const int _QUERY_RESPONSE_TIMEOUT = 30000;

        /// <summary>
        /// Default time to wait for thread events.
        /// </summary>
        private const int _CONNECTOR_STATE_WAIT_INTERVAL = 5000;

        /// <summary>
        /// Max retries to send the message to LIS
        /// </summary>
        private const int _MAX_SEND_RETRIES = 3;


        /// <summary>
        /// Instance of Message builder object
        /// </summary>
        private IASTMMessageBuilder _messageBuilder;

        /// <summary>
        /// Instance of Message parser object
        /// </summary>
        private IASTMMessageParser _messageParser;

        /// <summary>
        /// Instance of Rules processor
        /// </summary>
        private IASTMRulesProcessor _rulesProcessor;

        /// <summary>
        /// Connector thread
        /// </summary>
        private Thread _connectorThread;

        /// <summary>
        /// Tracks the current Connector state
        /// </summary>
        private ConnectorStates _currentConnectorState;

        /// <summary>
        /// Tracks the current sub-state
        /// </summary>
        private TransmitSubstates _currentTransmitSubstate;

        /// <summary>
        /// Tracks the new Connector State to be transitioned
        /// </summary>
        private ConnectorStates _newConnectorState;

        /// <summary>
        /// Transport Channel
        /// </summary>
        private IASTMTransportChannel _transportChannel;

        /// <summary>
        /// Message sent event
        /// </summary>
        private ManualResetEvent _messageSentEvent;

        /// <summary>
        /// Signals that there is data available to be transmitted
        /// </summary>
        private ManualResetEvent _transmitDataEvent;

        /// <summary>
        /// Signals that received data is processed
        /// </summary>
        private ManualResetEvent _receivedDataProcessedEvent;

        /// <summary>
        /// Signals that connector thread is shutdown
        /// </summary>
        private ManualResetEvent _shutdownEvent;

        /// <summary>
        /// Number of Send retries
        /// </summary>
        private int _sendRetryCount;

        /// <summary>
        /// Current Connectivity status for the connector
        /// </summary>
        private ConnectionStatus _currentConnectionStatus;

        /// <summary>
        /// Last Send response code sent to the connector
        /// from transport channel
        /// </summary>
        private SendCode _lastSendCode;

        /// <summary>
        /// Flag to control transport channel disconnect for ASTM
        /// </summary>
        private bool _disconnectTransportChannel;

        /// <summary>
        /// Flag to control retry to connect thread.
        /// </summary>
        private bool _isConnecting;

        /// <summary>
        /// Automatic syncronization object
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Flag to control thread loop running for the connector
        /// during uninitialize
        /// </summary>
        private bool _uninitializing;

        #endregion Fields

        #region Enums

        /// <summary>
        /// Internal Connector states
        /// </summary>
        internal enum ConnectorStates
        {
            /// <summary>
            /// ASTM Protocol Initialization state
            /// </summary>
            /// <remarks>
            /// Initialize the Protocol specific components here
            /// </remarks> 
            InitializationState = 0,

            /// <summary>
            /// ASTM Protocol Idle state
            /// </summary>
            /// <remarks>
            /// Looks for data to send and moves to 
            /// TransmitState. Else it checks if 
            /// Receive has data to process. If yes, 
            /// move to ReceiveState; else wait for some 
            /// event to occur.
            /// </remarks> 
            IdleState = 1,

            /// <summary>
            /// ASTM Protocol Transmit state
            /// </summary>
            /// <remarks>
            /// Looks for data to send. If found, communicates with 
            /// Transport Channel to send data and transitions to IdleState
            /// </remarks> 
            TransmitState = 2,

            /// <summary>
            /// ASTM Protocol Receive state
            /// </summary>
            /// <remarks>
            /// Checks if the message just received from Transport Channel 
            /// is success/failure. Depending on the message, it takes certain
            /// action along with transitioning to the IdleState
            /// </remarks> 
            ReceiveState = 3,

            /// <summary>
            /// ASTM Protocol Error state
            /// </summary>
            /// <remarks>
            /// Handles Exceptions and notifies it to the Host
            /// </remarks> 
            ErrorState = 4,

            /// <summary>
            /// ASTM Protocol ShutDown state
            /// </summary>
            /// <remarks>
            /// Uninitializes the protocol specific resources.
            /// </remarks> 
            ShutDownState = 5
        }

        /// <summary>
        /// Requested Transmit Substates
        /// </summary>
        internal enum TransmitSubstates
        {
            /// <summary>
            /// Transmit can de-queue the message from Host
            /// and convert it to appopriate format and build the message
            /// </summary>
            DequeueAndConvertSubstate = 0,

            /// <summary>
            /// Once the message is sent, substate will be requested to handle Transmit results
            /// </summary>
            HandleTransmitResultsSubstate = 1,

            /// <summary>
            /// When the send does not succeed, following application of rules, substate is set
            /// to HandleRulesSubstate to handle resending of the message
            /// </summary>
            HandleRulesSubstate = 2,
        };

        #endregion Enums

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// Each protocol connector has it's own MessageBuilder, MessageParser
        /// and RulesProcessor which are initialized in the constructor. It also
        /// initializes the various members to default values and creates a timer
        /// to track the Query response.
        /// </remarks>
        public ASTMProtocolConnector()
        {
            _rulesProcessor = new ASTMRulesProcessor();

            _messageBuilder = new ASTMMessageBuilder();
            _messageParser = new ASTMMessageParser();

            // Initialize members
            MessageQueue = new List<object>(_MAX_MESSAGE_QUEUE_SIZE);
            ReceivedMessage = new List<string>();

            // Initialize the Query Response time out Timer
            QueryResponseTimeoutTimer = 
                new Timer(_QueryTimeoutTimerCallback);

            // Stop the timer - until it is started when a Query is initiated
            QueryResponseTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // No query response available yet.
            IsQueryResponsePending = false;

            // Instantiate thread events
            _messageSentEvent = new ManualResetEvent(false);
            _transmitDataEvent = new ManualResetEvent(false);
            _receivedDataProcessedEvent = new ManualResetEvent(false);
            _shutdownEvent = new ManualResetEvent(false);
        }


        #region Events

        /// <summary>
        /// Event to notify the host that the message sent by the connector to host is successful.
        /// </summary>
        public event Action<string> MessageSentEvent;

        /// <summary>
        /// Receives any message from the host
        /// </summary>
        public event Action<object> ReceivedMessageEvent;

        /// <summary>
        /// Event raised when connection status is changed
        /// </summary>
        public event Action<ConnectionStatus> StatusChangedEvent;

        /// <summary>
        ///  Event raised when error happens on worker thread
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        #endregion Events

        #region Properties

        /// <summary>
        /// ConfigDO property that the protocol connector accepts 
        /// from the host
        /// </summary>
        public ConnectorConfigDO ConfigDO { get; set; }

        /// <summary>
        /// Configuration - XML configuration provided by host
        /// </summary>
        public string Configuration { get; set; }

        public ConnectionStatus ConnectionStatus
        {
            get
            {
                if(_transportChannel != null)
                {
                    return _transportChannel.ConnectionStatus;
                }

                // Error is reported until Initialize has created the transport channel, and again
                // after Uninitialize.
                return ConnectionStatus.Error;
            }

            set { throw new NotImplementedException("Set Connection Status not available"); }
        }

        /// <summary>
        /// Instance of Transport Channel
        /// </summary>
        public ITransportChannel TransportChannel
        {
            get { return _transportChannel; }
        }

        /// <summary>
        /// Keeps track of the current Connector state
        /// </summary>
        private ConnectorStates CurrentConnectorState
        {
            get { return _currentConnectorState; }

            set
            {
                // The transition is decided by the current state, not the requested one.
                // ErrorState can only move to ShutDownState. Idle accepts anything except
                // InitializationState. Initialization, Transmit and Receive can only move to Idle,
                // Error or ShutDown. ShutDownState keeps its state, so the next line writes back
                // whatever _newConnectorState already holds.
                switch (_currentConnectorState)
                {
                    case ASTMProtocolConnector.ConnectorStates.ErrorState:
                        if (value == ASTMProtocolConnector.ConnectorStates.ShutDownState)
                        {
                            _newConnectorState = value;
                        }
                        else
                        {
                            _newConnectorState = ASTMProtocolConnector.ConnectorStates.ErrorState;
                        }

                        break;
                    case ASTMProtocolConnector.ConnectorStates.IdleState:
                        if (value == ASTMProtocolConnector.ConnectorStates.InitializationState)
                        {
                            // A request for InitializationState while Idle keeps the connector in
                            // IdleState, so configuration is never repeated.
                            _newConnectorState = ASTMProtocolConnector.ConnectorStates.IdleState;
                        }
                        else
                        {
                            _newConnectorState = value;
                        }

                        break;
                    case ConnectorStates.InitializationState:
                    case ConnectorStates.TransmitState:
                    case ConnectorStates.ReceiveState:
                    {
                        if ((value == ConnectorStates.IdleState) 
                        || (value == ConnectorStates.ErrorState)
                        || (value == ConnectorStates.ShutDownState))
                        {
                            _newConnectorState = value;
                        }
                        else
                        {
                            // Any other request is ignored, and the connector stays in its current
                            // state.
                            _newConnectorState = _currentConnectorState;
                        }
                        break;
                    }

                    case ASTMProtocolConnector.ConnectorStates.ShutDownState:
                        // do nothing
                        break;
                    default:
                        TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Invalid Connector State Requested!");
                        _newConnectorState = ASTMProtocolConnector.ConnectorStates.ErrorState;
                        break;
                }

                _currentConnectorState = _newConnectorState;

                // Setting ShutDownState releases _ErrorStateProcessor, which blocks on
                // _shutdownEvent until this happens.
                if (_currentConnectorState == ASTMProtocolConnector.ConnectorStates.ShutDownState)
                {
                    _shutdownEvent.Set();
                }
            }
        }

        /// <summary>
        /// Instance of ASTM message containing data to be sent to the Host
        /// </summary>
        private ASTMMessage CurrentMessage { get; set; }

        /// <summary>
        /// Keeps track of the current Transmit sub-state
        /// </summary>
        private ASTMProtocolConnector.TransmitSubstates CurrentTransmitSubstate
        {
            get { return _currentTransmitSubstate; }

            set
            {
                try
                {
                    ASTMProtocolConnector.TransmitSubstates newTransmitSubState = ASTMProtocolConnector.TransmitSubstates.DequeueAndConvertSubstate;
                    // A substate only advances to HandleTransmitResultsSubstate from
                    // DequeueAndConvert or HandleRules. Any other request from those two is
                    // ignored. From HandleTransmitResults, any substate may follow.
                    switch (_currentTransmitSubstate)
                    {
                        case TransmitSubstates.DequeueAndConvertSubstate:
                        case TransmitSubstates.HandleRulesSubstate:
                            if (value != ASTMProtocolConnector.TransmitSubstates.HandleTransmitResultsSubstate)
                            {
                                newTransmitSubState = _currentTransmitSubstate;
                            }
                            else
                            {
                                newTransmitSubState = value;
                            }

                            break;
                        case TransmitSubstates.HandleTransmitResultsSubstate:
                            newTransmitSubState = value;
                            break;
                    }

                    _currentTransmitSubstate = newTransmitSubState;
                }
                catch (Exception exception)
                {
                    TraceLog.LogException(ObjectName.ASTM_TRACE, exception);
                }
            }
        }

        /// <summary>
        /// Tracks if there is a query response pending
        /// for the last outgoing message
        /// </summary>
        private bool IsQueryResponsePending { get; set; }

        /// <summary>
        /// Index of the record in the outgoing message to be sent
        /// now
        /// </summary>
        private int LastRecordSentIndex { get; set; }

        /// <summary>
        /// Queue of messages to be sent to the host
        /// </summary>
        private List<object> MessageQueue { get; set; }

        /// <summary>
        ///  Query response timeout in milliseconds
        /// </summary>
        private int QueryResponseTimeout { get; set; }

        /// <summary>
        /// Timer to track the Query response time. This
        /// is started when Query request is sent and 
        /// stopped when a response is received
        /// </summary>
        private Timer QueryResponseTimeoutTimer { get; set; }

        /// <summary>
        /// List of string containing the message received from host
        /// till last record
        /// </summary>
        private List<string> ReceivedMessage { get; set; }

        #endregion Properties

        #region System.IDisposable Members

        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {
            // Stop the timer and release all time resources
            QueryResponseTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            QueryResponseTimeoutTimer.Dispose();
            QueryResponseTimeoutTimer = null;

            // Release Thread Synchronization objects
            if (_messageSentEvent != null)
            {
                _messageSentEvent.Dispose();
                _messageSentEvent = null;
            }

            if (_transmitDataEvent != null)
            {
                _transmitDataEvent.Dispose();
                _transmitDataEvent = null;
            }

            if (_receivedDataProcessedEvent != null)
            {
                _receivedDataProcessedEvent.Dispose();
                _receivedDataProcessedEvent = null;
            }

            if (_shutdownEvent != null)
            {
                _shutdownEvent.Dispose();
                _shutdownEvent = null;
            }
        }

        #endregion

        #region IProtocolConnector Members

        /// <summary>
        /// Should attempt to establish a connection if supported by the
        /// connector
        /// </summary>
        /// <returns>Always true.</returns>
        public bool Connect()
        {
            // Connect only acts when the channel exists and is not already connected. It always
            // returns true.
            if(_transportChannel != null && _transportChannel.ConnectionStatus != ConnectionStatus.Connected)
            {
                _isConnecting = true;
                _transportChannel.Connect();
                // The flag is cleared after Connect, so connectivity failures seen from here on
                // move the connector to ErrorState.
                _disconnectTransportChannel = false;
            }

            return true;
        }

        /// <summary>
        /// Should disconnect the connection to the instrument if it was connected.
        /// </summary>
        public void Disconnect()
        {
            if(_transportChannel != null && _transportChannel.ConnectionStatus == ConnectionStatus.Connected)
            {
                _disconnectTransportChannel = true;
                _transportChannel.Disconnect();
                _isConnecting = false;
            }
        }

        /// <summary>
        /// Perform all initialization
        /// </summary>
        /// <param name="configDO">
        /// Configuration DO provided during initialization
        /// </param>
        /// <returns>
        /// true if initialization succeeds
        /// </returns>
        public bool Initialize(ConnectorConfigDO configDO)
        {
            bool result = false;

            if (configDO is ASTMConnectorConfigDO)
            {
                ConfigDO = configDO;

                // The property Debug is only for quick turn on/off for trace.
                if (ConfigDO.Debug)
                {
                    _InitializeTraceLog();
                }

                ASTMConfigurationDO astmConfigDO = new ASTMConfigurationDO();
                ASTMConnectorConfigDO astmConfig = ConfigDO as ASTMConnectorConfigDO;

                astmConfigDO.Delimiters = astmConfig.Delimiters;
                astmConfigDO.SenderID = astmConfig.SenderID;
                astmConfigDO.ReceiverID = astmConfig.ReceiverID;
                astmConfigDO.Password = astmConfig.Password;
                astmConfigDO.ComParameters = astmConfig.ComParameters;

                // Any LinkType other than "Serial", compared without regard to case, selects
                // TCP/IP.
                astmConfigDO.LinkType = (string.Compare(astmConfig.LinkType, "Serial", true) == 0) ? PhysicalLinkType.SerialLink : PhysicalLinkType.TcpIpLink;
                // ComPort and BaudRate are parsed only for serial links. Port, the retry settings
                // and the timeouts are always parsed, and an invalid number throws FormatException
                // out of Initialize.
                astmConfigDO.ComPort = (astmConfigDO.LinkType == PhysicalLinkType.SerialLink) ? Int32.Parse(astmConfig.ComPort) : 0;
                astmConfigDO.BaudRate = (astmConfigDO.LinkType == PhysicalLinkType.SerialLink) ? Int32.Parse(astmConfig.BaudRate) : 0;

                astmConfigDO.HostName = astmConfig.HostName;
                astmConfigDO.Port = Int32.Parse(astmConfig.Port);

                astmConfigDO.ConnectRetries = Int32.Parse(astmConfig.ConnectRetries);
                astmConfigDO.ConnectRetryWaitTime = Int32.Parse(astmConfig.ConnectRetryWaitTime);

                astmConfigDO.SendResponseTimeout = Int32.Parse(astmConfig.SendResponseTimeout);
                astmConfigDO.ReceiveTimeout = Int32.Parse(astmConfig.ReceiveTimeout);
                astmConfigDO.QueryResponseTimeout = Int32.Parse(astmConfig.QueryResponseTimeout);

                _uninitializing = false;

                _transportChannel = new ASTMTransportChannel(astmConfigDO);
                _transportChannel.Initialize(new TransportChannelDO());

                _transportChannel.MessageReceivedEvent += _TransportChannelMessageReceivedEvent;
                _transportChannel.MessageSendEvent += _TransportChannelMessageSendEvent;
                _transportChannel.WorkerThreadExceptionEvent += _TransportChannelWorkerThreadExceptionEvent;

                (_transportChannel as ASTMTransportChannel).TransportChannelConnectivityStatus += _TransportChannelTransportChannelConnectivityStatus;

                _transportChannel.OnConnectionChanged += _TransportChannelOnConnectionChanged;

                CurrentMessage = new ASTMMessage();

                if (astmConfigDO.QueryResponseTimeout > 0)
                {
                    // The configured value is in seconds. For example, 45 becomes 45000 ms. Zero
                    // or a negative value falls back to 30000 ms.
                    QueryResponseTimeout = astmConfigDO.QueryResponseTimeout * 1000;
                }
                else
                {
                    QueryResponseTimeout = _QUERY_RESPONSE_TIMEOUT;
                }

                // Start the connector thread
                if (_connectorThread == null)
                {
                    _connectorThread = new Thread(_ConnectorThreadProc)
                    {
                        IsBackground = true,
                        Name = "ASTM Protocol Connector"
                    };

                    // Both backing fields are seeded before the property setter runs, so that the
                    // setter's Initialization case accepts the value and nothing is written to the
                    // log.
                    _currentConnectorState = ConnectorStates.InitializationState;
                    _newConnectorState = ConnectorStates.InitializationState;
                    CurrentConnectorState = ConnectorStates.InitializationState;
                    _connectorThread.Start();
                }

                _LogInfo("ASTM Connector Initialized");

                result = true;
            }

            return result;
        }
        


        /// <summary>
        /// Generic Sendmessage Method used by HAProtocolHandler to send
        /// messages
        /// </summary>
        /// <param name="message">
        /// Message to be sent on the transport
        /// </param>
        /// <returns>
        /// Returns true if message is queued for sending. Else returns false.
        /// </returns>
        public bool SendMessage(object message)
        {
            bool bRet = false;

            if (message != null)
            {
                lock (_lock)
                {
                    // The queue is capped at 65535 entries. When it is full, SendMessage returns
                    // false.
                    if (MessageQueue != null && MessageQueue.Count < _MAX_MESSAGE_QUEUE_SIZE)
                    {
                        // Messages are accepted only while the channel reports Connected.
                        // Otherwise false is returned and the message is not queued.
                        if(this.ConnectionStatus == ConnectionStatus.Connected)
                        {
                            _LogInfo("ASTM Connector SendMessage called, MessageQueue size=" + MessageQueue.Count + " Current State=" + CurrentConnectorState);
                            MessageQueue.Add(message);
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Performs communication  cleanup and other resource releases needed.
        /// </summary>
        public void Uninitialize()
        {
            _uninitializing = true;
            if (_connectorThread != null)
            {
                if (_connectorThread.IsAlive) 
                {
                    // This writes the field directly and skips the setter, so _shutdownEvent is
                    // not signalled. A thread blocked in _ErrorStateProcessor stays blocked until
                    // the Join times out after 2000 ms and the thread is aborted.
                    _currentConnectorState = ConnectorStates.ShutDownState;
                    _connectorThread.Join(2000);
                    _connectorThread.Abort();
                }
                _connectorThread = null;
            }

            if (_transportChannel != null)
            {
                if(_transportChannel.ConnectionStatus == ConnectionStatus.Connected)
                {
                    _transportChannel.Disconnect();
                }

                _transportChannel.MessageReceivedEvent -= _TransportChannelMessageReceivedEvent;
                _transportChannel.MessageSendEvent -= _TransportChannelMessageSendEvent;
                _transportChannel.WorkerThreadExceptionEvent  -= _TransportChannelWorkerThreadExceptionEvent;

                if (_transportChannel is ASTMTransportChannel)
                {
                    (_transportChannel as ASTMTransportChannel).TransportChannelConnectivityStatus -= _TransportChannelTransportChannelConnectivityStatus;
                }

                _transportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;

                _transportChannel.Uninitialize();
                _transportChannel = null;
            }
        }

        /// <summary>
        /// Should pause communication - such as when the driver is pushed
        /// to the background.
        /// </summary>
        public void Pause()
        {
            _LogInfo("Entering Pause");

            this.Disconnect();

            _LogInfo("Exiting Pause");
        }

        /// <summary>
        /// Should resume communication.
        /// </summary>
        public void Resume()
        {
            _LogInfo("Entering Resume");

            this.Connect();

            _LogInfo("Exiting Resume");
        }

        #endregion IProtocolConnector Members

        #region Private Methods

        /// <summary>
        /// Sets up the trace listeners for the Connector.
        /// </summary>
        /// <param name="level">Trace verbosity level</param>
        private void _InitializeTraceLog(VerbosityLevel level = VerbosityLevel.Informational)
        {
            string assemblyFile = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(assemblyFile);
            string path = Uri.UnescapeDataString(uri.Path);

            ITraceLog traceLog = CommonObjectFactory.CreateObject(TraceLog.Name) as ITraceLog;

            // Initialize tracing
            traceLog.Initialize("Common.ProtocolConnectors.ASTMProtocolConnector.Log.Config", level, false);

            // Set tracelog as singleton object inside the TraceLog Class
            TraceLog.SetLog(traceLog);

            _LogInfo("ASTM Connector Trace ON");
        }


        /// <summary>
        /// Handles action for Error state
        /// </summary>
        private void _ErrorStateProcessor()
        {
            if(WorkerThreadExceptionEvent != null)
            {
                ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo();
                errorInfo.ErrorCode = "EX_17067";
                errorInfo.Message = "ASTM Protocol connector encountered internal error";
                errorInfo.ActionMessage = "Error State";
                WorkerThreadExceptionEvent(errorInfo);
            }

            _LogInfo("ASTM Connector enters Error state.");

            if(StatusChangedEvent != null)
            {
                _currentConnectionStatus = ConnectionStatus.Error;
                StatusChangedEvent(_currentConnectionStatus);
            }

            // Now that the Host is notified, wait here till shutdown
            _shutdownEvent.WaitOne();
        }

        /// <summary>
        /// This is the connector thread procedure which just keeps 
        /// looping depending on the state the connector is transitioned into.
        /// Initialization of the protocol
        /// Transmit of message from Host to LIS
        /// Receipt of message from LIS for Host
        /// Protocol specific resource uninitialization
        /// </summary>
        private void _ConnectorThreadProc()
        {
            bool isRunning = true;
            try
            {
                while (isRunning)
                {
                    switch (CurrentConnectorState)
                    {
                        case ConnectorStates.InitializationState:
                            _InitializationStateProcessor();
                            break;
                        case ConnectorStates.IdleState:
                            _IdleStateProcessor();
                            break;
                        case ConnectorStates.TransmitState:
                            _TransmitStateProcessor();
                            break;
                        case ConnectorStates.ReceiveState:
                            _ReceiveStateProcessor();
                            break;
                        case ConnectorStates.ErrorState:
                            _ErrorStateProcessor();
                            break;
                        case ConnectorStates.ShutDownState:
                            // The event is reset so that a later thread does not find it already
                            // signalled.
                            _shutdownEvent.Reset();
                            isRunning = false;
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                _LogInfo("ASTM Connector thread is aborted.");
            }
        }

        /// <summary>
        /// Handles action for DequeueAndConvert state
        /// De-queues the message from Host, converts
        /// it to the appopriate format to build the ASTM
        /// message
        /// </summary>
        private void _HandleDequeueAndConvertMessage()
        {
            object message;
            List<string> records;
            try
            {
                // While a query response is pending, nothing new is dequeued. Sending resumes once
                // a response arrives or the query timer fires.
                if (!IsQueryResponsePending || CurrentMessage.MessageRecords != null)
                {
                    if (CurrentMessage.MessageRecords == null)
                    {
                        lock(_lock)
                        {
                            // The caller only enters this substate after Idle has seen a non-empty
                            // queue while holding the same lock. Index 0 relies on that.
                            message = MessageQueue[0];

                            records = _messageBuilder.BuildMessage(message);

                            if (records != null)
                            {
                                // build the message

                                CurrentMessage.MessageRecords = _messageBuilder.BuildMessage(message);
                                // Every queued message is expected to be a BaseISMessageDO,
                                // otherwise this line throws and the connector moves to
                                // ErrorState.
                                CurrentMessage.UniqueID = (message as BaseISMessageDO).UniqueID;

                                // Result is now pending - only if this is a query
                                //
                                if (message is QueryISMessageDO)
                                {
                                    IsQueryResponsePending = true;
                                }
                            }
                            else
                            {
                                CurrentMessage.MessageRecords = null;
                                CurrentMessage.UniqueID = string.Empty;

                                // convert message may return nothing if error occurs.
                                // log warning if needed
                                TestRecordDO testRecord = null;
                                if (message is TestRecordsISMessageDO)
                                {
                                    testRecord = (message as TestRecordsISMessageDO).TestResults[0];
                                }
                                else if (message is TestRecordISMessageDO)
                                {
                                    testRecord = (message as TestRecordISMessageDO).TestResult;
                                }
                                else if (message is QueryResponseISMessageDO)
                                {
                                    testRecord = (message as QueryResponseISMessageDO).QueryResponseList[0];
                                }

                                if (testRecord != null)
                                {
                                    string warningInfo = string.Format("LIS-ASTM cannot send results as PatientID info missing - TestRedord ID #={0}.", testRecord.ID);
                                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, warningInfo);
                                }
                            }

                            // The message is removed whether or not it could be built, so a
                            // message that fails to build is dropped and never retried.
                            MessageQueue.RemoveAt(0);
                        }
                    }

                    if (CurrentMessage.MessageRecords != null)
                    {
                        // Each message starts with a fresh retry budget.
                        _sendRetryCount = 0;
                        _TransmitCurrentMessage();
                    }
                    else
                    {
                        // Nothing could be built, so the connector returns to Idle to pick up the
                        // next queued message.
                        CurrentConnectorState = ConnectorStates.IdleState;
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, exception);
                CurrentConnectorState = ConnectorStates.ErrorState;
            }
        }

        /// <summary>
        /// Handles actions for rules 
        /// Resend retry counter will be tracked in this
        /// method itself; once retries are exhausted the
        /// message sent event is fired with a failure status
        /// </summary>
        private void _HandleRules()
        {
            try
            {
                if (CurrentMessage.MessageRecords != null)
                {
                    _sendRetryCount++;

                    // If another send should not be attempted - fire message sent event and
                    // cleanup
                    if (_sendRetryCount > _MAX_SEND_RETRIES)
                    {
                        _LogInfo("ASTM Connector exhausted send retries.");

                        // The substate must move to HandleTransmitResults before the sent event
                        // fires, so the next dequeue is reached through Idle.
                        CurrentTransmitSubstate = TransmitSubstates.HandleTransmitResultsSubstate;
                        _FireMessageSentEvent(false);

                        if (this.WorkerThreadExceptionEvent != null)
                        {
                            ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo();
                            errorInfo.ErrorCode = "EX_17065";
                            errorInfo.Message = "ASTM connector failed to send message to LIS server";
                            errorInfo.ActionMessage =  "Send";
                            this.WorkerThreadExceptionEvent(errorInfo);
                            _sendRetryCount = 0;
                        }
                    }
                    else
                    {
                        _LogInfo("ASTM Connector try to resend the message.");
                        // The rules processor rebuilds the record list from the index of the last
                        // record the transport channel reported as sent.
                        CurrentMessage.MessageRecords = _rulesProcessor.RebuildMessage(CurrentMessage.MessageRecords, LastRecordSentIndex);
                        _TransmitCurrentMessage();
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, exception);
                CurrentConnectorState = ConnectorStates.ErrorState;
            }
        }

        /// <summary>
        /// Handles action for Idle state
        /// </summary>
        private void _IdleStateProcessor()
        {
            // The reset clears any stale signal, so the wait below blocks for the full interval
            // unless work is queued here.
            _transmitDataEvent.Reset();

            bool lockAcquired = false;
            try
            {
                Monitor.Enter(_lock, ref lockAcquired);
                if (MessageQueue != null && MessageQueue.Count > 0 && CurrentMessage != null)
                {
                    CurrentConnectorState = ConnectorStates.TransmitState;
                    CurrentTransmitSubstate = TransmitSubstates.DequeueAndConvertSubstate;
                    _transmitDataEvent.Set();
                }
            }
            finally
            {
                if (lockAcquired) Monitor.Exit(_lock);
            }

            // When there is work, the event was just set and this wait returns at once. Otherwise
            // the thread sleeps up to 5000 ms before checking the queue again.
            if (_transmitDataEvent.WaitOne(_CONNECTOR_STATE_WAIT_INTERVAL))
            {
                _transmitDataEvent.Reset();
            }
        }

        /// <summary>
        /// Handles action for Initialization state
        /// </summary>
        private void _InitializationStateProcessor()
        {
            // The builder is configured on the connector thread, before the first transition to
            // Idle.
            _messageBuilder.Configure((ASTMConnectorConfigDO)ConfigDO);

            CurrentConnectorState = ConnectorStates.IdleState;
        }

        /// <summary>
        /// Event handler for query response timeout occurrence
        /// </summary>
        /// <param name="obj"></param>
        private void _QueryTimeoutTimerCallback(object obj)
        {
            _LogInfo("Query timeout occurred");

            // Stop the timer
            QueryResponseTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // Ignore any query response
            IsQueryResponsePending = false;
        }

        /// <summary>
        /// Handles the transmit of current message.
        /// </summary>
        private bool _TransmitCurrentMessage()
        {
            bool bRetVal = false;

            if (CurrentMessage != null)
            {
                bRetVal = true;

                // Send the Instrument message to LIS
                bool transmitChannelSendRetVal = _transportChannel.Send(CurrentMessage.MessageRecords);

                // If successfully sent - start the query timeout timer
                if (transmitChannelSendRetVal)
                {
                    // The timer runs only for queries. It fires once after QueryResponseTimeout ms
                    // and is not periodic.
                    if (IsQueryResponsePending)
                    {
                        _LogInfo("ASTMConnector-Query response timeout timer START");

                        QueryResponseTimeoutTimer.Change(QueryResponseTimeout, Timeout.Infinite);
                    }
                    // If the channel's Send returns false, the substate is left unchanged. The
                    // next pass through Transmit then repeats the same substate handler.
                    CurrentTransmitSubstate = TransmitSubstates.HandleTransmitResultsSubstate;
                }
            }
            else
            {
                TraceLog.LogWarning(ObjectName.ASTM_TRACE, "No Current Message is available!");
            }

            return bRetVal;
        }

        /// <summary>
        /// Handles action for Transmit state
        /// </summary>
        private void _TransmitStateProcessor()
        {
            // Depending on the state, different things need to be done
            switch (CurrentTransmitSubstate)
            {
                case TransmitSubstates.DequeueAndConvertSubstate:
                    _HandleDequeueAndConvertMessage();
                    break;
                case TransmitSubstates.HandleRulesSubstate:
                    _HandleRules();
                    break;
                default:
                    break;
            }

            // The transmit loop waits up to 5000 ms for the transport channel to report the send
            // result before it runs the substate handler again.
            if (_messageSentEvent.WaitOne(_CONNECTOR_STATE_WAIT_INTERVAL))
            {
                _messageSentEvent.Reset();
            }
        }

        /// <summary>
        /// Handles action for Receive state
        /// </summary>
        private void _ReceiveStateProcessor()
        {
            // Receive work happens on the transport channel's callback. This loop only waits, up
            // to 5000 ms at a time, until that callback finishes.
            if (_receivedDataProcessedEvent.WaitOne(_CONNECTOR_STATE_WAIT_INTERVAL))
            {
                _receivedDataProcessedEvent.Reset();
            }
        }

        /// <summary>
        /// Implements callback for message received notification from
        /// Transport Channel. The records are split into messages,
        /// parsed and passed on to the Host
        /// </summary>
        /// <param name="obj">
        /// Records received from the transport channel
        /// </param>
        private void _TransportChannelMessageReceivedEvent(List<string> obj)
        {
            // The callback runs on a transport channel thread. Moving to Receive only works from
            // Idle. From Transmit or Initialization, the setter ignores the request.
            CurrentConnectorState = ConnectorStates.ReceiveState;

            try
            {
                if (obj != null && obj.Count > 0)
                {
                    // Log the data received from host in trace
                    _LogInfo("Received message from LIS host:");

                    List<string> messageList = new List<string>();

                    foreach (string record in obj)
                    {
                        _LogInfo(record);

                        // start of new message
                        if (record.Substring(0, 1) == "H")
                        {
                            messageList.Clear();
                        }

                        // Add record
                        messageList.Add(record);

                        // A record that starts with "L" ends a message, and so does the last
                        // record of the batch. The last-record test compares by value, so an
                        // earlier record with the same text as the final one also ends a message
                        // at that point.
                        if (record.Substring(0, 1) == "L" || record == obj[obj.Count - 1])
                        {
                            // end record so start of new message
                            ReceivedMessage = messageList;

                            var parsedMessage = _messageParser.ParseMessage(ReceivedMessage);

                            // Notify the message to the Host if any event subscriber
                            if (ReceivedMessageEvent != null)
                            {
                                ReceivedMessageEvent(parsedMessage);
                            }
                        }

                    }
                    
                    // Stop the time
                    QueryResponseTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);

                    // No query response is pending any more
                    IsQueryResponsePending = false;
                }
                else
                {
                    // An empty or null batch is treated as an error, and the connector moves to
                    // ErrorState.
                    throw new ArgumentNullException("No valid string data was provided from the transport channel!");
                }

                // Clear the current messages;
                if (CurrentMessage == null || CurrentMessage.MessageRecords == null)
                {
                    CurrentConnectorState = ConnectorStates.IdleState;
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, exception);
                CurrentConnectorState = ConnectorStates.ErrorState;
            }

            // This is signalled on both success and failure, so the Receive loop never waits
            // longer than a single interval.
            _receivedDataProcessedEvent.Set();
        }

        /// <summary>
        /// Implements callback for message send notification from
        /// Transport Channel.
        /// </summary>
        /// <param name="result">
        /// true - message sent successfully; else false
        /// </param>
        /// <param name="lastRecordSentIndex">
        /// Index of the record last sent
        /// </param>
        private void _TransportChannelMessageSendEvent(bool result, int lastRecordSentIndex, SendCode sendCode)
        {
            try
            {
                _lastSendCode = sendCode;

                if (result == true)
                {
                    _LogInfo("ASTM Connector-Received Acknowledgement from LIS host for the message sent.");
                    _FireMessageSentEvent(true);
                }
                else // Rules need to be applied
                {
                    _LogInfo("ASTM Connector-Failed to send message to LIS host.");
                    // The index is stored so that _HandleRules can rebuild the message starting
                    // from this record.
                    LastRecordSentIndex = lastRecordSentIndex;

                    CurrentTransmitSubstate = TransmitSubstates.HandleRulesSubstate;
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogException(ObjectName.ASTM_TRACE, exception);
                CurrentConnectorState = ConnectorStates.ErrorState;
            }

            // This is always signalled, including after an exception, so the Transmit loop does
            // not sit out its full wait.
            _messageSentEvent.Set();
        }

        private void _TransportChannelTransportChannelConnectivityStatus(ConnectivityStatus obj)
        {
            // Connectivity reports are ignored while a disconnect or reconnect is being made on
            // purpose, so a deliberate drop does not push the connector into ErrorState.
            if(_disconnectTransportChannel == false)
            {
                if(obj == ConnectivityStatus.Accept_Connection_Failure)
                {
                    CurrentConnectorState = ConnectorStates.ErrorState;
                    TraceLog.LogWarning(ObjectName.ASTM_TRACE, "Unable to use Transport Channel as configured.");
                }
            }
        }

        private void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            // Only real changes are forwarded, so the host sees each status once.
            if(_currentConnectionStatus != args.ConnectionStatus)
            {
                _currentConnectionStatus = args.ConnectionStatus;

                if(_currentConnectionStatus == ConnectionStatus.Connected)
                {
                    _isConnecting = false;
                }

                if(StatusChangedEvent != null)
                {
                    StatusChangedEvent(_currentConnectionStatus);
                }
            }
        }

        /// <summary>
        /// is Error raised by the TransportChannel
        /// </summary>
        /// <param name="obj">
        /// Error info containing error code, messages, remarks, and action
        /// </param>
        private void _TransportChannelWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            // This error code is reported to the host as a connection status of Error.
            if (obj.ErrorCode == "EX_17081")
            {
                ConnectionEventArgs args = new ConnectionEventArgs();
                args.ConnectionStatus = ConnectionStatus.Error;

                _TransportChannelOnConnectionChanged(null, args);
            }
            else
            {
                ASTMConnectorConfigDO astmConfig = ConfigDO as ASTMConnectorConfigDO;

                // When connect retries are configured, the reconnect guard is cleared so that the
                // block below schedules a new reconnect.
                if (int.Parse(astmConfig.ConnectRetries) != 0)
                {
                    _isConnecting = false;
                }
            }

            if(WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }

            // The _isConnecting flag lets only one reconnect be queued at a time. It is cleared
            // again when the connection reports Connected.
            if (_isConnecting == false)
            {
                _isConnecting = true;
                _LogInfo("ASTM TcpIp lost connection with the host.");

                ThreadPool.QueueUserWorkItem(_ReconnectTransportChannel);
            }
        }

        private void _ReconnectTransportChannel(object state)
        {
            // No reconnect is made once Uninitialize has begun.
            if (_uninitializing == false)
            {
                ASTMConnectorConfigDO astmConfig = ConfigDO as ASTMConnectorConfigDO;

                _LogInfo(string.Format("ASTM Protocol connector aborts the current connection and will try to re-establish the connection in {0} seconds.", astmConfig.ConnectRetryWaitTime));

                // This flag is set before the disconnect, so that the connectivity status raised
                // by the disconnect itself is ignored. Connect clears it again.
                _disconnectTransportChannel = true;
                _transportChannel.Disconnect();

                CurrentConnectorState = ConnectorStates.IdleState;

                // ConnectRetryWaitTime is in seconds. For example, a value of 5 sleeps 5000 ms on
                // the thread-pool thread before reconnecting.
                Thread.Sleep(Convert.ToInt32(astmConfig.ConnectRetryWaitTime) * 1000);
                this.Connect();
            }
        }

        /// <summary>
        /// Fires the message sent event and resets the CurrentMessage
        /// as well as sets connector state to default Idle state
        /// </summary>
        /// <param name="status">Status of the message delivery</param>
        private void _FireMessageSentEvent(bool status)
        {
            if (MessageSentEvent != null)
            {
                // The host receives "UniqueID^status^sendCode", for example
                // "42^False^MaximumRetriesMetWithNoResponse".
                string messageRecord = CurrentMessage.UniqueID + '^'
                    + status.ToString() + '^'
                    + _lastSendCode;
                MessageSentEvent(messageRecord);
            }

            // The current message is cleared, so the next pass through Idle dequeues a fresh
            // message.
            CurrentMessage.MessageRecords = null;
            CurrentMessage.UniqueID = string.Empty;

            CurrentConnectorState = ConnectorStates.IdleState;

            // If every retry went unanswered, the link is recycled, but only when no reconnect is
            // already under way.
            if ((_lastSendCode == SendCode.MaximumRetriesMetWithNoResponse) && (_isConnecting == false))
            {
                _isConnecting = true;
                _LogInfo("Host did not respond to the message after all retries are exhausted.");

                ThreadPool.QueueUserWorkItem(_ReconnectTransportChannel);
            }
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo("ASTMProtocolConnector", message);
        }
        #endregion Private Methods
    }
}
