using System;
using System.Collections.Generic;
using System.Threading;

using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

using TraceLog = Cytebex.POC.Framework.TraceLog;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// Wraps BaseConnector's Initialize, Connect, Disconnect and Uninitialize; the queue, wait
    /// handles, timers and notification helpers used below are not declared in this class and come
    /// from BaseConnector.
    /// </summary>
    public class DevtoDMContinuousConnector : BaseConnector
    {
        /// <summary>
        /// One instance per protocol state, created in _InitializeConnector and torn down in
        /// _UninitializeConnector. The worker loop dispatches on which of these objects
        /// _newStateObject refers to, and each processor compares CurrentStateObject with its own
        /// instance to detect first entry.
        /// </summary>
        protected DeviceStatusState _deviceStatusState;
        protected DirectiveState _directiveState;
        protected EventState _eventState;
        protected HelloState _helloState;
        protected ObservationState _observationState;
        protected RequestObservationState _requestObservationState;
        protected RequestQueuedEventState _requestQueuedEventState;
        public StartState _startState;
        protected TerminateState _terminateState;
        protected UpdateListState _updateListState;
        /// <summary>
        /// Besides being a transition target, _waitingState is the object whose keep-alive timers
        /// _StopWaitingStatePinging stops whenever Waiting hands over to another state.
        /// </summary>
        public WaitingState _waitingState;

        /// <summary>
        /// Does its own setup only when base.Initialize succeeds, and returns that result
        /// unchanged. The states are built after the base call because their object initializers
        /// copy _transportChannel, _messageTranslator and POCT1ConfigDO at construction, so those
        /// must already hold their values.
        /// </summary>
        public override bool Initialize(ConnectorConfigDO configDO)
        {
            var result = base.Initialize(configDO);
            if (result == true)
            {
                if (configDO.Debug == true)
                {
                    _InitializeTraceLog(VerbosityLevel.Detailed);
                }
    
                _InitializeConnector();
    
                // Subscribing here means connection changes are tracked before Connect runs; a
                // later Connected notification can itself start the worker through
                // _StartDevConnectorStateMachine.
                _transportChannel.OnConnectionChanged += _TransportChannelOnConnectionChanged;
            }

            return result;
        }

        /// <summary>
        /// Teardown runs in a fixed order: the terminate sequence first, while the state objects
        /// and the worker still exist, then the connection handler is detached, the states are
        /// terminated, the worker is aborted and finally the base class cleans up.
        /// </summary>
        public override void Uninitialize()
        {
            _PerformTerminateSequence();

            if (_transportChannel != null)
            {
                // Detaching before the worker is stopped keeps the Disconnected branch of the
                // handler from reconnecting or switching states while the connector is being torn
                // down.
                _transportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;
            }

            _UninitializeConnector();

            if (_connectorThread != null)
            {
                // Abort raises ThreadAbortException inside the worker, which the thread procedure
                // catches and only logs.
                _connectorThread.Abort();
                _connectorThread = null;
            }

            base.Uninitialize();
        }

        /// <summary>
        /// The worker is started only after base.Connect returns true; on failure the method
        /// returns false and no thread is created.
        /// </summary>
        public override bool Connect()
        {
            bool result = false;

            if (base.Connect() == true)
            {
                _StartDevConnectorStateMachine();

                result = true;
            }

            return result;
        }

        public override void Disconnect()
        {
            // The worker is aborted and its field cleared before base.Disconnect, so if that call
            // leads to a Disconnected notification the handler finds no thread and skips its
            // reconnect path.
            if (_connectorThread != null)
            {
                _connectorThread.Abort();
                _connectorThread = null;
            }

            base.Disconnect();
        }

        /// <summary>
        /// Every state receives the same transport, translator and config references, so all of
        /// them send over one channel. No state events are subscribed here;
        /// _ActivateCurrentStateObject wires only the state that is currently active.
        /// </summary>
        private void _InitializeConnector()
        {
            _startState = new StartState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Start State"
            };

            _helloState = new HelloState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Hello State"
            };

            _deviceStatusState = new DeviceStatusState()
            {
                TransportChannel = this._transportChannel,
		MessageTranslator = this._messageTranslator,
		ConfigDO = this.POCT1ConfigDO,
                Name = "Device Status State"
            };

            _requestObservationState = new RequestObservationState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Request Observation State"
            };

            _requestQueuedEventState = new RequestQueuedEventState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Request Queued Event State"
            };

            _waitingState = new WaitingState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Waiting State"
            };

            _observationState = new ObservationState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Observation State"
            };

            _eventState = new EventState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Event State"
            };

            _updateListState = new UpdateListState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Update List State"
            };

            _directiveState = new DirectiveState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Directive State"
            };

            _terminateState = new TerminateState()
            {
                TransportChannel = this._transportChannel,
                MessageTranslator = this._messageTranslator,
                ConfigDO = this.POCT1ConfigDO,
                Name = "Terminate State"
            };
        }

        /// <summary>
        /// Terminates each state object and clears its field. The null checks make a repeated call,
        /// or a call after Initialize built nothing, do nothing for the states already cleared.
        /// </summary>
        private void _UninitializeConnector()
        {
            if (_startState != null)
            {
                _startState.Terminate();
                _startState = null;
            }

            if (_helloState != null)
            {
                _helloState.Terminate();
                _helloState = null;
            }

            if (_deviceStatusState != null)
            {
                _deviceStatusState.Terminate();
                _deviceStatusState = null;
            }

            if (_requestObservationState != null)
            {
                _requestObservationState.Terminate();
                _requestObservationState = null;
            }

            if (_requestQueuedEventState != null)
            {
                _requestQueuedEventState.Terminate();
                _requestQueuedEventState = null;
            }

            if (_waitingState != null)
            {
                _waitingState.Terminate();
                _waitingState = null;
            }

            if (_observationState != null)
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

        /// <summary>
        /// Creates the worker only when none exists, so Connect followed by a Connected
        /// notification does not start two loops over the same queue and events.
        /// </summary>
        private void _StartDevConnectorStateMachine()
        {
            if (_connectorThread == null)
            {
                _connectorThread = new Thread(this._DevtoDMContinuousConnectorThreadProc);
                // A background thread does not keep the process alive, which matters because the
                // thread procedure loops forever.
                _connectorThread.IsBackground = true;
                _connectorThread.Name = "DevtoDM Cont. Connector";
                // Called before Start, so the new thread's first pass runs the start state;
                // _newStateObject chooses the processor.
                _SetCurrentState(_startState);

                _connectorThread.Start();
            }
        }

        /// <summary>
        /// Acts only when the reported status differs from the last one recorded, so a repeated
        /// notification of the same status is ignored entirely, including the event forwarding at
        /// the end.
        /// </summary>
        protected void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            if (_currentConnectionStatue != args.ConnectionStatus)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Dev Continuous connector enters ConnectionChanged event handler. Status: " + 
                                      args.ConnectionStatus.ToString());
                
                _currentConnectionStatue = args.ConnectionStatus;

                if (_currentConnectionStatue == ConnectionStatus.Connected)
                {
		    // Messages queued under the previous connection are dropped before the state machine
		    // starts or resumes.
		    if (_messageQueue.Count > 0)
                    {
                        _messageQueue.Clear();
                    }

                    // If the worker already exists this call does nothing; the worker keeps
                    // running in whatever state was last set.
                    _StartDevConnectorStateMachine();
                    _connectingStarted = false;
                }
                else if (_currentConnectionStatue == ConnectionStatus.Disconnected)
                {
		    // Stopping the timer first keeps a response timeout from triggering retries over a
		    // channel that is gone.
		    _StopResponseTimeoutTimer();

                    // Recovery runs only while a worker exists; after Disconnect or Uninitialize
                    // has cleared _connectorThread, a dropped connection is just recorded and
                    // reported.
                    if (_connectorThread != null)
                    { 
                        _transportChannel.Disconnect();

                        if (_messageQueue.Count > 0)
                        {
                            _messageQueue.Clear();
                        }

                        // The worker may be blocked in WaitAny inside some processor. Setting
                        // _communicationErrorEvent wakes it, that processor resets the event and
                        // returns, and the next loop pass runs the start processor because the
                        // state has just been switched to Start.
                        _SetCurrentState(_startState);
                        _communicationErrorEvent.Set();

                        // The handler's own thread pauses for one second before it tries to
                        // reconnect.
                        Thread.Sleep(1000);

                        // A reconnect is skipped when _connectingStarted shows that a connect
                        // attempt is already under way; the Connected branch resets that flag.
                        if (_connectingStarted == false)
                        { 
                            _ConnectTransportChannel();
                        }
                    }
                }

                // Forwarded for every real status change, whichever branch above ran.
                _FireConnectionStatusChangedEvent(args);
            }
        }

        /// <summary>
        /// Swaps CurrentStateObject for _newStateObject. The old state gets Exit and loses its
        /// MessageReceived, ExitState and ConnectionLost handlers, and the new one gains them, so
        /// only the active state can feed messages, exits and connection loss into the connector.
        /// Each processor calls this once, on the pass where CurrentStateObject does not yet match
        /// its own state.
        /// </summary>
        protected void _ActivateCurrentStateObject()
        {
            if (CurrentStateObject != null)
            {
                CurrentStateObject.Exit();
                CurrentStateObject.MessageReceived -= _CurrentStateMessageReceived;
                CurrentStateObject.ExitState -= _CurrentStateExitState;
                CurrentStateObject.ConnectionLost -= _ConnectionLost;
            }

            CurrentStateObject = _newStateObject;

            if (CurrentStateObject != null)
            {
                CurrentStateObject.MessageReceived += _CurrentStateMessageReceived;
                CurrentStateObject.ExitState += _CurrentStateExitState;
                CurrentStateObject.ConnectionLost += _ConnectionLost;
            }
        }

	/// <summary>
	/// Runs until it is aborted or a processor throws. Each pass calls one processor, which handles
	/// a single wait signal and returns, so a transition set during that signal takes effect on the
	/// next pass.
	/// </summary>
	private void _DevtoDMContinuousConnectorThreadProc()
        {
            try
            {
                while (true)
                {
                    // Dispatch uses _newStateObject, the requested state, while each processor
                    // checks CurrentStateObject, the state already entered; the gap between the
                    // two is what triggers a state's entry actions.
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
                    else if (_newStateObject is RequestObservationState)
                    {
                        _RequestObservationStateProcessor();
                    }
                    else if (_newStateObject is RequestQueuedEventState)
                    {
                        _RequestQueuedEventStateProcessor();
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
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DevtoDM continuous state process thread is aborted.");
            }
            catch (Exception ex)
            {
                // Any other exception ends the loop: the error is reported as StateMachineError,
                // logged, and the worker thread finishes; _connectorThread is left as it is.
                _FireWorkerThreadExceptionEvent( ConnectorExceptions.StateMachineError);
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
            }
        }

        /// <summary>
        /// Sends the DSTR01 that Hello state placed in _currentPendingMessage and waits for its
        /// acknowledgement. Success leads to Waiting; exhausted retries in _PerformTimedoutRecovery
        /// lead back to Start.
        /// </summary>
        protected void _DeviceStatusStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _deviceStatusState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Continuous Connector enters Device Status state.");
                _ActivateCurrentStateObject();

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status state send DSTR01 message.");
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                // _retryCount restarts at zero here so _PerformTimedoutRecovery counts only
                // resends of this DSTR01.
                _retryCount = 0;
            }

            // The index WaitAny returns is cast straight to ConnectorWaitEvents, so the order of
            // _connectorWaitHandles must match that enum's values. When several handles are
            // signalled, WaitAny returns the lowest index.
            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                // In this state the acknowledgement arrives as an exit of the state object, held
                // in _exitStateMessage rather than _receivedMessage. It is translated, reported,
                // and the DSTR01 is removed from the queue by reference, not by index.
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    _StopResponseTimeoutTimer();

                    var ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_exitStateMessage);
                    _NotifyMessageAcknowledged(ackMessageDO);

                    _messageQueue.Remove(_currentPendingMessage);
                    _currentPendingMessage = null;

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status State received ACK message, exit to Waiting State.");
                    _SetCurrentState(_waitingState);
                    
                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }

                    // Messages other than ENDR01 are forwarded while the state keeps waiting; the
                    // response timer is left running.
                    _NotifyMessageReceived();

                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    // Only the head of the queue is examined here. An ENDR01 there hands over to
                    // Terminate as the pending message; anything else stays queued until Waiting
                    // picks it up.
                    var pendingMessage = _messageQueue[0];
                    if (pendingMessage is ENDR01Message)
                    {
                        _currentPendingMessage = pendingMessage;
                        _SetCurrentState(_terminateState);
                        break;
                    }

                    break;

                // The error flag is only cleared. After a disconnect the handler has already
                // switched the state to Start, so the next pass enters Start instead of returning
                // here.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
            }
        
        }

        /// <summary>
        /// Answers a REQR01 request for test records. Each send signal picks the first queued
        /// OBSR01, OBSR02 or EOTR01 and sends it with a response timer; each ACK removes that entry
        /// and raises another send signal, so the queued records go out one at a time until the
        /// state object signals its exit and the connector returns to Waiting.
        /// </summary>
        protected void _RequestObservationStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _requestObservationState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Request Observation State.");
                _ActivateCurrentStateObject();
                // Entry sends nothing; the first record goes out only when a send signal arrives.
                CurrentStateObject.Enter();
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    // Any received message stops the response timer first, including those that
                    // get an escape reply below.
                    if (_receivedMessage is ACKR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Request Observation State received acknowlegment of test data.");
                        _LogTestRecordTransferDuration();

                        var ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);
                        
                        if (_currentPendingMessageIndex >= 0)  //only remove the message if it was retrieved from the message queue (not in INFO queue)
                        {
                            if (_messageQueue.Count > _currentPendingMessageIndex)
                            {
                                _messageQueue.RemoveAt(_currentPendingMessageIndex);
                                _currentPendingMessage = null;
                                _currentPendingMessageIndex = -1;
                            }
                        }

                            // Raising the send signal again makes the next pass pick the next
                            // record while the state is unchanged. Example: queue [EVSR01, OBSR01,
                            // EOTR01] sends OBSR01 at index 1; after its ACK the queue is [EVSR01,
                            // EOTR01] and the next pass sends EOTR01 at index 1.
                            if (_messageQueue.Count > 0)
                            {
                                _sendMessageEvent.Set();
                            }
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else
                    {
                        // Anything else is refused with an escape whose identifier comes from the
                        // translated message, telling the DM the device is busy with this
                        // exchange.
                        var temp = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                      temp.UniqueID, "Device is busy.");
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    // The pending message is cleared before the scan so that the check below tells
                    // whether this scan found a record; the first match in queue order wins, and
                    // items of other types before it are skipped.
                    _currentPendingMessage = null;
                    if (_messageQueue.Count > 0)
                    {
                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            if (_messageQueue[i] is OBSR01Message || _messageQueue[i] is OBSR02Message || _messageQueue[i] is EOTR01Message)
                            {
                                // The time is taken when a record is selected for sending; the ACK
                                // branch then calls _LogTestRecordTransferDuration.
                                _sendStartTime = DateTime.Now;
                             
                                _currentPendingMessage = _messageQueue[i];
                                _currentPendingMessageIndex = i;
                            
                                break;
                            }
                        }

                        // A message is sent with a response timer only when this scan selected
                        // one.
                        if (_currentPendingMessage != null)
                        {
                            CurrentStateObject.Send(_currentPendingMessage);
                            _StartResponseTimeoutTimer();
                            _retryCount = 0;
                        }
                        else
                        {
                            // When no record is queued, the first ENDR01 or ESCR01 in queue order
                            // is handled: ENDR01 moves to Terminate, ESCR01 is sent without
                            // starting the response timer.
                            POCT1Message pendingMessage = null;

                            for (int i = 0; i < _messageQueue.Count; i++)
                            {
                                pendingMessage = _messageQueue[i];
                                if (pendingMessage is ENDR01Message)
                                {
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    _SetCurrentState(_terminateState);
                                    return;
                                }

                                if (pendingMessage is ESCR01Message)
                                {
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                    return;
                                }
                            }
                        }
                    }

                    break;

                // On exit the message in flight, if any, is removed by reference and the indices
                // are reset before moving to Waiting.
                case ConnectorWaitEvents.ExitStateEvent:

                    _exitStateEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_currentPendingMessage != null)
                    {
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                        _currentPendingMessageIndex = -1;
                    }

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "\nDevice connector Request Observation State exits to Waiting State.");
                    _SetCurrentState(_waitingState);

                    break;
            }
        }

        /// <summary>
        /// Same flow as the Request Observation processor, but answers a REQR01 request for events:
        /// it selects the first queued EVSR01 or EOTR01 and does not record a send start time.
        /// </summary>
        protected void _RequestQueuedEventStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _requestQueuedEventState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Request Queued Event State.");
                _ActivateCurrentStateObject();

                CurrentStateObject.Enter();
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_receivedMessage is ACKR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Request Queued Event State received acknowlegment of event data.");

                        var ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);

                        // The entry is removed by index only when the index is set and still
                        // inside the queue. Example: index 2 with 3 queued messages removes item
                        // 2; with only 2 queued nothing is removed and the pending fields stay as
                        // they were.
                        if (_currentPendingMessageIndex >= 0)
                        {
                            if (_messageQueue.Count > _currentPendingMessageIndex)
                            {
                                _messageQueue.RemoveAt(_currentPendingMessageIndex);
                                _currentPendingMessage = null;
                                _currentPendingMessageIndex = -1;
                            }
                        }

                            if (_messageQueue.Count > 0)
                            {
                                _sendMessageEvent.Set();
                            }
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DevtoDM connector RequestQueuedEvent State send Escape message to DM.");
                        var temp = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                      temp.UniqueID, "Device is busy.");
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    //try to find out that message to be sent
                    _currentPendingMessage = null;
                    if (_messageQueue.Count > 0)
                    {
                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            if (_messageQueue[i] is EVSR01Message || _messageQueue[i] is EOTR01Message)
                            {
                                _currentPendingMessage = _messageQueue[i];
                                _currentPendingMessageIndex = i;
                                break;
                            }
                        }
                    }

                    // After a selected message is sent the case ends here, so the ENDR01 and
                    // ESCR01 fallback below runs only when no event was found.
                    if (_currentPendingMessage != null)
                    {
                        CurrentStateObject.Send(_currentPendingMessage);
                        _StartResponseTimeoutTimer();
                        _retryCount = 0;
                        break;
                    }

                    // The fallback takes the first ENDR01 or ESCR01 in queue order; ENDR01 moves
                    // to Terminate, ESCR01 is sent without a response timer.
                    if (_messageQueue.Count > 0)
                    {
                        POCT1Message pendingMessage = null;

                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            pendingMessage = _messageQueue[i];
                            if (pendingMessage is ENDR01Message)
                            {
                                _currentPendingMessage = pendingMessage;
                                _currentPendingMessageIndex = i;
                                _SetCurrentState(_terminateState);
                                return;
                            }
                            else if (pendingMessage is ESCR01Message)
                            {
                                _currentPendingMessage = pendingMessage;
                                _currentPendingMessageIndex = i;
                                CurrentStateObject.Send(_currentPendingMessage);
                                return;
                            }
                        }
                    }

                    break;

                case ConnectorWaitEvents.ExitStateEvent:

                    // The exit path removes the message in flight by reference, resets the indices
                    // and returns to Waiting.
                    _exitStateEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_currentPendingMessage != null)
                    {
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                        _currentPendingMessageIndex = -1;
                    }

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "\nDevice connector Request Queued Event State exits to Waiting State.");
                    _SetCurrentState(_waitingState);

                    break;
            }
        }

        /// <summary>
        /// Handles a directive from the DM. A START_CONTINUOUS directive is acknowledged here
        /// directly; other directives are forwarded, and a queued ACKR01 reply is sent before any
        /// other queued message. When the state object signals its exit, the handshake is marked
        /// done and _ManageSendQueue returns to Waiting.
        /// </summary>
        protected void _DirectiveStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _directiveState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Directive State.");
                _ActivateCurrentStateObject();

                CurrentStateObject.Enter();
                // A start-continuous directive that led here is still in _receivedMessage; raising
                // the event makes this state acknowledge it on its first wait.
                if (_receivedMessage is DTVR01Message && ((DTVR01Message) _receivedMessage).Directive.CommandCode.V == "START_CONTINUOUS")
                {
                    _receivedMessageEvent.Set();
                }
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        // A queued ACKR01 takes priority over everything else in the queue.
                        int ackIndex = _FindACKR01MessageIndex();
                        if (ackIndex >= 0)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Send Ack to DM for the received device directive message.");
                            _currentPendingMessageIndex = ackIndex;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                            // The ACKR01 is sent without a response timer and stays queued; it is
                            // removed only when the exit path calls _ManageSendQueue with the
                            // index recorded here.
                            CurrentStateObject.Send(_currentPendingMessage);
                        }
                        else
                        {
                            POCT1Message pendingMessage;
                            for (int i = 0; i < _messageQueue.Count; i++)
                            {
                                pendingMessage = _messageQueue[i];
                                if (pendingMessage is ENDR01Message)
                                {
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    _SetCurrentState(_terminateState);
                                    return;
                                }

                                if (pendingMessage is ESCR01Message)
                                {
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                    return;
                                }
                            }
                        }
                    }

                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    // Setting the flag lets Waiting raise send signals by itself whenever messages
                    // are queued, on entry and after each _ManageSendQueue.
                    _handShackingDone = true;

                    _ManageSendQueue();

                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    // The reply is built in place, an Accept whose AckControlID is the directive's
                    // control id, translated to an ACKR01 and sent directly without going through
                    // the queue or a response timer.
                    if (_receivedMessage is DTVR01Message && ((DTVR01Message) _receivedMessage).Directive.CommandCode.V == "START_CONTINUOUS")
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector received Start continuous message in Directive state.");
                        var ackMessageDO = new AckDMLDO {TypeCode = AckTypeCode.Accept, AckControlID = _receivedMessage.Header.ControlId.V};
                        var newReceivedMessage = (ACKR01Message)_messageTranslator.ConvertISMessageToPOCT1Message(ackMessageDO);
                        CurrentStateObject.Send(newReceivedMessage);
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Acknowledged Start continuous message.");
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else if (_receivedMessage is DTVR01Message || _receivedMessage is DTVR02Message)
                    {
                        // Other directives are passed on; if an ACKR01 reply is queued afterwards,
                        // the send branch above sends it before anything else.
                        _NotifyMessageReceived();
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector received message in Directive state.");
                        var temp = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                      temp.UniqueID, "Device is busy.");
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();

                    break;

                case ConnectorWaitEvents.TimedoutEvent:
                    // No response timer is started in this state, so a timeout signal here is only
                    // cleared and logged.
                    _timeoutEvent.Reset();

                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid timeout event triggered in Directive state.");
                    break;
            }
        }

        /// <summary>
        /// Sends the EVSR01 that Waiting selected at the head of the queue and waits for the DM's
        /// reply. An ACK or an ESCR01 reply both end the exchange through _ManageSendQueue, which
        /// removes the event and returns to Waiting; exhausted retries also return to Waiting.
        /// </summary>
        protected void _EventStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _eventState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Event State.");
                _ActivateCurrentStateObject();

                Thread.Sleep(1000);  //wait for   a while before send InfoResponse
                // The pending event is sent on entry with a fresh response timer and retry count.
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                _retryCount = 0;
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_receivedMessage is ACKR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Event State received ACK from DM.");
                        var ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);
                        
                        // _ManageSendQueue removes the event at the index Waiting recorded, 0,
                        // switches to Waiting and raises a send signal if the handshake is done
                        // and more messages are queued.
                        _ManageSendQueue();
                    }
                    else if (_receivedMessage is ESCR01Message)
                    {
                        // An escape reply ends the exchange the same way as an ACK, but nothing is
                        // reported as acknowledged.
                        _ManageSendQueue();
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DevtoDM connector Event State send Escape message to DM.");
                        var temp = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                      temp.UniqueID, "Invalid message received in Event State.");
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:

                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.SendMessageEvent:

                    _sendMessageEvent.Reset();

                    //check if anything needs to be sent
                    POCT1Message sendMessage = null;
                    // While the event waits for its reply, only the first ENDR01 or ESCR01 in
                    // queue order is acted on; other queued messages wait for Waiting.
                    for (int i = 0; i < _messageQueue.Count; i++)
                    {
                        sendMessage = _messageQueue[i];
                        if (sendMessage is ENDR01Message)
                        {
                            _currentPendingMessage = sendMessage;
                            _currentPendingMessageIndex = i;
                            _SetCurrentState(_terminateState);
                            return;
                        }
                        else if (sendMessage is ESCR01Message)
                        {
                            _currentPendingMessage = sendMessage;
                            _currentPendingMessageIndex = i;
                            CurrentStateObject.Send(_currentPendingMessage);
                            return;
                        }
                    }

                    break;

                // An exit signalled by the state object also goes through _ManageSendQueue,
                // removing the event and returning to Waiting.
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    _ManageSendQueue();

                    break;
            }
        }

        /// <summary>
        /// Sends the HELR01 that Start selected and waits for its reply. An ACK or NAK removes the
        /// HELR01 and is reported, while the state stays in Hello until a DSTR01 is queued, at
        /// which point this processor signals its own exit and moves to Device Status.
        /// </summary>
        protected void _HelloStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _helloState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Continuous Connector enters Hello state.");
                _ActivateCurrentStateObject();

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state send HELR01 message.");
		// The worker pauses two seconds before the first send of the HELR01.
		Thread.Sleep(2000);
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                _retryCount = 0;
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    // This processor raises the exit itself in its send branch once a DSTR01 is
                    // queued, so the DSTR01 already stored in _currentPendingMessage is what
                    // Device Status sends on entry.
                    _SetCurrentState(_deviceStatusState);

                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_receivedMessage is ENDR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello State received ENDR01 message, exits to Terminate State.");
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else if (_receivedMessage is ACKR01Message)
                    {
                        // Accept and reject are handled alike apart from the log text: the HELR01
                        // is removed from the queue by reference and the acknowledgement is
                        // reported. If the translation yields null, nothing further happens.
                        var ackMDO = (AckDMLDO) _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        if (ackMDO != null)
                        {
                            if (ackMDO.TypeCode == AckTypeCode.Accept)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello State received ACK message, notify connectivity.");
                            }
                            else
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello State received NAK message, notify connectivity.");
                            }

                            _messageQueue.Remove(_currentPendingMessage);
                            _currentPendingMessage = null;
                            _NotifyMessageAcknowledged(ackMDO);
                            break;
                        }
                    }
                    else
                    {
                        // Messages other than ENDR01 and ACKR01 are discarded here and not
                        // forwarded.
                        _receivedMessage = null;
                        break;
                    }

                    break;

                case ConnectorWaitEvents.SendMessageEvent:

                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        POCT1Message pendingMessage = null;
                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            if (_messageQueue[i] is DSTR01Message)
                            {
                                // The first DSTR01 in queue order is chosen, and its index is
                                // recorded for the removals that follow later.
                                pendingMessage = _messageQueue[i];
                                _currentPendingMessageIndex = i;
                                break;
                            }
                        }
                    
                        if (pendingMessage != null)
                        {
                            _currentPendingMessage = pendingMessage;
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello State received send request of DeviceStatus message, exit to DeviceStatus state.");
                            _exitStateEvent.Set();
                            break;
                        }

                        // Without a DSTR01, only the head of the queue is checked, for an ENDR01;
                        // the response timer is stopped before handing over to Terminate.
                        pendingMessage = _messageQueue[0];
                        if (pendingMessage is ENDR01Message)
                        {
                            _StopResponseTimeoutTimer();
                            _currentPendingMessage = pendingMessage;
                            _SetCurrentState(_terminateState);
                            break;
                        }
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
            }
        }

        /// <summary>
        /// Sends the OBSR01 or OBSR02 that Waiting selected at the head of the queue and waits for
        /// its reply. An ACK logs the transfer duration, is reported and ends the exchange through
        /// _ManageSendQueue; an ESCR01 reply ends it the same way without a report.
        /// </summary>
        protected void _ObservationStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _observationState)
            {
                _ActivateCurrentStateObject();

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Observation State and send test data.");

                // The start time is taken just before the first send; the ACK branch then calls
                // _LogTestRecordTransferDuration.
                _sendStartTime = DateTime.Now;
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                _retryCount = 0;
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    if (_receivedMessage is ACKR01Message)
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Observation State received acknowlegment of test data.");

                        _LogTestRecordTransferDuration();

                        var ackMessageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackMessageDO);

                        // _ManageSendQueue removes the observation at the index Waiting recorded,
                        // 0, switches to Waiting and raises a send signal if the handshake is done
                        // and more messages are queued.
                        _ManageSendQueue();
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    else if (_receivedMessage is ESCR01Message)
                    {
                        _ManageSendQueue();
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DevtoDM connector Observation State send Escape message to DM.");
                        var temp = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        // Unexpected messages get an escape reply, while the observation stays
                        // pending with its timer stopped.
                        _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                      temp.UniqueID, "Invalid message received in Observation State.");
                    }

                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:

                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.SendMessageEvent:

                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        POCT1Message pendingMessage = null;
                        // Only the first ENDR01 or ESCR01 in queue order is acted on while the
                        // observation awaits its reply; an ENDR01 stops the response timer before
                        // moving to Terminate.
                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            pendingMessage = _messageQueue[i];
                            if (pendingMessage is ENDR01Message)
                            {
                                _StopResponseTimeoutTimer();
                                _currentPendingMessage = pendingMessage;
                                _currentPendingMessageIndex = i;
                                _SetCurrentState(_terminateState);
                                return;
                            }

                            if (pendingMessage is ESCR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Observation state send ESCR01 message.");
                                _currentPendingMessage = pendingMessage;
                                _currentPendingMessageIndex = i;
                                CurrentStateObject.Send(_currentPendingMessage);
                                return;
                            }
                        }
                    }

                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    // An exit signalled by the state object removes the observation and returns to
                    // Waiting through _ManageSendQueue.
                    _exitStateEvent.Reset();
                    _ManageSendQueue();
                    break;
            }
        }

        /// <summary>
        /// Idle state before the hello exchange. A send signal while connected looks for a queued
        /// HELR01 and, if one is pending, signals this processor's own exit so the next pass moves
        /// to Hello; an ENDR01 at the head of the queue, or a received ENDR01, moves to Terminate.
        /// </summary>
        protected void _StartStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _startState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Start State.");

                // The handshake flag is cleared on every entry to Start, so Waiting will not raise
                // send signals by itself until a Directive exit sets it again.
                _handShackingDone = false;

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    _SetCurrentState(_helloState);
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();

                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    // Send signals are ignored unless the last recorded status is Connected.
                    if (_currentConnectionStatue == ConnectionStatus.Connected)
                    {
                        if (_messageQueue.Count > 0)
                        {
                            for (int i = 0; i < _messageQueue.Count; i++)
                            {
                                // The first HELR01 in queue order becomes the pending message; its
                                // index is not recorded.
                                if (_messageQueue[i] is HELR01Message)
                                {
                                    _currentPendingMessage = _messageQueue[i];
                                    break;
                                }
                            }



                            // This test reads _currentPendingMessage, which the scan above only
                            // sets and never clears, so a value left from an earlier state also
                            // leads to Hello.
                            if (_currentPendingMessage != null)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Start State received send request of Hello message, exit to Hello state.");
                                _exitStateEvent.Set();
                                break;
                            }

                            // Without a HELR01, only the head of the queue is checked for an
                            // ENDR01.
                            POCT1Message pendingMessage = _messageQueue[0];
                            if (pendingMessage is ENDR01Message)
                            {
                                _currentPendingMessage = pendingMessage;
                                _SetCurrentState(_terminateState);
                                break;
                            }
                        }
                    }
                    break;

                case ConnectorWaitEvents.TimedoutEvent:
                    // No response timer is started in this state, so a timeout signal is only
                    // cleared and logged.
                    _timeoutEvent.Reset();

                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid timeedout event triggered in Start state.");

                    break;
            }
        }

        /// <summary>
        /// Ends the session. When _currentPendingMessage is null the DM started the termination:
        /// the received ENDR01, if any, is answered and the reconnect decision taken from its
        /// reason. Otherwise the device started it: the queued ENDR01 is sent with a response timer
        /// and the DM's ACK completes the exchange.
        /// </summary>
        protected void _TerminateStateProcessor()
        {
            int trigger;
            if (CurrentStateObject != _terminateState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Terminate State.");
                _ActivateCurrentStateObject();

                if (_messageQueue.Count > 0)
                {
                    // The queue is cleared on entry, but the ENDR01 chosen by the previous state
                    // stays referenced by _currentPendingMessage and is still sent below.
                    _messageQueue.Clear();
                }

                if (_currentPendingMessage == null)
                {
                    CurrentStateObject.Enter();
                    _reconnect = false;

                    if (_receivedMessage != null)
                    {
                        var terminateMDO = (TerminateDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                        // Only these two termination reasons set _reconnect; the exit path then
                        // calls _ConnectionLost to start recovery.
                        if (terminateMDO.TerminateReason == TerminateReason.host_is_turning_off ||
                            terminateMDO.TerminateReason == TerminateReason.host_is_shutting_down)
                        {
                            _reconnect = true;
                        }

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Terminate State send ACKR01 message.");
                        // The response is built from the control id of the received ENDR01 and
                        // sent directly, without a response timer.
                        var terminateResponse = _CreateTerminateResponse(_receivedMessage.Header.ControlId.V);
                        CurrentStateObject.Send(terminateResponse);
                    }
                    else //dm is shutting down
                    {
                        // With nothing to answer, the exit is signalled at once, so the first wait
                        // returns to Start.
                        _exitStateEvent.Set();
                    }
                }
                else
                {
                    // The device-initiated ENDR01 gets a fresh response timer and retry count;
                    // timeouts are handled by _PerformTimedoutRecovery, which gives up to Waiting.
                    CurrentStateObject.Enter(_currentPendingMessage);
                    _StartResponseTimeoutTimer();
                    _retryCount = 0;
                }
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.TimedoutEvent:
                    _PerformTimedoutRecovery();
                    return;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    // An ACK stops the timer. Only an Accept returns to Start, but
                    // _terminationCompletedEvent is set for a reject as well.
                    if (_receivedMessage is ACKR01Message)
                    {
                        _StopResponseTimeoutTimer();

                        var ackMDO = (AckDMLDO) _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        if (ackMDO != null)
                        {
                            if (ackMDO.TypeCode == AckTypeCode.Accept)
                            {
                                _currentPendingMessage = null;
                                _SetCurrentState(_startState);
                            }
                        }
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Terminate State received ACK message from DM, termination process is completed.");
                        _terminationCompletedEvent.Set();
                    }
                    else
                    {
                        // Any other message is forwarded unchanged.
                        _NotifyMessageReceived();
                    }

                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    // The exit path always returns to Start, and additionally reports connection
                    // loss when the DM's termination reason asked for a reconnect.
                    _SetCurrentState(_startState);

                    if (_reconnect == true)
                    {
                        _ConnectionLost();
                    }
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Terminate State sent ACK message to the DM, termination process is completed.");
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    // Queued sends are not processed while terminating; the signal is only
                    // cleared.
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Invalid send message event triggered in Terminate state.");
                    break;

            }
        }

        /// <summary>
        /// Handles an operator or patient list update from the DM. A queued ACKR01 reply is sent
        /// before any other message, the sent entry is removed when the next message arrives, and
        /// the state object's exit returns to Waiting through _ManageSendQueue.
        /// </summary>
        protected void _UpdateListStateProcessor()
        {
            int trigger;

            if (CurrentStateObject != _updateListState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters UpdateList State.");
                _ActivateCurrentStateObject();

                CurrentStateObject.Enter();
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.ExitStateEvent:
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector exists UpdateList state.");
                    _exitStateEvent.Reset();

                    _ManageSendQueue();

                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();

                    if (_messageQueue.Count > 0)
                    {
                        // A queued ACKR01 takes priority; it is sent without a response timer and
                        // stays queued until a received message or the exit removes it.
                        int ackIndex = _FindACKR01MessageIndex();
                        if (ackIndex >= 0)
                        {
                            _currentPendingMessageIndex = ackIndex;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector UpdateList state send ACKR01 message.");
                            CurrentStateObject.Send(_currentPendingMessage);
                        }
                        else
                        {
                            POCT1Message pendingMessage;
                            for (int i = 0; i < _messageQueue.Count; i++)
                            {
                                pendingMessage = _messageQueue[i];
                                if (pendingMessage is ENDR01Message)
                                {
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    _SetCurrentState(_terminateState);
                                    return;
                                }

                                if (pendingMessage is ESCR01Message)
                                {
                                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector UpdateList state send ESCR01 message.");
                                    _currentPendingMessage = pendingMessage;
                                    _currentPendingMessageIndex = i;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                    return;
                                }
                            }
                        }
                    }

                    break;

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    _receivedMessageEvent.Reset();

                    // The entry sent last is removed by index as soon as any message arrives,
                    // before that message is examined; _currentPendingMessage itself is left set.
                    if (_currentPendingMessage != null && _currentPendingMessageIndex >= 0)
                    {
                        _messageQueue.RemoveAt(_currentPendingMessageIndex);
                        _currentPendingMessageIndex = -1;
                    }

                    if (_receivedMessage is ENDR01Message)
                    {
                        _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    }

                    // Every received message is forwarded, including an ENDR01 after the switch to
                    // Terminate.
                    _NotifyMessageReceived();
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.TimedoutEvent:
                    _timeoutEvent.Reset();

                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in UpdateList state.");
                    break;
            }
        }

        /// <summary>
        /// Idle state between exchanges, and the only one that starts observation, event, list
        /// update and directive exchanges. Received messages select the next state by type; send
        /// signals pick the next queued message, preferring an ENDR01 or ESCR01 anywhere in the
        /// queue over the head of the queue.
        /// </summary>
        protected virtual void _WaitingStateProcessor()
        {
            int trigger;
            bool processMessage;
            BaseISMessageDO message;
            string uniqueID;

            if (CurrentStateObject != _waitingState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector enters Waiting State.");

                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                if (_handShackingDone && _messageQueue.Count > 0)  //after ACK message
                {
                    // After a one-second pause the processor raises its own send signal, so queued
                    // messages start moving without waiting for the code that queued them.
                    Thread.Sleep(1000);
                    _sendMessageEvent.Set();
                }
            }

            trigger = WaitHandle.WaitAny(_connectorWaitHandles);

            switch ((ConnectorWaitEvents)trigger)
            {
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    processMessage = true;
                    _receivedMessageEvent.Reset();

                    // List messages start an update exchange; processMessage stays true, so they
                    // are also forwarded below.
                    if (_receivedMessage is OPLR01Message ||
                        _receivedMessage is OPLR02Message ||
                        _receivedMessage is PTLR01Message ||
                        _receivedMessage is PTLR02Message)
                    {
                        _StopWaitingStatePinging();
                        _SetCurrentState(_updateListState);
                    }
                    else if (_receivedMessage is DTVR01Message || _receivedMessage is DTVR02Message)
                    {
                        _StopWaitingStatePinging();

                        // START_CONTINUOUS is not forwarded; Directive state sees it still in
                        // _receivedMessage and acknowledges it itself on entry.
                        if (_receivedMessage is DTVR01Message && ((DTVR01Message) _receivedMessage).Directive.CommandCode.V == "START_CONTINUOUS")
                        {
                            processMessage = false;
                        }

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to Directive State.");
                        _SetCurrentState(_directiveState);
                    }
                    else if (_receivedMessage is REQR01Message)
                    {
                        // Only TestRecord and Event requests change state; a request with any
                        // other code, or one that translates to null, is still forwarded and the
                        // state stays Waiting.
                        message = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        if (message != null)
                        {
                            if (((RequestDMLDO) message).RequestCode == RequestCode.TestRecord)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to RequestObservation State.");
                                _StopWaitingStatePinging();
                                _SetCurrentState(_requestObservationState);
                            }
                            else if (((RequestDMLDO) message).RequestCode == RequestCode.Event)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to RequestQueuedEvent State.");
                                _StopWaitingStatePinging();
                                _SetCurrentState(_requestQueuedEventState);
                            }
                        }
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        // An ENDR01 from the DM is also forwarded, since processMessage remains
                        // true.
                        _StopWaitingStatePinging();

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to Terminate State.");
                        _currentPendingMessage = null;

                        _SetCurrentState(_terminateState);
                    }
                    else
                    {
                        // Neither escapes nor unknown messages are forwarded from here; unknown
                        // ones get an escape reply.
                        processMessage = false;
                        if (_receivedMessage is ESCR01Message)
                        {
                            //do nothing, handle in base class
                        }
                        else
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State received unknown message.");
                            // A fresh GUID is used as identifier when there is no received message
                            // to take one from.
                            uniqueID = Guid.NewGuid().ToString();
                            if (_receivedMessage != null)
                            {
                                var tempMDO = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                                uniqueID = tempMDO.UniqueID;
                            }

                            _SendEscapeMessage(TopicEscapeDetailCode.InvalidMessageFormat,
                                          uniqueID, "Invalid Message received in Waiting State.");
                        }
                    }

                    if (processMessage == true)
                    {
                        _NotifyMessageReceived();
                    }
                    break;

                case ConnectorWaitEvents.SendMessageEvent:
                    POCT1Message pendingMessage;

                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        // The whole queue is scanned for the first ENDR01 or ESCR01 before the
                        // head is considered. Example: queue [OBSR01, ESCR01] sends the ESCR01 at
                        // index 1 first, and the OBSR01 waits for the next send signal.
                        _currentPendingMessageIndex = -1;
                        pendingMessage = null;
                        for (int i = 0; i < _messageQueue.Count; i++)
                        {
                            pendingMessage = _messageQueue[i];
                            if (pendingMessage is ENDR01Message)
                            {
                                _currentPendingMessageIndex = i;
                                break;
                            }

                            if (pendingMessage is ESCR01Message)
                            {
                                _currentPendingMessageIndex = i;
                                break;
                            }
                        }

                        if (_currentPendingMessageIndex >= 0) //found ENDR01 or ESCR01 in message queue
                        {
                            // pendingMessage still holds the entry at which the scan stopped,
                            // which is the ENDR01 or ESCR01 found.
                            _currentPendingMessage = pendingMessage;
                            if (pendingMessage is ENDR01Message)
                            {
                                _StopWaitingStatePinging();
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to Terminate State.");
                                _SetCurrentState(_terminateState);
                            }
                            else if (pendingMessage is ESCR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State send Escape message.");
                                CurrentStateObject.Send(_currentPendingMessage);
                                // The escape is sent once, without a response timer, and
                                // _ManageSendQueue removes it at once and raises a new send signal
                                // if the handshake is done and more messages are queued.
                                _ManageSendQueue();
                            }
                        }
                        else
                        {
                            // With no ENDR01 or ESCR01 queued, the head of the queue decides the
                            // next exchange, and index 0 is what the Observation and Event
                            // exchanges later remove.
                            _currentPendingMessageIndex = 0;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                            if (_currentPendingMessage is OBSR01Message || _currentPendingMessage is OBSR02Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to Observation State.");
                                _StopWaitingStatePinging();
                                _SetCurrentState(_observationState);
                            }
                            else if (_currentPendingMessage is EVSR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device connector Waiting State exits to Event State.");
                                _StopWaitingStatePinging();
                                _SetCurrentState(_eventState);
                            }
                            else
                            {
                                // Any other message type at the head is removed unsent by
                                // _ManageSendQueue, which also re-raises the send signal when the
                                // handshake is done and more messages remain.
                                _ManageSendQueue();
                            }
                        }
                    }
                    break;

                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;

                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    // Waiting signals no exit of its own, so the signal is only cleared and
                    // logged.
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid exit state event triggered in Waiting state.");
                    break;

                case ConnectorWaitEvents.TimedoutEvent:
                    _timeoutEvent.Reset();

                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid timeout event triggered in Waiting state.");
                    break;

            }
        }

	/// <summary>
	/// Ends an exchange: clears the message in flight, removes its queue entry when the recorded
	/// index is still in range, switches to Waiting and, once the handshake is done, raises a send
	/// signal if anything is left. When _currentPendingMessage is already null, the queue and index
	/// are left untouched.
	/// </summary>
	protected void _ManageSendQueue()
        {
            if (_currentPendingMessage != null) //remove only after data has been sent. If there is no data to be sent, remove it now.
            {
                _currentPendingMessage = null;
                // Example: index 0 with queue [OBSR01, EVSR01] removes OBSR01 and resets the
                // index; an index of -1, or one past the end of the queue, removes nothing and
                // leaves the index as it was.
                if (_currentPendingMessageIndex > -1 && _messageQueue.Count > _currentPendingMessageIndex)
                {
                    _messageQueue.RemoveAt(_currentPendingMessageIndex);
                    _currentPendingMessageIndex = -1;
                }
            }

            _SetCurrentState(_waitingState);

            // Because Waiting is entered first, the raised send signal is handled by the waiting
            // processor on a later pass.
            if (_handShackingDone && _messageQueue.Count > 0)
            {
                _sendMessageEvent.Set();
            }
        }
        
        /// <summary>
        /// Stops both keep-alive timers of the waiting state, so keep-alive pinging does not
        /// continue while the connector is busy in another state.
        /// </summary>
        protected void _StopWaitingStatePinging()
        {
            _waitingState._StopKeepAliveTimer();
            _waitingState._StopKeepAliveResponseTimer();
        }

        /// <summary>
        /// Called on a response timeout. It resends the message in flight until MaximumRetry
        /// resends have been made; after that it reports a NAK for the message, removes it from the
        /// queue, moves to a fallback state chosen by the current state and reports connection
        /// loss.
        /// </summary>
        protected void _PerformTimedoutRecovery()
        {
            _timeoutEvent.Reset();

            // With no message in flight the timeout is only cleared and nothing else changes.
            if (_currentPendingMessage != null)
            {
                _retryCount++;
                // _retryCount is zeroed whenever a message is first sent. Example: MaximumRetry 3
                // gives the first send plus three resends on timeouts 1 to 3; on the fourth
                // timeout _retryCount is 4 and the message is given up.
                if (_retryCount <= POCT1ConfigDO.MaximumRetry)
                {
                    CurrentStateObject.Send(_currentPendingMessage);
                    _StartResponseTimeoutTimer();
                }
                else  //tried max retry, fire an event and change state
                {
                    string extraDescription = "Host failed to response message after retries.";

                    // Observation, Event and Terminate fall back to Waiting; Hello, Device Status
                    // and Request Observation fall back to Start. Other states, such as Request
                    // Queued Event, keep their state.
                    if (CurrentStateObject is ObservationState)
                    {
                        extraDescription = "Host fails to response Observation data.";
                        _SetCurrentState(_waitingState);
                    }
                    else if (CurrentStateObject is EventState)
                    {
                        extraDescription = "Host fails to respond Event data.";
                        _SetCurrentState(_waitingState);
                    }
                    else if (CurrentStateObject is TerminateState)
                    {
                        extraDescription = "Host fails to respond Terminate command.";
                        _SetCurrentState(_waitingState);
                    }
                    else if (CurrentStateObject is HelloState)
                    {
                        extraDescription = "Host fails to respond Hello message.";
                        _SetCurrentState(_startState);
                    }
                    else if (CurrentStateObject is DeviceStatusState)
                    {
                        extraDescription = "Host fails to respond Device Status message.";
                        _SetCurrentState(_startState);
                    }
                    else if (CurrentStateObject is RequestObservationState)
                    {
                        extraDescription = "Host fails to respond requested Observation data.";
                        _SetCurrentState(_startState);
                    }

                    if (extraDescription.Length > 0)
                    {
                        // A reject with ServerInternalError and the NoACK code as its description
                        // is reported against the control id of the message that got no answer.
                        _nakMessageDO = new AckDMLDO
                        {
                            TypeCode = AckTypeCode.Reject,
                            ErrorDetailCode = ErrorDetailCode.ServerInternalError,
                            ErrorDescription = SendCode.NoACK.ToString(),
                            AckControlID = _currentPendingMessage.Header.ControlId.V
                        };

                        _NotifyMessageAcknowledged(_nakMessageDO);
                        // The message leaves the queue by reference, so it is not sent again after
                        // the connection recovers.
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                    }

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Failed to receive ACK message from DM after retried SendMessage.");
                    // Connection loss is reported on every exhausted retry, after the state change
                    // and the NAK report.
                    _ConnectionLost();
                }
            }
        }
    }
}
