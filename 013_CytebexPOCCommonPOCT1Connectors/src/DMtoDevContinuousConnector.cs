/*
 * Runs the data-manager side of a POCT1 continuous-mode conversation as a state machine on one
 * background thread. Initialize builds eleven state objects that share the transport channel,
 * message translator and config. Connect or a CONNECTED report starts the thread. Each loop pass
 * picks a processor from the type of _newStateObject. A processor activates and enters its state
 * on first arrival, then blocks on the connector's wait handles and handles one event. Processors
 * share the outgoing _messageQueue, the pending message and its queue index, the last received and
 * exit messages, the retry count and the response timer. A transition asked for with
 * _SetCurrentState only takes effect on the next loop pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.TransportChannels;

namespace Cytebex.POC.Common.POCT1Connectors {
    /// <summary>
    /// Each processor moves between states only by calling _SetCurrentState and returning. The next
    /// pass of the thread loop then runs the processor for the new state, which sees that
    /// CurrentStateObject differs from its own state and runs its entry block once.
    /// </summary>
    public class DMtoDevContinuousConnector : BaseConnector {
        #region <<<<<<    VARIABLES   >>>>>
        /// <summary>
        /// One object per state, all built in _InitializeConnector and set to null in
        /// _UninitializeConnector. Processors compare CurrentStateObject with these references to
        /// tell a first arrival in a state from a later loop pass.
        /// </summary>
        protected DeviceStatusState _deviceStatusState;
        protected DirectiveState _directiveState;
        protected EventState _eventState;
        protected HelloState _helloState;
        protected ObservationState _observationState;
        protected RequestObservationState _requestObservationState;
        protected RequestQuedEventState _requestQueuedEventState;
        public StartState _startState;
        protected TerminateState _terminateState;
        protected UpdateListState _updateListState;
        protected WaitingState _waitingState;

        /// <summary>
        /// Lets only one operator or patient list message be outstanding in UpdateList state. It is
        /// cleared on entry and after each list send, and set only when an ACKR01 arrives, so the
        /// next list item waits for the device's acknowledgment.
        /// </summary>
        private bool _readyToSendNextUpdate = false;

        #endregion

        #region <<<<<<    Public Methods    >>>>>
        /// <summary>
        /// The states are built and the connection handler is hooked only when base initialization
        /// succeeds, and the base result is returned unchanged. A false result leaves no state
        /// objects and no handler.
        /// </summary>
        public override bool Initialize(ConnectorConfigDO configDO) {
            bool ret = base.Initialize(configDO);
            if (ret) {
                _InitializeConnector();
                // Hooked after the states exist, because the handler reads _startState and may
                // start the worker thread.
                _transportChannel.OnConnectionChanged += _TransportChannelOnConnectionChanged;
            }
            return ret;
        }
        
        /// <summary>
        /// Teardown runs in reverse: unhook the states' MessageReceived, unhook the connection
        /// handler, terminate the states, stop the thread, then let the base class release its part
        /// last.
        /// </summary>
        public override void Uninitialize() {
            if (_listStateObjects != null) {
                // Unhooking first means a message that arrives while the states are being
                // terminated no longer reaches _OnMessageReceived.
                _listStateObjects.ForEach(item => item.MessageReceived -= _OnMessageReceived);
            }
            if (_transportChannel != null) {
                _transportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;
            }
            _UninitializeConnector();
            if (_connectorThread != null) {
                // Abort raises ThreadAbortException inside the worker. The thread procedure
                // catches it and logs it, and setting the field to null lets a later Connect build
                // a new thread.
                _connectorThread.Abort();
                _connectorThread = null;
            }
			base.Uninitialize();
        }

        /// <summary>
        /// The state machine starts only after base.Connect succeeds. On failure the method returns
        /// false and starts no thread.
        /// </summary>
        public override bool Connect() {
            bool ret = false;
            if (base.Connect()) {
                _StartDMConnectorStateMachine();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// The terminate sequence runs while the worker thread and the base connection are still in
        /// place. The thread is stopped only after that, and base.Disconnect runs last.
        /// </summary>
        public override void Disconnect() {
            _PerformTerminateSequence();
            if (_connectorThread != null) {
                _connectorThread.Abort();
                _connectorThread = null;
            }
            base.Disconnect();
        }
        #endregion

        #region  <<<<<<  Private Methods    >>>>>
        /// <summary>
        /// Every state gets the same transport channel, translator and POCT1ConfigDO, so they all
        /// send through one channel and one set of limits. The states are added to
        /// _listStateObjects in a fixed order. That list is used afterwards only to hook and unhook
        /// MessageReceived.
        /// </summary>
        private void _InitializeConnector() {
            _startState = new StartState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Start State"
            };
            _listStateObjects.Add(_startState);

            _helloState = new HelloState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Hello State"
            };
            _listStateObjects.Add(_helloState);

            _deviceStatusState = new DeviceStatusState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Device Status State"
            };
            _listStateObjects.Add(_deviceStatusState);

            _requestObservationState = new RequestObservationState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Request Observation State"
            };
            _listStateObjects.Add(_requestObservationState);

            _requestQueuedEventState = new RequestQuedEventState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Request Queued Event State"
            };
            _listStateObjects.Add(_requestQueuedEventState);

            _waitingState = new WaitingState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Waiting State"
            };
            _listStateObjects.Add(_waitingState);

            _observationState = new ObservationState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Observation State"
            };
            _listStateObjects.Add(_observationState);

            _eventState = new EventState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Event State"
            };
            _listStateObjects.Add(_eventState);

            _updateListState = new UpdateListState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Update List State"
            };
            _listStateObjects.Add(_updateListState);

            _directiveState = new DirectiveState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Directive State"
            };
            _listStateObjects.Add(_directiveState);

            _terminateState = new TerminateState {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Termiante State"
            };
            _listStateObjects.Add(_terminateState);

            // Every state, active or not, forwards MessageReceived to _OnMessageReceived.
            // _ActivateCurrentStateObject adds a separate set of handlers for the active state
            // only.
            _listStateObjects.ForEach(item => item.MessageReceived += _OnMessageReceived);

            // The thread's first loop pass dispatches on _newStateObject, so setting it here makes
            // the Start processor run first.
            _newStateObject = _startState;
        }

        /// <summary>
        /// Each state is terminated and its field set to null behind a null check, so a second
        /// call, or a call after a failed Initialize, does nothing for states already gone.
        /// </summary>
        private void _UninitializeConnector() {
            if (_startState != null) {
                _startState.Terminate();
                _startState = null;
            }

            if (_helloState != null) {
                _helloState.Terminate();
                _helloState = null;
            }

            if (_deviceStatusState != null) {
                _deviceStatusState.Terminate();
                _deviceStatusState = null;
            }

            if (_requestObservationState != null) {
                _requestObservationState.Terminate();
                _requestObservationState = null;
            }

            if (_requestQueuedEventState != null) {
                _requestQueuedEventState.Terminate();
                _requestQueuedEventState = null;
            }

            if (_waitingState != null) {
                _waitingState.Terminate();
                _waitingState = null;
            }

            if (_observationState != null) {
                _observationState.Terminate();
                _observationState = null;
            }

            if (_eventState != null) {
                _eventState.Terminate();
                _eventState = null;
            }

            if (_updateListState != null) {
                _updateListState.Terminate();
                _updateListState = null;
            }

            if (_directiveState != null) {
                _directiveState.Terminate();
                _directiveState = null;
            }

            if (_terminateState != null) {
                _terminateState.Terminate();
                _terminateState = null;
            }
        }

        /// <summary>
        /// Does nothing while a worker thread exists. Connect and the CONNECTED handler can both
        /// call it, and only the first call builds a thread. Disconnect and Uninitialize set the
        /// field to null, which lets the next call build a fresh one.
        /// </summary>
        private void _StartDMConnectorStateMachine() {
            if (_connectorThread == null) {
                // IsBackground lets the process exit without waiting for this endless loop.
                _connectorThread = new Thread(_DMtoDevContinuousConnectorThreadProc) {
                    IsBackground = true,
                    Name = "DMtoDev Cont. Connector"
                };
                // The start state is chosen before the thread is started, so the thread's first
                // loop pass runs it and not whatever _newStateObject was before.
                _SetCurrentState(_startState);
                
                // The thread procedure loops until it is aborted or an exception other than an
                // abort escapes a processor.
                _connectorThread.Start();
            }
        }

        /// <summary>
        /// Runs on whatever thread raises the transport event. It acts only when the reported
        /// status differs from the one stored in _currentConnectionStatue, so a repeated report is
        /// ignored, even for forwarding.
        /// </summary>
        protected void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args) {
            if (_currentConnectionStatue != args.ConnectionStatus) {
				TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous connector enters ConnectionChanged event handler. Status: " + args.ConnectionStatus.ToString());
				_currentConnectionStatue = args.ConnectionStatus;
                // On CONNECTED the worker thread is ensured first, so the signal below has a
                // processor waiting for it.
                if (args.ConnectionStatus == ConnectionStatus.CONNECTED) {
                    _StartDMConnectorStateMachine();
                    // Only when the machine is pending at Start. It then polls once per second
                    // until the channel itself reports CONNECTED, which can block the caller for
                    // as long as that takes. After that it signals the send event, so the Start
                    // processor wakes and checks whether an ENDR01 is queued.
                    if ( _newStateObject == _startState ) {
                        // wait the connetion fully connected (can be serial or ethernet)
                        do {
                            Thread.Sleep(1000);
                        } while (TransportChannel.ConnectionStatus != ConnectionStatus.CONNECTED);
                        _sendMessageEvent.Set();
                    }
				} else if (args.ConnectionStatus == ConnectionStatus.DISCONNECTED) {
					// On DISCONNECTED any running response timeout is stopped, so no retry fires
					// on a dead link, and listeners are told continuous mode is off.
					_StopResponseTimeoutTimer();
					_FireContinuousModeStatusChanged(false);
                    if (_connectorThread != null) {
                        // Queued outgoing messages are dropped, so nothing from the old session is
                        // sent after a reconnect.
                        if (_messageQueue.Count > 0) {
                            _messageQueue.Clear();
                        }
                        // Start is chosen before the worker is woken, so the pass that follows the
                        // wake-up goes back to the Start processor.
                        _SetCurrentState(_startState);
						// Every processor handles this event only by resetting it. Its purpose is
						// to free the worker from WaitAny so that the Start selection above is
						// acted on.
						_communicationErrorEvent.Set();
					}
				}
				// Listeners hear about every status change that passed the duplicate check,
				// including statuses other than CONNECTED and DISCONNECTED.
				_FireConnectionStatusChangedEvent(args);
            }
        }

        /// <summary>
        /// Switches CurrentStateObject to _newStateObject. The old state's Exit runs and its three
        /// handlers are unhooked before the new ones are hooked. This way only the active state's
        /// MessageReceived, ExitState and ConnectionLost reach the connector, and no handler is
        /// hooked twice.
        /// </summary>
        protected void _ActivateCurrentStateObject() {
            if (CurrentStateObject != null) {
                // Skipped on the very first activation, when no state has been active yet.
                CurrentStateObject.Exit();

                CurrentStateObject.MessageReceived -= _CurrentStateMessageReceived;
                CurrentStateObject.ExitState -= _CurrentStateExitState;
                CurrentStateObject.ConnectionLost -= _ConnectionLost;
            }

            // If _newStateObject is null, CurrentStateObject becomes null and no handlers are
            // attached.
            CurrentStateObject = _newStateObject;
            if (CurrentStateObject != null) {
                CurrentStateObject.MessageReceived += _CurrentStateMessageReceived;
                CurrentStateObject.ExitState += _CurrentStateExitState;
                CurrentStateObject.ConnectionLost += _ConnectionLost;
            }
        }
        #endregion

        #region  <<<<<<<    State Processors >>>>>>
        /// <summary>
        /// This function processes the Connector States. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine.
        /// </summary>
        private void _DMtoDevContinuousConnectorThreadProc() {
            // Each pass runs one processor, which handles at most one wait event before returning.
            // The loop then dispatches again on the type of _newStateObject. A type not listed
            // here matches no branch, and the loop goes round again without waiting.
            try {
                while (true) {
                    if (_newStateObject is StartState) {
                        _StartStateProcessor();
                    } else if (_newStateObject is HelloState) {
                        _HelloStateProcessor();
                    } else if (_newStateObject is DeviceStatusState) {
                        _DeviceStatusStateProcessor();
                    } else if (_newStateObject is RequestObservationState) {
                        _RequestObservationStateProcessor();
                    } else if (_newStateObject is RequestQuedEventState) {
                        _RequestQueuedEventStateProcessor();
                    } else if (_newStateObject is WaitingState) {
                        _WaitingStateProcessor();
                    } else if (_newStateObject is ObservationState) {
                        _ObservationStateProcessor();
                    } else if (_newStateObject is EventState) {
                        _EventStateProcessor();
                    } else if (_newStateObject is DirectiveState) {
                        _DirectiveStateProcessor();
                    } else if (_newStateObject is UpdateListState) {
                        _UpdateListStateProcessor();
                    } else if (_newStateObject is TerminateState) {
                        _TerminateStateProcessor();
                    }
                }
            } catch (ThreadAbortException) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DMtoDev continuous state process thread is aborted.");
            } catch (Exception ex) {
                // Any exception other than an abort ends the thread for good. It is reported as
                // DMInternalError and logged, and nothing here restarts the loop.
                _FireWorkerThreadExceptionEvent(ConnectorExceptions.DMInternalError, ex);
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
            }
        }

        /// <summary>
        /// This function processes the Device Status State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine - Device Status State.
        /// </summary>
        protected void _DeviceStatusStateProcessor() {
            // Entered from Hello after a DSTR01 has been received and reported.
            if (CurrentStateObject != _deviceStatusState) {
                // entering Device Status state.
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector enters Device Status state.");
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
            }

            // WaitAny blocks until a handle is signaled and returns its position in the array. The
            // cast is correct only if _connectorWaitHandles lists the handles in the order of the
            // ConnectorWaitEvents values. When several handles are signaled at once, WaitAny
            // returns the lowest position.
            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                // Each case resets its own event, so the same signal is not taken again by the
                // next WaitAny.
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err request (from state m/c).
                _exitStateEvent.Reset();
                    _currentPendingMessage = null;
                    // Drops the acknowledgment that was just sent, but only if its recorded index
                    // still lies inside the queue. After that the machine asks the device for
                    // observations.
                    if (_currentPendingMessageIndex >= 0) {
                    if (_messageQueue.Count > _currentPendingMessageIndex) {
                        _messageQueue.RemoveAt(_currentPendingMessageIndex);
                        _currentPendingMessageIndex = -1;
                    }
                }
                    // DeviceStatus lasts for one exchange: as soon as the state reports an exit,
                    // the connector moves on to requesting observations.
                    _SetCurrentState(_requestObservationState);
                    break;
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                    _sendMessageEvent.Reset();                    
                    // An ACKR01 anywhere in the queue goes out before anything else.
                    // _FindACKR01MessageIndex returns a negative index when there is none. The
                    // sent ACKR01 stays queued with its index recorded, so the ExitState case
                    // above can remove it.
                    if (_messageQueue.Count > 0) {
                    _currentPendingMessageIndex = _FindACKR01MessageIndex();
                        if (_currentPendingMessageIndex >= 0) {
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status State send acknowledgment for the DSTR01 message.");
                        CurrentStateObject.Send(_currentPendingMessage);
                        break;
                        }


                        // With no ACKR01 queued, only an ENDR01 at the head of the queue is acted
                        // on. It moves to Terminate as the pending message at index 0, and any
                        // other head message waits for a later state.
                        var destQueueObject = _messageQueue[0];
                    // anticipate a '<ENDR01>' message to terminate the stream
                        if (destQueueObject is ENDR01Message) {
                            _currentPendingMessage = destQueueObject;
                            _currentPendingMessageIndex = 0;
                            _SetCurrentState(_terminateState);
                        break;
                    }
                }
                break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                _receivedMessageEvent.Reset();
                    // Any reply ends the wait for a response, so the timer is stopped before the
                    // message type is checked.
                    _StopResponseTimeoutTimer(); //stop timer

                    // An ENDR01 from the device moves the connector to Terminate state with
                    // _currentPendingMessage cleared. Terminate then replies to the device.
                    if (_receivedMessage is ENDR01Message) {
                    _currentPendingMessage = null;
                    _SetCurrentState(_terminateState);
                }
                    else {
                        // Notify connectivity received messages
                        _NotifyMessageReceived();
                    }
                    break;
                // This signal is used only to free the worker from its wait. Resetting it is all
                // that is needed, because the state to run next was already chosen by whoever
                // signaled it.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
                // No response timer is started in this state, so a timeout here is unexpected. It
                // is only cleared and logged.
                case ConnectorWaitEvents.TimedoutEvent: // supress compiler warning
                        _timeoutEvent.Reset();
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in DeviceStatus state.");
                    break;
            }
        }

        /// <summary>
        /// This function processes the Directive State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine - Directive State.
        /// </summary>
        protected void _DirectiveStateProcessor() {
            // A pending index above -1 means Waiting picked a DTVR01 or DTVR02 from the head of
            // the queue. The state is entered with it, the response timer starts and the retry
            // count is set to zero.
            if (CurrentStateObject != _directiveState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector enters Directive state.");
                _ActivateCurrentStateObject();
                if ( _currentPendingMessageIndex > -1) {
                    CurrentStateObject.Enter(_currentPendingMessage);
                    _StartResponseTimeoutTimer();
                _retryCount = 0;
                }
                else {
                // Without a queued directive the state is entered empty. After a one-second pause
                // the send event is signaled, so the queue is checked again on the next pass.
                CurrentStateObject.Enter();
                    Thread.Sleep(1000);
                    _sendMessageEvent.Set();    // see if other messages exist
            }
            }

            // The cast to ConnectorWaitEvents depends on the handle array being in the same order
            // as the enum.
            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to
                _PerformTimedoutRecovery();
                    break;
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err req.
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector exits Directive state.");
                _exitStateEvent.Reset();
                _StopResponseTimeoutTimer();

                // _handShackingDone is cleared only on entry to Start. Continuous mode is
                // therefore reported as on once, when the first directive after each Start
                // completes.
                if (!_handShackingDone) {
                    _handShackingDone = true;
                    _FireContinuousModeStatusChanged(true);
                }

                // Removes the finished directive from the queue by its index and returns to
                // Waiting. If more messages are queued, the send event is signaled again.
                _ManageSendQueue();
                break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv
                _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();

                    // A device ENDR01 clears the pending directive, so Terminate replies to the
                    // device instead of sending a message of its own.
                    if (_receivedMessage is ENDR01Message) {
                    _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    } else if (_receivedMessage is ESCR01Message) {
                        // An ESCR01 from the device ends the directive the same way a normal exit
                        // does: the directive is dequeued and the machine returns to Waiting.
                        _ManageSendQueue();
                    } else {
                        // Notify connectivity received messages
                        _NotifyMessageReceived();
                    }
                    break;
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    // This is primarily to handle the Reset Command during a ENDR01 termination sequence
                    if (_messageQueue.Count > 0) {
                        // Only an ENDR01 at the head of the queue interrupts the directive, and it
                        // becomes the pending message at index 0 for Terminate.
                        var destQueueObject = _messageQueue[0];
                        // anticipate a '<ENDR01>' message to terminate the stream
                        if (destQueueObject is ENDR01Message) {
                            _currentPendingMessage = destQueueObject;
                            _currentPendingMessageIndex = 0;
                            _SetCurrentState(_terminateState);
                        }
                    }
                    break;
                }
        }

        /// <summary>
        /// This function processes the Event State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine - Event State.
        /// </summary>
        protected void _EventStateProcessor() {
            // Entered from Waiting when the state's exit message was an EVSR01.
            if (CurrentStateObject != _eventState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector Entering Event State.");
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();

                // simulate first event received
                _receivedMessage = _exitStateMessage;
                // _exitStateMessage still holds the EVSR01 that ended Waiting. Setting the event
                // makes the first WaitAny return ReceivedMessageEvent, and the else branch below
                // reports that message to listeners.
                _receivedMessageEvent.Set();
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.SendMessageEvent:
                _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                    // The ACKR01 for the event goes out first and stays queued with its index
                    // recorded. ExitState later removes it through _ManageSendQueue.
                    int ackIndex = _FindACKR01MessageIndex();
                        if (ackIndex >= 0) {
                        _currentPendingMessageIndex = ackIndex;
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Send Ack to device for the received event message.");
                            CurrentStateObject.Send(_currentPendingMessage);
                            break;
                    }

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Other SendMessage triggered in Event state.");
                        var destQueueObject = _messageQueue[0];
                    if (destQueueObject is ENDR01Message) {
                            _currentPendingMessage = destQueueObject;
                            _currentPendingMessageIndex = 0;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                }
                break;
                // The state's exit ends the event exchange: _ManageSendQueue dequeues the pending
                // acknowledgment and returns to Waiting.
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err req
                    _exitStateEvent.Reset();
                    _ManageSendQueue();
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv
                _receivedMessageEvent.Reset();
                    // This is the Terminate Sequence
                    if (_receivedMessage is ENDR01Message) {
                    // The pending message is cleared, so Terminate answers the device's ENDR01
                    // instead of sending one of its own.
                    _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                } else {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State notifies Connectivity received event message.");
                            // Notify connectivity received messages
                            _NotifyMessageReceived();
                    }
                    break;
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.TimedoutEvent:  // supress compiler warning
                        _timeoutEvent.Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Event state.");
                    break;
                }
            }

        /// <summary>
        /// This function processes the Hello State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine - Hello State.
        /// </summary>
        protected void _HelloStateProcessor() {
            // Entered from Start after a HELR01 has been received and reported.
            if (CurrentStateObject != _helloState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector enters Hello state.");
                _ActivateCurrentStateObject();
                    CurrentStateObject.Enter();
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                // Unlike DeviceStatus, the exit only removes the sent acknowledgment and stays in
                // Hello. The machine leaves Hello only when a DSTR01 or ENDR01 is received.
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err request (from state m/c).
                _exitStateEvent.Reset();
                    _currentPendingMessage = null;
                    // The removal and the reset of the index happen only while the index is still
                    // inside the queue. Otherwise the index is left as it was.
                    if (_currentPendingMessageIndex >= 0) {
                        if (_messageQueue.Count > _currentPendingMessageIndex) {
                            _messageQueue.RemoveAt(_currentPendingMessageIndex);
                            _currentPendingMessageIndex = -1;
                        }
                    }
                    break;
                // The acknowledgment for the HELR01 takes priority. It is sent and stays queued
                // with its index recorded, so the ExitState case can remove it.
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                        // first see if ACK is ready to send
                    _currentPendingMessageIndex = _FindACKR01MessageIndex();
                        if (_currentPendingMessageIndex >= 0) {
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state send acknowledgment for the HELR01 message.");
                        CurrentStateObject.Send(_currentPendingMessage);
                        break;
                        } else {
                            // Without an ACKR01, the queue head becomes pending at index 0
                            // whatever its type, but only an ENDR01 causes a move to Terminate.
                            _currentPendingMessage = _messageQueue[0];
                            _currentPendingMessageIndex = 0;
                            // anticipate a '<ENDR01>' message to terminate the stream
                            if (_currentPendingMessage is ENDR01Message) {
                                _SetCurrentState(_terminateState);
                        break;
                    }
                        }
                }
                break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                _receivedMessageEvent.Reset();
                    // A DSTR01 is reported and moves the machine to DeviceStatus. Message types
                    // other than DSTR01 and ENDR01 are ignored without a log entry.
                    if (_receivedMessage is DSTR01Message) {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state notify Connectivity of received DSTR01 message.");
                            _NotifyMessageReceived();
                            _SetCurrentState(_deviceStatusState);
                    } else if (_receivedMessage is ENDR01Message) {
                    // The pending message is cleared so that Terminate replies to the device's
                    // ENDR01.
                    _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    break;
                }
                break;
                // Only resets the event; the state to run next was already chosen before the
                // signal.
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.TimedoutEvent: // supress compiler warning
                        _timeoutEvent.Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Hello state.");
                    break;
            }
        }

        /// <summary>
        /// This function processes the Observation State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine - Observation State.
        /// </summary>
        protected void _ObservationStateProcessor() {
            // Entered from Waiting when the state's exit message was an OBSR01 or OBSR02.
            if (CurrentStateObject != _observationState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector Entering Observation State.");
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();

                // simulate first observation received
                _receivedMessage = _exitStateMessage;
                // The OBSR message that made Waiting exit is fed back as if just received. The
                // first ReceivedMessageEvent then reports that test result to listeners.
                _receivedMessageEvent.Set();
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                    // The ACKR01 for a result is sent but not removed here. The ExitState case
                    // removes it through _ManageSendQueue, using the index recorded below.
                    int ackIndex = _FindACKR01MessageIndex();
                        if (ackIndex >= 0) {
                        _currentPendingMessageIndex = ackIndex;
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Send Ack to device for the received test result.");
                            CurrentStateObject.Send(_currentPendingMessage);
                        break;
                    }

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Other SendMessage triggered in Observation state.");
                        if (_messageQueue.Count > 0) {
                        var destQueueObject = _messageQueue[0];
                        // anticipate a '<ENDR01>' message to terminate the stream
                        if (destQueueObject is ENDR01Message) {
                            _currentPendingMessage = destQueueObject;
                            _currentPendingMessageIndex = 0;
                            _SetCurrentState(_terminateState);
                        break;
                    }
                }
                }
                break;
                // The state's exit finishes the result exchange, dequeues the pending
                // acknowledgment and returns to Waiting.
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err request (from state m/c).
                    _exitStateEvent.Reset();
                    _ManageSendQueue();
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Notifies Connectivity received test result message.");
                _receivedMessageEvent.Reset();
                    // This is the Terminate Sequence
                    if (_receivedMessage is ENDR01Message) {
                    // The pending message is cleared so that Terminate answers the device's
                    // ENDR01.
                    _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                } else {
                        // Notify connectivity received messages
                            _NotifyMessageReceived();
                    }
                    break;
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                _communicationErrorEvent.Reset();
                break;
                case ConnectorWaitEvents.TimedoutEvent:  // supress compiler warning
                    _timeoutEvent.Reset();
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Observation state.");
                break;
            }
        }

        /// <summary>
        /// This function processes the RequestObservation State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state machine  
        /// RequestObservation State.
        /// </summary>
        protected void _RequestObservationStateProcessor() {
            // Entered from DeviceStatus after its exit. There is a half-second pause before the
            // observation request is built.
            if (CurrentStateObject != _requestObservationState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector enters Request Observation state.");
                _ActivateCurrentStateObject();
                Thread.Sleep(500);

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Observation state send request for observations.");
                // The OBS request is built through the translator on every entry rather than taken
                // from the queue.
                var requestObservation = new RequestDMLDO { RequestCode = RequestCode.OBS };
                _currentPendingMessage = _messageTranslator.ConvertISMessageToPOCT1Message(requestObservation);
                // Index -1 marks the pending request as not queued, so no exit path removes a
                // queue entry on its behalf.
                _currentPendingMessageIndex = -1;
                // The request is sent on entry and the response timer guards the reply. A timeout
                // resends it through _PerformTimedoutRecovery until the retry limit is reached.
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                _retryCount = 0;
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                // Retries or gives up on the OBS request depending on _retryCount.
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to (no lvl listens).
                    _PerformTimedoutRecovery();
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                _receivedMessageEvent.Reset();
                _StopResponseTimeoutTimer(); // stop timer

                // Any reply clears the pending request. After that a stray timeout finds nothing
                // to resend, and _PerformTimedoutRecovery does nothing.
                _currentPendingMessage = null;
                    // Observation records are reported and the state stays in place for more. An
                    // ESCR01 ends the observation phase and moves on to requesting queued events.
                    if ((_receivedMessage is OBSR01Message) || (_receivedMessage is OBSR02Message)) {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Observation State received test record data.");
                        _NotifyMessageReceived();
                    } else if (_receivedMessage is ENDR01Message) {
                    _SetCurrentState(_terminateState);
                    } else if (_receivedMessage is ESCR01Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Observation State received ESC message.");
                        _SetCurrentState(_requestQueuedEventState);
                }
                break;
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err request (from state m/c).
                    _exitStateEvent.Reset();
                    _StopResponseTimeoutTimer();
                    _currentPendingMessage = null;
                    // An EOTR01 reported by the state also ends the observation phase. Any other
                    // exit message leaves the machine in this state.
                    if (_exitStateMessage is EOTR01Message) {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Observation State received EOT message.");
                        _SetCurrentState(_requestQueuedEventState);
                    }
                    break;
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                        // anticipate one or more '<ACKR01>' message for the request observation
                        do {
                            // Every ACKR01 in the queue is sent and removed in one pass. The loop
                            // stops when the finder returns a negative index. For example, two
                            // queued ACKR01 messages take three finder calls: two hits and one
                            // miss.
                            _currentPendingMessageIndex = _FindACKR01MessageIndex();
                            if (_currentPendingMessageIndex >= 0) {
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Observation State send ACK message for the received test record data.");
                            CurrentStateObject.Send(_currentPendingMessage);
                            // Unlike DeviceStatus and Hello, the acknowledgment is removed right
                            // after sending, because no exit is awaited for it here.
                            _messageQueue.Remove(_currentPendingMessage);
                        }
                        } while (_currentPendingMessageIndex >= 0);

                        // Once the acknowledgments are gone, a head ENDR01 moves the machine to
                        // Terminate as the pending message at index 0.
                        if (_messageQueue.Count > 0) {
                            var destQueueObject = _messageQueue[0];
                            if (destQueueObject is ENDR01Message) {
                                _currentPendingMessage = destQueueObject;
                            _currentPendingMessageIndex = 0;
                                _SetCurrentState(_terminateState);
                        }
                    }
                    }
                    break;
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                    _communicationErrorEvent.Reset();
                    break;
            }
        }

        /// <summary>
        /// This function processes the RequestQueuedEvent State. Its specifically designed to meet all requirements of  POCT1 DM Connector 
        /// DSTR state machine - RequestQueuedEvent State.
        /// </summary>
        protected void _RequestQueuedEventStateProcessor() {
            // Entered from RequestObservation after an ESCR01 or EOTR01. It mirrors that state but
            // sends an EVS request.
            if (CurrentStateObject != _requestQueuedEventState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector enters Request Queued Event state.");
                _ActivateCurrentStateObject();
                Thread.Sleep(500);

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Queued Event state send request for events.");
                // A fresh EVS request is built on every entry. Index -1 marks it as not taken from
                // the queue.
                var requestObservation = new RequestDMLDO { RequestCode = RequestCode.EVS };
                _currentPendingMessage = _messageTranslator.ConvertISMessageToPOCT1Message(requestObservation);
                _currentPendingMessageIndex = -1;
                CurrentStateObject.Enter(_currentPendingMessage);
                _StartResponseTimeoutTimer();
                _retryCount = 0;
                }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to (no lvl listens) timed out event.
                    _PerformTimedoutRecovery();
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                _receivedMessageEvent.Reset();
                _StopResponseTimeoutTimer(); // stop timer

                _currentPendingMessage = null;
                    // Events are reported and the state stays put. An ESCR01 or EOTR01 ends the
                    // event phase: listeners are asked for update list data and the machine moves
                    // to Waiting.
                    if (_receivedMessage is EVSR01Message) {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Queued Event State received event message.");
                        _NotifyMessageReceived();
                    } else if (_receivedMessage is ENDR01Message) {
                    _SetCurrentState(_terminateState);
                    } else if (_receivedMessage is ESCR01Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Queued Event State received ESC message.");
                    // The request for list data is raised before the move to Waiting, so the lists
                    // it provides can be queued for Waiting to find.
                    _FireRequestUpdateListData();
                        _SetCurrentState(_waitingState);
                }
                break;
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err request (from state m/c).
                _exitStateEvent.Reset();
                _StopResponseTimeoutTimer();
                _currentPendingMessage = null;
                    // An EOTR01 exit ends the event phase the same way as an ESCR01 reply. Any
                    // other exit message leaves the machine in this state.
                    if (_exitStateMessage is EOTR01Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Queued Event State received EOT message.");
                    _FireRequestUpdateListData();
                        _SetCurrentState(_waitingState);
                }
                break;
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                        // anticipate a '<ACKR01>' message for the request event
                    _currentPendingMessageIndex = _FindACKR01MessageIndex();
                        // Only one ACKR01 is sent and removed per send signal. A second one waits
                        // for the next signal.
                        if (_currentPendingMessageIndex >= 0) {
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Request Queued Event State send ACK message for the received event message.");
                        CurrentStateObject.Send(_currentPendingMessage);
                        _messageQueue.Remove(_currentPendingMessage);
                        break;
                    }

                        // With no acknowledgment queued, only a head ENDR01 is acted on. Here the
                        // queue is known to be non-empty.
                        var destQueueObject = _messageQueue[0];
                    // anticipate a '<ENDR01>' message to terminate the stream
                    if (destQueueObject is ENDR01Message) {
                        _currentPendingMessage = destQueueObject;
                        _currentPendingMessageIndex = 0;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                }
                break;
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                    _communicationErrorEvent.Reset();
                    break;
            }
            }

        /// <summary>
        /// This function processes the Start State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state 
        /// machine - Start State.
        /// </summary>
        protected void _StartStateProcessor() {
            // Entry resets _handShackingDone, so continuous mode is reported as on again after the
            // next completed directive.
            if (CurrentStateObject != _startState) {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector Entering Start State.");
                _handShackingDone = false;
                _ActivateCurrentStateObject();
                    CurrentStateObject.Enter();
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {      
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to
                _PerformTimedoutRecovery();
                break;
                    case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv
                _receivedMessageEvent.Reset();
                    // A HELR01 from the device starts the session: it is reported and the machine
                    // moves to Hello. An ENDR01 moves to Terminate with nothing pending, so
                    // Terminate answers it.
                    if (_receivedMessage is HELR01Message) {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Received Hello message from device in Start state.");
                    _NotifyMessageReceived();
                    _SetCurrentState(_helloState);
                    } else if (_receivedMessage is ENDR01Message) {
                    _currentPendingMessage = null;
                    _SetCurrentState(_terminateState);
                    } else {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Received unexpected message in Start state.");
                    // An unexpected message is discarded by setting _receivedMessage to null. A
                    // later Terminate entry with nothing pending therefore finds no message to
                    // reply to.
                    _receivedMessage = null;
                }
                break;
                // At Start only an ENDR01 at the head of the queue is acted on, and other queued
                // messages stay until the session is running.
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                    var destQueueObject = _messageQueue[0];
                        // anticipate a '<ENDR01>' message to terminate the stream                    
                    if (destQueueObject is ENDR01Message) {
                        _currentPendingMessage = destQueueObject;
                        _currentPendingMessageIndex = 0;
                        _SetCurrentState(_terminateState);
                        break;
                    }
                }
                break;
                    case ConnectorWaitEvents.CommunicationErrorEvent:
                _communicationErrorEvent.Reset();
                break;
                // No message is sent from Start, so an exit here is unexpected. It is only cleared
                // and logged.
                case ConnectorWaitEvents.ExitStateEvent:
                    _exitStateEvent.Reset();
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid exit state event triggered in Start state.");
                break;
            }
        }

        /// <summary>
        /// This function processes the Terminate State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state 
        /// machine - Terminate State.
        /// </summary>
        protected void _TerminateStateProcessor() {
            // Logged on every loop pass in this state, not only on first entry.
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector Entering Terminate State.");
            if (CurrentStateObject != _terminateState) {
                _ActivateCurrentStateObject();
                // Any queued traffic is discarded on entry. The ENDR01 taken from the queue
                // survives, because _currentPendingMessage still holds it.
                if ( _messageQueue.Count > 0 ) {
                    _messageQueue.Clear();
                }

                // No pending message means the device sent the ENDR01, or Terminate was reached
                // after a reset. If a received message is still held, a response built from its
                // control id is sent. Otherwise the exit event is signaled at once, so the next
                // pass completes the state with a null exit message.
                if (_currentPendingMessage == null) {
                    CurrentStateObject.Enter();
                    if (_receivedMessage != null) {
                        // The response is tied to the device's message through the ControlId value
                        // from its header.
                        var response = _CreateTerminateResponse(_receivedMessage.Header.ControlId.V);
                        CurrentStateObject.Send(response);
                    } else {
                        _exitStateEvent.Set();
                    }
                } else {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector Terminate State send Terminate message.");
                    // A pending ENDR01 came from the queue, so the connector is ending the session
                    // itself. The state is entered with it and the response timer and retry count
                    // guard the device's acknowledgment.
                    CurrentStateObject.Enter(_currentPendingMessage);
                    _StartResponseTimeoutTimer();
                    _retryCount = 0;
                }
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to
                    _PerformTimedoutRecovery();
                break;
                case ConnectorWaitEvents.ExitStateEvent: //a. exit state
                    _exitStateEvent.Reset();
                // The response timer runs only on the path where the connector sent its own
                // ENDR01, so it is stopped only when a pending message exists.
                if (_currentPendingMessage != null) {
                    _StopResponseTimeoutTimer();
                    _currentPendingMessage = null;
                    }

                // The state completes only on a null exit message or an ACKR01. Any other exit
                // message leaves the machine in Terminate waiting for more.
                if ((_exitStateMessage == null) || (_exitStateMessage is ACKR01Message)) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Continuous Connector completed the Terminate State processing.");
                    // When an ACKR01 is the exit message, it is translated to an AckDMLDO and
                    // reported, so listeners learn that the terminate exchange finished.
                    if (_exitStateMessage is ACKR01Message) {
                        // Notify connectivity received messages
                        // Note: if _currentPendingMessage is null and it is ACKR01, we are responding to a POCT1 ENDR01 message.
                        var ismessage = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_exitStateMessage);
                        _NotifyMessageAcknowledged(ismessage);
                    }

                        // After termination the machine returns to Start, ready for a new HELR01.
                        _SetCurrentState(_startState);
                    }
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid ReceivedMessage event triggered in Terminate state.");
                _receivedMessageEvent.Reset();
                    // An ESCR01 during termination also returns to Start. Any other message is
                    // still reported to listeners, but the machine stays in Terminate.
                    if (_receivedMessage is ESCR01Message) {
                        _SetCurrentState(_startState);
                    } else {
                        _NotifyMessageReceived();
                }
                break;
                    case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                _communicationErrorEvent.Reset();
                break;
                // The queue was cleared on entry, so a send signal here is only cleared and
                // logged.
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid SendMessage event triggered in Terminate state.");
                    break;
            }
        }

        /// <summary>
        /// This function processes the UpdateList State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state 
        /// machine - UpdateList State.
        /// </summary>
        protected void _UpdateListStateProcessor() {
            // Entered from Waiting with _currentPendingMessage set to the first OPLR or PTLR list
            // message at index 0. It is sent on entry under the response timer.
            if (CurrentStateObject != _updateListState) {
                _ActivateCurrentStateObject();
                TraceLog.LogWarning(ObjectName.POCT1_TRACE, "DM Continuous Connector UpdateList State send list to device.");
                // The next list item is blocked until this one is acknowledged.
                _readyToSendNextUpdate = false;
                CurrentStateObject.Enter(_currentPendingMessage);
                _retryCount = 0;
                _StartResponseTimeoutTimer();
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                case ConnectorWaitEvents.TimedoutEvent: //e. resp to
                    _PerformTimedoutRecovery();
                break;
                case ConnectorWaitEvents.ExitStateEvent: //a. exit state event.
                    _exitStateEvent.Reset();
                    _StopResponseTimeoutTimer();
                _ManageSendQueue();
                break;
                case ConnectorWaitEvents.ReceivedMessageEvent:   //c. msg recv
                _receivedMessageEvent.Reset();
                    _StopResponseTimeoutTimer();
                    // An acknowledged list message is removed from the queue by reference. The
                    // pending message and index are cleared and the next list item is allowed
                    // before the acknowledgment is reported.
                    if (_receivedMessage is ACKR01Message) {
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "UpdateList State received AKCR01 message.");
                    var destQueueObject = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _currentPendingMessageIndex = -1;
                    // Removal is by reference rather than by index, because a later send may have
                    // sent a message found at a different position.
                    _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                        _readyToSendNextUpdate = true;

                        _NotifyMessageAcknowledged(destQueueObject);
                    } else if (_receivedMessage is ENDR01Message) {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "UpdateList State received ENDR01Message from device, exits to Terminate state.");
                    _currentPendingMessage = null;
                        _SetCurrentState(_terminateState);
                    } else if (_receivedMessage is ESCR01Message) {
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "UpdateList State received ESCR01Message from device, exits to Waiting state.");
                        // The ESCR01 is turned into an exit signal. On the next pass the ExitState
                        // case dequeues the pending message and returns to Waiting.
                        _exitStateEvent.Set();
                    } else {
                    // Any other reply is answered with an escape message using the CNF detail code
                    // and the translated message's UniqueID.
                    var _ismMsg = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                    _SendEscapeMessage(TopicEscapeDetailCode.CNF, _ismMsg.UniqueID, "Invalid Message response message received in UpdateList state.");
                }
                    break;
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.SendMessageEvent:
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0) {
                        POCT1Message destQueueObject = null;
                        bool smSent = false;
                        // The first ENDR01 or ESCR01 in queue order wins. An ENDR01 moves to
                        // Terminate with its index, and an ESCR01 is sent right away and becomes
                        // the pending message.
                        for (int i = 0; i < _messageQueue.Count; i++) {
                            destQueueObject = _messageQueue[i];
                            // supports END message to interrupt and CNF or OPL/PTLR01 sequences
                            if (destQueueObject is ENDR01Message) {
                                smSent = true;
                                _currentPendingMessage = destQueueObject;
                                _currentPendingMessageIndex = i;
                                _SetCurrentState(_terminateState);
                                break;
                            } else if (destQueueObject is ESCR01Message) {
                                TraceLog.LogWarning(ObjectName.POCT1_TRACE, "UpdateList State send ESCR01 message.");
                                smSent = true;
                                _currentPendingMessage = destQueueObject;
                                _currentPendingMessageIndex = i;
                                CurrentStateObject.Send(_currentPendingMessage);
                                break;
                            }
                        } // iteration
                        // Without an ENDR01 or ESCR01, every EOTR01 in the queue is sent. Each one
                        // becomes pending and restarts the timer, so the last one sent is the one
                        // whose acknowledgment is awaited.
                        if (!smSent) {
                            // look for End of List and Expired List message
                            bool eotSent = false;
                            for (int i = 0; i < _messageQueue.Count; i++ ) {
                                destQueueObject = _messageQueue[i];
                                if (destQueueObject is EOTR01Message) {
                                    eotSent = true;

                                    _currentPendingMessage = destQueueObject;
                                    _currentPendingMessageIndex = i;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                    _retryCount = 0;
                                    _StartResponseTimeoutTimer();
                                }
                            } // iteration

                            // begin new lists
                            if (!eotSent && _readyToSendNextUpdate) {
                                // The next item must be of the same list family as the one Waiting
                                // started with. For example, if _lastDownloadMessage is an OPLR01
                                // and the queue is [DTVR01, OPLR02], index 1 is found and the
                                // OPLR02 is sent.
                                if ((_lastDownloadMessage is OPLR01Message) || (_lastDownloadMessage is OPLR02Message)) {
                                    for (int i = 0; i < _messageQueue.Count; i++) {
                                        destQueueObject = _messageQueue[i];
                                        if ((destQueueObject is OPLR01Message) || (destQueueObject is OPLR02Message)) {
                                            _currentPendingMessageIndex = i;
                                            break;
                                        }
                                    }
                                } else if ((_lastDownloadMessage is PTLR01Message) || (_lastDownloadMessage is PTLR02Message)) {
                                    for (int i = 0; i < _messageQueue.Count; i++) {
                                        destQueueObject = _messageQueue[i];
                                        if ((destQueueObject is PTLR01Message) || (destQueueObject is PTLR02Message)) {
                                            _currentPendingMessageIndex = i;
                                            break;
                                        }
                                    }
                                }

                                // An ACKR01 sets the index to -1, so it is non-negative here only
                                // if the search above found a matching list item. When nothing
                                // matches, nothing is sent.
                                if ( _currentPendingMessageIndex >= 0 ) {
                                    _readyToSendNextUpdate = false;
                                    _currentPendingMessage = destQueueObject;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                    _retryCount = 0;
                                    _StartResponseTimeoutTimer();
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// This function processes the Waiting State. Its specifically designed to meet all requirements of POCT1 DM Connector DSTR state 
        /// machine - Waiting State.
        /// </summary>
        protected virtual void _WaitingStateProcessor() {
            // Entered as the idle state between exchanges. Keep-alive pinging belongs to the state
            // object and is stopped by _StopWaitingStatePinging before most exits.
            if (CurrentStateObject != _waitingState) {
                TraceLog.LogWarning(ObjectName.POCT1_TRACE, "DM Continuous Connector entering Waiting state.");
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();

                // send test messages that exist
                if ( _messageQueue.Count > 0 ) {
                    // If messages are already queued, the connector sends itself a send signal
                    // after a one-second pause, so queued work starts without outside help.
                    Thread.Sleep(1000);
                    _sendMessageEvent.Set();
                }
            }

            int index = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)index) {
                // Where the machine goes next depends on the message the state reported on exit.
                // An observation goes to Observation, an EVSR01 to Event and an ENDR01 to
                // Terminate. Any other exit message stays in Waiting.
                case ConnectorWaitEvents.ExitStateEvent: //a. end/err req
                    _exitStateEvent.Reset();
                _StopWaitingStatePinging();
                _StopResponseTimeoutTimer();

                    // Those states read _exitStateMessage again on entry to report the message
                    // that caused the exit.
                    if (_exitStateMessage is OBSR01Message || _exitStateMessage is OBSR02Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Received test result in Waiting State.");
                        _SetCurrentState(_observationState);
                    } else if (_exitStateMessage is EVSR01Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Received event in Waiting State.");
                        _SetCurrentState(_eventState);
                    } else if (_exitStateMessage is ENDR01Message) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Received Terminate message in Waiting State.");
                    _SetCurrentState(_terminateState);
                    }
                    break;
                case ConnectorWaitEvents.SendMessageEvent: //b. send request (from api).
                    _sendMessageEvent.Reset();
                if (_messageQueue.Count > 0) {
                        // The first ENDR01 or ESCR01 in queue order is looked for first, so it is
                        // handled before the head message. For example, in [OPLR01, ESCR01], the
                        // ESCR01 at index 1 is sent first.
                        _currentPendingMessageIndex = -1;
                        // ENDR01 messages always NESTED in messages
                        POCT1Message destQueueObject = null;
                    for (int i = 0; i < _messageQueue.Count; i++) {
                            destQueueObject = _messageQueue[i];
                            if (destQueueObject is ENDR01Message) {
                                _currentPendingMessageIndex = i;
                                break;
                            } else if (destQueueObject is ESCR01Message) {
                                _currentPendingMessageIndex = i;
                                break;
                            }
                        }

                        // ENDR01 interrupts same as CNF Query
                        if (_currentPendingMessageIndex >= 0) {
                            // An ENDR01 leaves for Terminate as the pending message.
                            _currentPendingMessage = destQueueObject;
                            if (destQueueObject is ENDR01Message) {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received Send request of ENDR01Message.");
                            _StopWaitingStatePinging();
                            _SetCurrentState(_terminateState);
                            break;
                            } else if (destQueueObject is ESCR01Message) {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State send Escape message.");
                                // An ESCR01 is sent right away, and _ManageSendQueue removes it at
                                // its index and returns to Waiting with another send signal if
                                // more remain.
                                CurrentStateObject.Send(_currentPendingMessage);
                            _ManageSendQueue();
                            break;
                        }
                        } else {
                        // With no ENDR01 or ESCR01 queued, the head message decides the next
                        // state.
                        _currentPendingMessageIndex = 0;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];
                        if ((_currentPendingMessage is OPLR01Message) || (_currentPendingMessage is OPLR02Message) ||
                            (_currentPendingMessage is PTLR01Message) || (_currentPendingMessage is PTLR02Message)) {
                                
                            // The list family of the first list message is remembered. UpdateList
                            // uses it to pick which items to send next.
                            _lastDownloadMessage = _currentPendingMessage;

                            if ((_currentPendingMessage is OPLR01Message) || (_currentPendingMessage is OPLR02Message)) {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received Send request for operator list.");
                            } else {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received Send request for patient list.");
                            }

                            // Pinging is stopped before leaving for UpdateList, Directive or
                            // Terminate, so no keep-alive traffic mixes with those exchanges.
                            _StopWaitingStatePinging();
                            _SetCurrentState(_updateListState);
                            break;
                        } else if ((_currentPendingMessage is DTVR01Message) || (_currentPendingMessage is DTVR02Message)) {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received Send request of Device Directive message.");
                            _StopWaitingStatePinging();
                            _SetCurrentState(_directiveState);
                            break;
                        } else if (_currentPendingMessage is ENDR01Message) {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received Send request of ENDR01Message.");
                            _StopWaitingStatePinging();
                            _SetCurrentState(_terminateState);
                            break;
                        } else {
                                // A head message of any other type is removed by _ManageSendQueue
                                // without being sent, and the next queued message is tried on the
                                // following send signal.
                                _ManageSendQueue();
                            break;
                        }
                    }
                }
                    break;
                case ConnectorWaitEvents.ReceivedMessageEvent: //c. msg recv (from state m/c).
                _receivedMessageEvent.Reset();
                // An ESCR01 in Waiting is ignored without a log entry. Any other message,
                // including null, is logged with its ToString text.
                if (!(_receivedMessage is ESCR01Message)) {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting State received unexpected message.");
                    string debugMessage = "null message received in Waiting State";
                    if (_receivedMessage != null) {
                        debugMessage = string.Format("Unknown Message {0} received in Waiting State.", _receivedMessage.ToString());
                    }
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, debugMessage);
                }
                break;
                case ConnectorWaitEvents.CommunicationErrorEvent: //d. msg/comms err (if lowest lvl, no resp).
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.TimedoutEvent: // supress compiler warning
                        _timeoutEvent.Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid timed out event triggered in Waiting state.");
                    break;
            }
        }
        #endregion

        #region <<<<<<<<<<<<<<  Support Methods >>>>>>>>>>>>>>>>>>>>
        /// <summary>
        /// Ends the current exchange. If a pending message exists, it is cleared and, when its
        /// index still lies inside the queue, removed at that index. The machine then returns to
        /// Waiting and signals the send event if anything is still queued. For example, a pending
        /// index of 2 with only 2 queued items removes nothing and leaves the index at 2.
        /// </summary>
        protected void _ManageSendQueue() {
            // A pending message with index -1, such as a request built on entry, is cleared
            // without touching the queue.
            if (_currentPendingMessage != null) {
                _currentPendingMessage = null;
                if (_currentPendingMessageIndex > -1) {
                    if (_messageQueue.Count > _currentPendingMessageIndex) {
                        _messageQueue.RemoveAt(_currentPendingMessageIndex);
                        _currentPendingMessageIndex = -1;
                    }
                }
            }

            // Waiting is chosen before the send signal, so the signal is handled by the Waiting
            // processor on its entry pass.
            _SetCurrentState(_waitingState);
            if ( _messageQueue.Count > 0 ) {
                _sendMessageEvent.Set();
            }
        }

        /// <summary>
        /// Stops both of the waiting state's keep-alive timers, the one that sends pings and the
        /// one that waits for their response.
        /// </summary>
        protected void _StopWaitingStatePinging() {
            _waitingState._StopKeepAliveTimer();
            _waitingState._StopKeepAliveResponseTimer();
        }

        /// <summary>
        /// Called on every TimedoutEvent that a processor handles. It resends the pending message
        /// until the retry limit is passed, then reports a NAK and gives up on the message.
        /// </summary>
        protected void _PerformTimedoutRecovery() {
            _timeoutEvent.Reset();
            // With no pending message, for example because a reply already cleared it, the timeout
            // is only reset.
            if (_currentPendingMessage != null) {
                _retryCount++;

                // _retryCount is set to zero each time a message is first sent. With MaximumRetry
                // 3, timeouts 1 to 3 each resend the message and restart the timer, and the fourth
                // timeout gives up.
                if (_retryCount <= POCT1ConfigDO.MaximumRetry) {
                    CurrentStateObject.Send(_currentPendingMessage);
                    _StartResponseTimeoutTimer();
                } else {
                    // On giving up, Start and RequestObservation fall back to Start, and
                    // Directive, UpdateList and Terminate fall back to Waiting. Any other state
                    // keeps its current state.
                    string connectMessage = "Device failes to response message after retries.";

                    // Consider state transitions for various timeouts here and handle differences appropriately
                    if (CurrentStateObject is StartState) {
                        connectMessage = "Device fails to response Start Continuous command.";
                        _SetCurrentState(_startState);
                    } else if (CurrentStateObject is RequestObservationState) {
                        connectMessage = "Device fails to response Request Observations command.";
                        _SetCurrentState(_startState);
                    } else if (CurrentStateObject is DirectiveState) {
                        connectMessage = "Device fails to response Device Directive command.";
                        _SetCurrentState(_waitingState);
                    } else if (CurrentStateObject is UpdateListState) {
                        connectMessage = "Device fails to response Update List data.";
                        _SetCurrentState(_waitingState);
                    } else if (CurrentStateObject is TerminateState) {
                        connectMessage = "Device fails to response Terminate command.";
                        _SetCurrentState(_waitingState);
                    }

                    // notify a NAK for the message that got no response
                    if (connectMessage.Length > 0) {
                        // The NAK carries the TIMEOUT detail code and the control id of the
                        // unanswered message, so listeners can match it to what they sent.
                        _nakMessageDO = new AckDMLDO {
                            TypeCode = AckTypeCode.NAK,
                            ErrorDetailCode = ErrorDetailCode.TIMEOUT,
                            ErrorDescription = SendCode.SEND_FAILED.ToString(),
                            AckControlID = _currentPendingMessage.Header.ControlId.V
                        };

                        _NotifyMessageAcknowledged(_nakMessageDO);

                        // The unanswered message is removed from the queue by reference and the
                        // pending message is cleared, so the same message is not retried again.
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                    }

                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Failed to receive ACK message from device after retried SendMessage.");
                    // After the NAK, the connection is treated as lost through _ConnectionLost,
                    // whichever state was active.
                    _ConnectionLost();
                }
            }
        }
        #endregion
    }
}
