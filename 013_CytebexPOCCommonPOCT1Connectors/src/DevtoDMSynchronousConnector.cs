using System;
using System.Collections.Generic;
using System.Threading;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// The DevtoDM Synchronous Connector implements the device-to-Data Manager process described in the
    /// document "RFC_POCT_01_Implementation_Guides_final_short_v1_8.pdf" section 2.4.11.
    /// </summary>
    public class DevtoDMSynchronousConnector : BaseConnector
    {
        #region Fields

        private DeviceStatusState _deviceStatusState;
        private DirectiveState _directiveState;
        private EventState _eventState;
        private HelloState _helloState;
        private ObservationState _observationState;
        private StartState _startState;
        private TerminateState _terminateState;
        private UpdateListState _updateListState;
        private WaitingState _waitingState;

        #endregion

        #region BaseConnector Members

        /// <summary>
        /// The BaseConnectorOnInitialize implements BaseConnector abstract function.
        /// </summary>
        /// <param name="configDO"></param>
        /// <returns></returns>
        public override bool Initialize(ConnectorConfigDO configDO)
        {
            bool retVal = base.Initialize(configDO);

            if(retVal)
            {
                // Initialize the trace log
                _InitializeTraceLog(VerbosityLevel.DEBUG);

                // Initialize the connector
                _InitializeConnector();
                // The handler is attached only after the state objects exist, because a connected
                // status starts the state machine, and that machine reads _startState.
                _transportChannel.OnConnectionChanged += this._TransportChannelOnConnectionChanged;
            }

            // Everything seems okay...
            return retVal;
        }

        /// <summary>
        /// The BaseConnectorOnUninitialize implements BaseConnector abstract function
        /// </summary>
        public override void Uninitialize()
        {
            if (_transportChannel != null)
            {
                _transportChannel.OnConnectionChanged -= this._TransportChannelOnConnectionChanged;
            }

            // State objects are terminated before the thread is aborted, so the thread may still
            // be running a state object while its state is being torn down.
            _UninitializeConnector();

            if (_connectorThread != null)
            {
                // The thread procedure catches ThreadAbortException, so an abort ends the loop
                // quietly with a log entry.
                _connectorThread.Abort();
                _connectorThread = null;
            }

            // Uninitialize its base, after successful uninitialization, base will fire the
            // OnUninitialized event and this will be the last event exception for the transport
            // layer.
            base.Uninitialize();
        }

        /// <summary>
        /// The BaseConnectorOnConnect implements BaseConnector abstract function
        /// </summary>
        /// <returns></returns>
        public override bool Connect()
        {
            bool retVal = false;

            // The state machine starts only if the base transport connect succeeded. A connection
            // event can also start it, but the null check on the thread keeps it from starting
            // twice.
            if (base.Connect())
            {
                _StartDevConnectorStateMachine();
                retVal = true;
            }

            // Everything seems okay...
            return retVal;
        }

        /// <summary>
        /// The BaseConnectorOnDisconnect implements BaseConnector abstract function
        /// </summary>
        public override void Disconnect()
        {
            // Disconnect stops the state machine thread but keeps the state objects, so a later
            // Connect builds a new thread and starts again from the start state.
            if (_connectorThread != null)
            {
                _connectorThread.Abort();
                _connectorThread = null;
            }

            base.Disconnect();
        }

        /// <summary>
        /// The BaseConnectorOnSendMessage implements BaseConnector abstract function.
        /// </summary>
        /// <param name="messageDO"></param>
        /// <returns></returns>
        public override bool SendMessage(object messageDO)
        {
            bool retVal = false;

            // In the observation and event states, a null message is how the upper layer asks to
            // close the current sequence. An end-of-topic message tagged "OBS" or "EVS" is queued
            // in place of the null, and the base send is bypassed.
            if ((CurrentStateObject is ObservationState) || (CurrentStateObject is EventState))
            {
                if (messageDO == null)
                {
                    EOTR01Message eotr01Message;
                    if(CurrentStateObject is ObservationState)
                    {
                        eotr01Message = _CreateEOTR01Message("OBS", null);
                    }
                    else
                    {
                        eotr01Message = _CreateEOTR01Message("EVS", null);
                    }
                    // The message is queued and the connector thread is woken; the state processor
                    // sends it when the message reaches the head of the queue.
                    _messageQueue.Add(eotr01Message);
                    _sendMessageEvent.Set();
                    retVal = true;
                    return retVal;
                }
            }

            retVal = base.SendMessage(messageDO);

            return retVal;
        }
 
        /// <summary>
        /// First do base class clean up, then clean the message queue.
        /// </summary>
        protected override void _ConnectionLost()
        {
            base._ConnectionLost();

            // The queue is cleared after base cleanup, so no message from the lost session is
            // resent after a reconnect.
            if (_messageQueue.Count > 0)
            {
                _messageQueue.Clear();
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// The _InitializeConnector prepares connector state objects and user infrastructure.
        /// </summary>
        private void _InitializeConnector()
        {
            // Create start state object
            _startState = new StartState();
            _startState.TransportChannel = _transportChannel;
            _startState.MessageTranslator = _messageTranslator;
            _startState.ConfigDO = POCT1ConfigDO;
            _startState.Name = "Start State";

            // Create hello state object
            _helloState = new HelloState();
            _helloState.TransportChannel = _transportChannel;
            _helloState.MessageTranslator = _messageTranslator;
            _helloState.ConfigDO = POCT1ConfigDO;
            _helloState.Name = "Hello State";

            // Create DeviceStatus state object
            _deviceStatusState = new DeviceStatusState();
            _deviceStatusState.TransportChannel = _transportChannel;
            _deviceStatusState.MessageTranslator = _messageTranslator;
            _deviceStatusState.ConfigDO = POCT1ConfigDO;
            _deviceStatusState.Name = "Device Status State";

            // Create the Waiting state object
            _waitingState = new WaitingState();
            _waitingState.TransportChannel = _transportChannel;
            _waitingState.MessageTranslator = _messageTranslator;
            _waitingState.ConfigDO = POCT1ConfigDO;
            _waitingState.Name = "Waiting State";

            // Create Observation state object
            _observationState = new ObservationState();
            _observationState.TransportChannel = _transportChannel;
            _observationState.MessageTranslator = _messageTranslator;
            _observationState.ConfigDO = POCT1ConfigDO;
            _observationState.Name = "Observation State";

            // Create Event state object
            _eventState = new EventState();
            _eventState.TransportChannel = _transportChannel;
            _eventState.MessageTranslator = _messageTranslator;
            _eventState.ConfigDO = POCT1ConfigDO;
            _eventState.Name = "Event State";

            // Create UpdateList state object
            _updateListState = new UpdateListState();
            _updateListState.TransportChannel = _transportChannel;
            _updateListState.MessageTranslator = _messageTranslator;
            _updateListState.ConfigDO = POCT1ConfigDO;
            _updateListState.Name = "Update List State";

            // Create Directive state object
            _directiveState = new DirectiveState();
            _directiveState.TransportChannel = _transportChannel;
            _directiveState.MessageTranslator = _messageTranslator;
            _directiveState.ConfigDO = POCT1ConfigDO;
            _directiveState.Name = "Directive State";

            // Create Terminate state object
            _terminateState = new TerminateState();
            _terminateState.TransportChannel = _transportChannel;
            _terminateState.MessageTranslator = _messageTranslator;
            _terminateState.ConfigDO = POCT1ConfigDO;
            _terminateState.Name = "Terminate State";
        }

        /// <summary>
        /// Terminates and releases every state object. Each field is checked for null, so calling
        /// this twice, or before initialization, does nothing.
        /// </summary>
        private void _UninitializeConnector()
        {
            if(_startState != null)
            {
                _startState.Terminate();
                _startState = null;
            }
            if(_helloState != null)
            {
                _helloState.Terminate();
                _helloState = null;
            }
            if (_deviceStatusState != null)
            {
                _deviceStatusState.Terminate();
                _deviceStatusState = null;
            }
            if(_waitingState != null)
            {
                _waitingState.Terminate();
                _waitingState = null;
            }
            if(_observationState != null)
            {
                _observationState.Terminate();
                _observationState = null;
            }
            if (_eventState != null)
            {
                _eventState.Terminate();
                _eventState = null;
            }
            if (_updateListState != null)
            {
                _updateListState.Terminate();
                _updateListState = null;
            }
            if (_directiveState != null)
            {
                _directiveState.Terminate();
                _directiveState = null;
            }
            if (_terminateState != null)
            {
                _terminateState.Terminate();
                _terminateState = null;
            }
        }
  
        #endregion

        #region Methods

        /// <summary>
        /// Starts the connector thread only if none is running, so a repeated Connect call or
        /// connected event does not create a second state machine.
        /// </summary>
        private void _StartDevConnectorStateMachine()
        {
            // Create connector state machine thread and set it to be background thread. Then start   
            // the thread.
            if(_connectorThread == null)
            { 
                _connectorThread = new Thread(this._DevtoDMSynchronousConnectorThreadProc);
                _connectorThread.IsBackground = true;
                _connectorThread.Name = "DevtoDM Sync. Connector";
                // Clear the current state object before setting its state to start state.
                CurrentStateObject = null;
                // The state is set before the thread is started, so its first pass runs the start
                // state and not a state left from an earlier connection.
                _SetCurrentState(_startState);

                _connectorThread.Start();
            }
        }
        
        #endregion

        #region Event Handlers
        /// <summary>
        /// This function handles the event when transport channel connection status is changed.
        /// </summary>
        /// <param name="sender">Transport channel generated this event.</param>
        /// <param name="args">ConnectionEventArgs contains new connection status of the transport
        /// channel</param>
        /// <remarks>
        /// The _TransportChannelOnConnectionChanged function handles the ConnectionChanged event generated
        /// by transport channel.
        /// This function performs the following steps:
        /// 1) Check whether the connection status has changed.
        /// 2) Store the new connection status.
        /// 3) Start the state machine or reset it and reconnect, depending on the new status.
        /// 4) Fire the ConnectionStatusChanged event.
        /// </remarks>
        private void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            // Handle the event only if status transition
            if (_currentConnectionStatue != args.ConnectionStatus)
            {
                // Log the debug message.
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Dev Synchronous connector enters ConnectionChanged event handler. Status: " + args.ConnectionStatus.ToString());

                // Update the connection status status
                _currentConnectionStatue = args.ConnectionStatus;

                // Perform action based on new connection status
                if (args.ConnectionStatus == ConnectionStatus.CONN_STATUS_CONNECTED)
                {
                    _StartDevConnectorStateMachine();
                    
                    // Connection is established, so a later disconnect may start a new reconnect
                    // attempt.
                    _connectingStarted = false;
                }
                else if (args.ConnectionStatus == ConnectionStatus.CONN_STATUS_DISCONNECTED)
                {
                    // Recovery only runs while a state machine thread exists; a disconnect after
                    // Disconnect() has aborted the thread is only reported.
                    if (_connectorThread != null)
                    {
                        // Stop response timeout timer.
                        _StopResponseTimeoutTimer();

                        // Clear the current pending message
                        _currentPendingMessage = null;

                        // Clear the message queue in connector
                        _messageQueue.Clear();

                        // Set the connector state to start
                        _SetCurrentState(_startState);

                        // Fire the communication error event to terminate current connector state object 
                        _communicationErrorEvent.Set();

                        // Reconnect the transport channel in case transport channel is disconnected by its peer
                        if (!_connectingStarted)
                        {
                            _ConnectTransportChannel();
                        }
                    }
                }

                // Fire the TrasnportChannel ConnectionStatusChanged event
                _FireConnectionStatusChangedEvent(args);
            }
        }

        /// <summary>
        /// Exits the old state object and moves the three event subscriptions to the new one, so
        /// only the active state can raise events to the connector. The new state is whatever
        /// _SetCurrentState last stored in _newStateObject.
        /// </summary>
        private void _ActivateCurrentStateObject()
        {
            // Unregister event handler and exit the current state object
            if (CurrentStateObject != null)
            {
                // Exit runs before the handlers are removed, so events raised while exiting still
                // reach the connector.
                CurrentStateObject.Exit();
                CurrentStateObject.MessageReceived -= this._CurrentStateMessageReceived;
                CurrentStateObject.ExitState -= this._CurrentStateExitState;
                CurrentStateObject.ConnectionLost -= this._ConnectionLost;
            }

            // Switch to the new current state
            CurrentStateObject = _newStateObject;

            // Register event handler for the new current state object
            if (CurrentStateObject != null)
            {
                CurrentStateObject.MessageReceived += this._CurrentStateMessageReceived;
                CurrentStateObject.ExitState += this._CurrentStateExitState;
                CurrentStateObject.ConnectionLost += this._ConnectionLost;
            }
        }

        /// <summary>
        /// This function is the thread procedure of Dev to DM Connector.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// The Dev to DM Sync Connector is a state machine that will perform corresponding
        /// actions according to user commands and transport channel status. The actions taken
        /// in each state are defined in the XProtocolEngine POCT1-A2 communication protocol 
        /// specification.
        /// </remarks>
        private void _DevtoDMSynchronousConnectorThreadProc()
        {
            // Catch any ThreadAbortException when this thread is terminated by other thread.
            try
            {
                // Loop forever or until the thread is aborted.
                while (true)
                {
                    if (_newStateObject is StartState)
                    {
                        _StartStateProcessor();
                    }
                    else if (_newStateObject is HelloState)
                    {
                        _HelloStateProcessor();
                    }
                    else if (_newStateObject is DeviceStatusState)
                    {
                        _DeviceStatusStateProcessor();
                    }
                    else if (_newStateObject is WaitingState)
                    {
                        _WaitingStateProcessor();
                    }
                    else if (_newStateObject is ObservationState)
                    {
                        _ObservationStateProcessor();
                    }
                    else if (_newStateObject is EventState)
                    {
                        _EventStateProcessor();
                    }
                    else if (_newStateObject is DirectiveState)
                    {
                        _DirectiveStateProcessor();
                    }
                    else if (_newStateObject is UpdateListState)
                    {
                        _UpdateListStateProcessor();
                    }
                    else if (_newStateObject is TerminateState)
                    {
                        _TerminateStateProcessor();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                TraceLog.LogInfo(Cytebex.POC.Common.Diagnostics.ObjectName.POCT1_TRACE, "DevtoDM synchronous state process thread is aborted.");
            }
            catch (Exception ex)
            {
                // If any unexpected exception is thrown, fire WorkerThreadExceptionEvent and
                // log the exception.
                _FireWorkerThreadExceptionEvent(ConnectorExceptions.StateMachineError, null);
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);          
            }
        }

        /// <summary>
        /// The device status state sends the queued DSTR01 message and waits for the data manager's
        /// acknowledgement, then moves to waiting. An END from the host moves to terminate instead.
        /// </summary>
        private void _DeviceStatusStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _deviceStatusState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Device Status state.");

                // No Enter call happens here; the state is entered with the message when it is
                // taken from the queue below.
                _ActivateCurrentStateObject();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Response Timedout 
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    break;

                // Host sends ACK
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    
                    // Stop the response timeout timer
                    _StopResponseTimeoutTimer();

                    _currentPendingMessage = null;

                    // The acknowledgement comes through the exit state message here, while other
                    // states read acknowledgements from _receivedMessage.
                    AckDMLDO ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_exitStateMessage);
                    _NotifyMessageAcknowledged(ackMessageDO);

                    // The head of the queue is the device status message that was just
                    // acknowledged; removing it lets the next queued message be sent.
                    _messageQueue.RemoveAt(0);
                    _currentPendingMessage = null;

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DeviceStatus State received ACK message, exit to Waiting State.");
                    _SetCurrentState(_waitingState);
                    break;

                // At receiving any DM->dev message.
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    if (_receivedMessage is ENDR01Message)
                    {
                        // The host terminates the session, so switch to the Terminate state.
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    }
                    else
                    {
                        _NotifyMessageReceived();
                    }

                    break;

                // At receiving DevicePerform command
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];

                        // Only a DSTR01 at the head is sent in this state. Any other message stays
                        // queued and blocks the queue until the state changes.
                        if (_currentPendingMessage is DSTR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status state send DSTR01 message.");

                            // The POCT1 message has already in device (ASTM) format.
                            CurrentStateObject.Enter(_currentPendingMessage);

                            // Start response timeout timer
                            _StartResponseTimeoutTimer();
                            _retryCount = 0;
                        }
                    }
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    break;
            }           
        }

        /// <summary>
        /// The directive state handles a directive from the host: the directive is passed on as
        /// received, and the device's ACK is sent back before returning to waiting.
        /// </summary>
        private void _DirectiveStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _directiveState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Directive state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                // The message that caused the exit from waiting is replayed as a received message,
                // so the directive reaches the upper layer on the first wait.
                _receivedMessage = _exitStateMessage;
                _receivedMessageEvent.Set();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Device User sends DirectiveSend ACK
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();

                    // Stop response timeout timer       
                    _StopResponseTimeoutTimer();

                    // The exit assumes the ACK that was sent is still at the head of the queue.
                    _messageQueue.RemoveAt(0);

                    _currentPendingMessage = null;

                    _SetCurrentState(_waitingState);
                    break;

                // Host Send Directive
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];

                        if (_currentPendingMessage is ACKR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Directive State Send ACK message.");

                            CurrentStateObject.Send(_currentPendingMessage);
                        }
                    }
                    break;

                // Receive Directive
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Directive State received message.");
                    _receivedMessageEvent.Reset();
                    _NotifyMessageReceived();
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Directive state.");
                    break;
            }
        }

        /// <summary>
        /// The event state sends queued EVS messages, each waiting for an ACK, and then an EOT that
        /// closes the sequence and returns to waiting.
        /// </summary>
        private void _EventStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _eventState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Event state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                // The REQR01 request that opened this state is replayed as a received message, so
                // the upper layer sees it first.
                _receivedMessage = _exitStateMessage;
                _receivedMessageEvent.Set();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Response Timedout 
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    break;

                // Host sends ACK
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                
                    // Only an ACK ends the wait for the pending EVS. Any other host message is
                    // passed to the upper layer and the timer keeps running.
                    if (_receivedMessage is ACKR01Message)
                    {
                        // Stop the response timeout timer
                        _StopResponseTimeoutTimer();

                        _messageQueue.RemoveAt(0);

                        _currentPendingMessage = null;

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State received ACK message.");

                        AckDMLDO ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);
                    }
                    else
                    {
                        _NotifyMessageReceived();
                    }

                    break;

                // Device sends EOT
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();

                    // Removes the EOT that was just sent from the head of the queue.
                    _messageQueue.RemoveAt(0);
                    
                    _currentPendingMessage = null;

                    // Null AckMessage indicates that no response is received for Event.
                    _NotifyMessageAcknowledged(null);                    

                    _SetCurrentState(_waitingState);
                    break;
                  
                // At receiving Send message command
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];

                        // This instruction is coming from Data Manager.
                        if ((_currentPendingMessage is EVSR01Message) ||
                            (_currentPendingMessage is EOTR01Message))
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State send EVS or EOT message.");

                            // The EOT gets no response timer, because the state exits through
                            // ExitStateEvent and not through an ACK.
                            if(_currentPendingMessage is EVSR01Message)
                            {
                                // Start response timeout timer
                                _StartResponseTimeoutTimer();
                                _retryCount = 0;
                            }

                            CurrentStateObject.Send(_currentPendingMessage);
                        }
                    }
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The hello state sends the HELR01 picked in the start state, waits for the ACK, and then
        /// moves on to device status.
        /// </summary>
        private void _HelloStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _helloState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Hello state.");

                _ActivateCurrentStateObject();

                // The POCT1 message has already in device (ASTM) format.
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state send HELR01 message.");

                // A fixed two second pause on the connector thread before the hello goes out; no
                // events are handled during it.
                System.Threading.Thread.Sleep(2000);

                // _currentPendingMessage still holds the HELR01 chosen in the start state; it was
                // never cleared on that transition.
                CurrentStateObject.Enter(_currentPendingMessage);

                // Start response timeout timer
                _StartResponseTimeoutTimer();
                _retryCount = 0;
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            AckDMLDO ackMessageDO;
            switch ((ConnectorWaitEvents)eventId)
            {
                // Response Timedout 
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    break;

                // Host sends ACK
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();

                    // Stop response timeout timer
                    _StopResponseTimeoutTimer();
    
                    ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_exitStateMessage);
                    _NotifyMessageAcknowledged(ackMessageDO);

                    _messageQueue.RemoveAt(0);
                    _currentPendingMessage = null;

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello State received ACK message, exit to DeviceStatus State.");
                    _SetCurrentState(_deviceStatusState);
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    
                    if (_receivedMessage is ENDR01Message)
                    {
                        // The host terminates the session, so switch to the Terminate state.
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    }
                    else if (_receivedMessage is ACKR01Message)
                    {
                        ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        // Only error ACKs are reported here. A successful hello acknowledgement
                        // arrives as an exit state event, and reporting it here as well would
                        // report it twice.
                        if ((ackMessageDO != null) && (ackMessageDO.TypeCode == AckTypeCode.ERROR_CODE))
                        {
                            _NotifyMessageAcknowledged(ackMessageDO);
                        }
                    }
                    else
                    {
                        _NotifyMessageReceived();
                    }
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Hello state.");
                    break;
            }
        }

        /// <summary>
        /// The observation state sends queued OBS messages, each waiting for an ACK, and then an
        /// EOT that returns to waiting.
        /// </summary>
        private void _ObservationStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _observationState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Observation state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                _receivedMessage = _exitStateMessage;
                _receivedMessageEvent.Set();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Response Timedout 
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    break;

                // Host sends ACK
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    // Stop response timeout timer
                    _StopResponseTimeoutTimer();
                
                    if ((_receivedMessage is ACKR01Message))
                   {
                        // The observation that was acknowledged is removed from the head of the
                        // queue.
                        _messageQueue.RemoveAt(0);

                        _currentPendingMessage = null;

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation State received ACK message.");

                        AckDMLDO ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);
                    }
                    else
                    {
                        _NotifyMessageReceived();
                    }

                    break;

                // Exit State Send EOT
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();

                    _messageQueue.RemoveAt(0);

                    _currentPendingMessage = null;

                    // Null AckMessage indicates that no response is received for Observation. 
                    _NotifyMessageAcknowledged(null);

                    _SetCurrentState(_waitingState);
                    break;

                // Observation or EOT
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];
                        if (_currentPendingMessage is OBSR01Message
                            || _currentPendingMessage is OBSR02Message 
                            || _currentPendingMessage is EOTR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation State send OBS or EOT message.");

                            // Only observation messages start the timer; the EOT exits through
                            // ExitStateEvent.
                            if((_currentPendingMessage is OBSR01Message) || (_currentPendingMessage is OBSR02Message))
                            {
                                // Start response timeout timer
                                _StartResponseTimeoutTimer();
                                _retryCount = 0;
                            }

                            CurrentStateObject.Send(_currentPendingMessage);
                        }
                    }
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The start state waits until a HELR01 is at the head of the queue, then moves to hello.
        /// Messages queued before the connection was made are picked up by setting the send event
        /// on entry.
        /// </summary>
        private void _StartStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _startState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Start state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();

                if (_messageQueue.Count > 0)
                {
                    _sendMessageEvent.Set();
                }
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    _SetCurrentState(_helloState);
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];
                        if (_currentPendingMessage is HELR01Message)
                        {
                            // Sets the thread's own exit event, so the next wait moves to hello
                            // with the HELR01 still pending.
                            _exitStateEvent.Set();
                        }
                    }
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _NotifyMessageReceived();
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Start state.");
                    break;
            }
        }

        /// <summary>
        /// The terminate state runs either way a session can end. With no pending message the host
        /// sent END: its control id is acknowledged and the state returns to start. Otherwise the
        /// device sends its own END and waits for a successful ACK.
        /// </summary>
        private void _TerminateStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _terminateState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Terminate state.");

                _ActivateCurrentStateObject();

                // Callers clear _currentPendingMessage before switching here when the host sent
                // END; that null is the signal for this branch.
                if(_currentPendingMessage == null)
                { // host send ENDR message
                    CurrentStateObject.Enter();
                    if (_receivedMessage != null)
                    {
                        // The termination response echoes the control id of the host's END so the
                        // host can match it.
                        ACKR01Message ackrxMessage = _CreateTerminateResponse(_receivedMessage.Header.ControlId.V);
                        CurrentStateObject.Send(ackrxMessage);
                    }
                    _exitStateEvent.Set();
                }
                else
                { // Dev send END message
                    CurrentStateObject.Enter(_currentPendingMessage);
                    // Start response timeout timer
                    _StartResponseTimeoutTimer();
                    _retryCount = 0;
                }
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Response Timedout 
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    if(_receivedMessage is ACKR01Message)
                    {
                        // Stop response timeout timer
                        _StopResponseTimeoutTimer();

                        AckDMLDO ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        // Only a successful ACK removes the END and returns to start. An error ACK
                        // is reported and leaves the timer stopped, with the END still queued.
                        if((ackMessageDO != null) && (ackMessageDO.TypeCode == AckTypeCode.SUCCESS))
                        {
                            _currentPendingMessage = null;

                            _messageQueue.RemoveAt(0);

                            _SetCurrentState(_startState);
                        }
                        // The acknowledgement is reported whether it is a success or not
                        _NotifyMessageAcknowledged(ackMessageDO);
                    }
                    else
                    {
                        _NotifyMessageReceived();
                    }
                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    _SetCurrentState(_startState);              
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Terminate state.");
                    break;
            }
        }

        /// <summary>
        /// The update list state passes the host's patient or operator list messages to the upper
        /// layer, sends the device's ACKs, and returns to waiting on EOT.
        /// </summary>
        private void _UpdateListStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _updateListState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Update List state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                // The list message that caused the exit from waiting is replayed, so the first
                // list reaches the upper layer.
                _receivedMessage = _exitStateMessage;
                _receivedMessageEvent.Set();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Host sends directive
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();

                    // The DM layer request the update list connector to get new patient lists.
                    if(_exitStateMessage is EOTR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "UpdateList State received EOT message.");

                        _currentPendingMessage = null;

                        // This is to keep the same behavor with ASTM DM. ASTM DM returns right after sending
                        // REQUEST(inquiry list)
                        _SetCurrentState(_waitingState);
                    }
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];

                        // The ACK is sent directly and then removed from the queue
                        if (_currentPendingMessage is ACKR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "UpdateList State send ACK message.");

                            CurrentStateObject.Send(_currentPendingMessage);
                            // The ACK is removed right after sending because no reply is expected
                            // for it, which leaves the queue free for the next ACK.
                            _messageQueue.RemoveAt(0);
                        }
                    }
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "UpdateList State received message.");

                    _receivedMessageEvent.Reset();
                    _NotifyMessageReceived();
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in UpdateList state.");
                    break;
            }
        }

        /// <summary>
        /// The waiting state dispatches on the message that made the state object exit: a request
        /// picks observation or event, list messages pick update list, directives pick directive,
        /// and END picks terminate. A queued END from the device also moves to terminate.
        /// </summary>
        private void _WaitingStateProcessor()
        {
            // This is a new state, perform the on enter actions for the same state only once (i.e. receiving
            // asychronous contract indications and/or responses ).
            if (CurrentStateObject != _waitingState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "BD Synchronous Connector enters Waiting state.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
            }

            // determine what the cause of the event that signaled this thread to stop waiting
            int eventId = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)eventId)
            {
                // Upper Layer requests to send Observation, Event or Query
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    if (_exitStateMessage is REQR01Message)
                    {
                        BaseISMessageDO baseMessageDO = _messageTranslator.ConvertPOCT1MessageToISMessage(_exitStateMessage);
                        // Requests whose code is neither observation nor event, or that do not
                        // translate, leave the connector in waiting.
                        if (baseMessageDO != null)
                        {
                            if (((RequestDMLDO)baseMessageDO).RequestCode == RequestCode.OBSERVATION)
                            {
                                _SetCurrentState(_observationState);
                            }
                            else if (((RequestDMLDO)baseMessageDO).RequestCode == RequestCode.EVENT)
                            {
                                _SetCurrentState(_eventState);
                            }
                        }
                    }
                    else if(_exitStateMessage is PTLR01Message || _exitStateMessage is PTLR02Message 
                        || _exitStateMessage is OPLR01Message || _exitStateMessage is OPLR02Message)
                    {
                        _SetCurrentState(_updateListState);
                    }
                    else if (_exitStateMessage is DTVR01Message || _exitStateMessage is DTVR02Message)
                    {
                        _SetCurrentState(_directiveState);
                    }
                    else if(_exitStateMessage is ENDR01Message)
                    {
                        // The host terminates the session, so switch to the Terminate state.
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    }
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessage = _messageQueue[0];

                        // The device ends the session, switch to the Terminate state.
                        if (_currentPendingMessage is ENDR01Message)
                        {
                            _SetCurrentState(_terminateState);
                        }
                    }
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _NotifyMessageReceived();
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                default:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Waiting state.");
                    break;
            }
        }

        /// <summary>
        /// Handles a response timeout for the pending message: resend it and restart the timer
        /// until the retry count passes POCT1ConfigDO.MaximumRetry, then report a timeout NAK and
        /// give up on the link. With MaximumRetry = 3 the message goes out once normally and three
        /// more times here; the fourth timeout (_retryCount = 4) takes the give-up branch.
        /// </summary>
        private void _PerformTimedoutRecovery()
        {
            // A timeout with no pending message is ignored, and the timeout event is then not
            // reset here.
            if (_currentPendingMessage != null)
            {
                // Reset timeout event
                _timeoutEvent.Reset();

                // _retryCount is zeroed each time a state first sends a message, so the count
                // covers retries of that one message only.
                _retryCount++;

                // The comparison is "<=", so MaximumRetry is the number of resends allowed after
                // the first send; a MaximumRetry of 0 gives up on the first timeout.
                if (_retryCount <= POCT1ConfigDO.MaximumRetry)
                {          
                    CurrentStateObject.Send(_currentPendingMessage);

                    _StartResponseTimeoutTimer();
                }
                else
                {
                    string showMessage = string.Empty;

                    // The state chosen on give-up depends on where the conversation stalled: a
                    // failed observation moves on to events, a failed event moves on to list
                    // updates, a failed terminate returns to start, and the remaining states go to
                    // terminate.
                    if (CurrentStateObject is HelloState)
                    {
                        showMessage = "Host fails to response Hello command.";
                        _SetCurrentState(_terminateState);
                    }
                    else if (CurrentStateObject is DeviceStatusState)
                    {
                        showMessage = "Host fails to response Device Status data.";
                        _SetCurrentState(_terminateState);
                    }
                    else if (CurrentStateObject is ObservationState)
                    {
                        showMessage = "Host fails to response Observation data.";
                        _SetCurrentState(_eventState);
                    }
                    else if (CurrentStateObject is EventState)
                    {
                        showMessage = "Host fails to response Event data.";
                        _SetCurrentState(_updateListState);
                    }
                    else if (CurrentStateObject is DirectiveState)
                    {
                        showMessage = "Host fails to response Device Directive command.";
                        _SetCurrentState(_terminateState);
                    }
                    else if (CurrentStateObject is TerminateState)
                    {
                        showMessage = "Host fails to response Terminate command.";
                        _SetCurrentState(_startState);
                    }

                    // The NAK is only built when the current state is one of the states named
                    // above; any other state skips the notification and the queue removal but
                    // still drops the connection below.
                    if (showMessage.Length > 0)
                    {
                        _nakMessageDO = new AckDMLDO();

                        _nakMessageDO.TypeCode = AckTypeCode.ERROR_CODE;
                        _nakMessageDO.ErrorDetailCode = ErrorDetailCode.DEVICE_INTERNAL_ERROR;
                        _nakMessageDO.ErrorDescription = SendCode.TIME_OUT.ToString();
                        // The NAK carries the control id of the message that timed out, so the
                        // upper layer can match it to what it sent.
                        _nakMessageDO.AckControlID = _currentPendingMessage.Header.ControlId.V;

                        _NotifyMessageAcknowledged(_nakMessageDO);

                        // The pending message is removed by reference, not by position, because
                        // the queue head may already have moved on.
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                    }

                    // Giving up always ends in _ConnectionLost, which also clears the whole
                    // outgoing queue.
                    _ConnectionLost();
                }
            }
        }
        #endregion
    }
}
