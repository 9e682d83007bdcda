using System;
using System.Threading;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// DMtoDevSynchronousConnector class
    /// </summary>
    public class DMtoDevSynchronousConnector : BaseConnector
    {
        #region Private data

        // state objects for DM to Device synchronous communication.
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

        #region Public methods

        /// <summary>
        /// Initialize a POCT1 DMtoDev Synchronous Connector.
        /// </summary>
        /// <param name="configDO">Connector configuration data.</param>
        /// <returns>True if succeed, false if failed.</returns>
        public override bool Initialize(ConnectorConfigDO configDO)
        {
            // If base initialization fails, no states are built and no handler is attached, so
            // Connect must not be relied on after a false return.
            bool returnValue = base.Initialize(configDO);
            if (returnValue)
            {
                // initialize required objects
                _InitializeConnector();

                // The handler is attached only after the states exist, because a Connected event
                // starts the state machine and needs the start state.
                _transportChannel.OnConnectionChanged += _TransportChannelOnConnectionChanged;
            }
            return returnValue;
        }

        /// <summary>
        /// Uninitialize a POCT1 DMtoDev Synchronous Connector.
        /// </summary>
        public override void Uninitialize()
        {
            // remove all event handlers
            if (_transportChannel != null)
            {
                _transportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;
            }

            // uninitialize it.
            _UninitializeConnector();

            // Uninitialize tears down the states before the thread is aborted, so a wait that is
            // still running may briefly hold a state that has already been terminated.
            if (_connectorThread != null)
            {
                // stop the thread.
                _connectorThread.Abort();
                _connectorThread = null;
            }

            base.Uninitialize();
        }

        /// <summary>
        /// Connect an POCT1 DMtoDev Synchronous Connector to underlying transport channel.
        /// </summary>
        /// <returns>True is succeed, false if failed.</returns>
        public override bool Connect()
        {
            bool isSucceed = false;
            if (base.Connect())
            {
                // start the connector state machine thread.
                _StartDMConnectorStateMachine();

                isSucceed = true;
            }

            return isSucceed;
        }

        /// <summary>
        /// Close the POCT1 DMtoDev Synchronous Connector.
        /// </summary>
        public override void Disconnect()
        {
            if (_connectorThread != null)
            {
                // The thread field is cleared so a later Connect can start a new worker thread.
                _connectorThread.Abort();
                _connectorThread = null;
            }

            base.Disconnect();
        }

        /// <summary>
        /// Send out specified message.
        /// </summary>
        /// <param name="messageDO">POCT1 message data object.</param>
        /// <returns>True is succeed, false if failed.</returns>
        public override bool SendMessage(object messageDO)
        {
            bool isSucceed = false;

            // For EOT message, convert it to a POCT1 EOTR01 message and add it to the send queue.
            if (CurrentStateObject is UpdateListState && messageDO == null)
            {
                EOTR01Message eostMessage = _CreateEOTR01Message("PTL", null);
                _messageQueue.Add(eostMessage);
                // The worker thread only takes from the queue when this event is signalled, so
                // adding a message without setting it would leave the message unsent.
                _sendMessageEvent.Set();

                isSucceed = true;
            }
            else
            {
                isSucceed = base.SendMessage(messageDO);
            }

            return isSucceed;
        }

        /// <summary>
        /// Handle the connection lost event.
        /// </summary>
        protected override void _ConnectionLost()
        {
            base._ConnectionLost();

            // clear up the sending queue.
            if (_messageQueue.Count > 0)
            {
                // Dropped messages are not acknowledged to Connectivity here.
                _messageQueue.Clear();
            }
        }
        #endregion

        #region Private methods

        #region Connector state processors

        /// <summary>
        /// Initialize required objects.
        /// </summary>
        private void _InitializeConnector()
        {
            _startState = new DMtoDev.Synchronous.States.StartState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Start State"
            };

            _helloState = new DMtoDev.Synchronous.States.HelloState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Hello State"
            };

            _deviceStatusState = new DMtoDev.Synchronous.States.DeviceStatusState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Device Status State"
            };

            _waitingState = new DMtoDev.Synchronous.States.WaitingState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Waiting State"
            };

            _observationState = new DMtoDev.Synchronous.States.ObservationState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Observation State"
            };

            _eventState = new DMtoDev.Synchronous.States.EventState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Event State"
            };

            _updateListState = new DMtoDev.Synchronous.States.UpdateListState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Update List State"
            };

            _directiveState = new DMtoDev.Synchronous.States.DirectiveState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Directive State"
            };

            _terminateState = new DMtoDev.Synchronous.States.TerminateState()
            {
                TransportChannel = _transportChannel,
                MessageTranslator = _messageTranslator,
                ConfigDO = POCT1ConfigDO,
                Name = "Terminate State"
            };
        }

        /// <summary>
        /// Free up Synchronous DM Connector objects.
        /// </summary>
        private void _UninitializeConnector()
        {
            // only unsubscribe the event handlers for Synchronous DM Connector.
            // the event handlers for connectivitiy in this class will be performed in base class.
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
        /// Starts the connector's operation.
        /// </summary>
        private void _StartDMConnectorStateMachine()
        {
            // make sure it is the first time to connect. It should NOT move messages back to the queue.
            if (_connectorThread == null)
            {
                // create a new thread to handle the DM processing
                _connectorThread = new Thread(_DMtoDevSynchronousConnectorThreadProc)
                {
                    IsBackground = true,
                    Name = "DMtoDev Sync. Connector"
                };
                //  make Start State to be the current stage, listening before this returns to the
                //  channel, which reads the socket once its Connected event is handled; the thread's
                //  Start state processor then finds it entered.
                _SetCurrentState(_startState);
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                _connectorThread.Start();
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Handle the TransportChannel connection changed event.
        /// The method will be passed to the TransportChannel that is used in the application. 
        /// When the TransportChannel is connected/disconnected, it will invoke this method to notify connector with the current status.
        /// </summary>
        /// <param name="sender">The object who sends out the event.</param>
        /// <param name="args">The event arguments.</param>
        private void _TransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            // Repeats of the same status are ignored, so the state machine is started or reset
            // only on a real change.
            if (_currentConnectionStatue != args.ConnectionStatus)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous connector enters ConnectionChanged event handler. Status: " + args.ConnectionStatus.ToString());

                _currentConnectionStatue = args.ConnectionStatus;

                // start/stop the state machine depending on the current connection status.
                if (args.ConnectionStatus == ConnectionStatus.Connected)
                {
                    _StartDMConnectorStateMachine();
                }
                else if (args.ConnectionStatus == ConnectionStatus.Disconnected)
                {
                    if (_connectorThread != null)
                    {
                        // The timer is stopped and the queue cleared before the state is reset, so
                        // a stale timeout cannot trigger a resend on the new session.
                        _StopResponseTimeoutTimer();

                        // clear up the sending queue.
                        _currentPendingMessage = null;
                        _messageQueue.Clear();

                        //  make Start State to be the current stage.
                        _SetCurrentState(_startState);

                        // notify the communication error event
                        _communicationErrorEvent.Set();
                    }
                }

                _FireConnectionStatusChangedEvent(args);
            }
        }

        #endregion

        #region Connector state machine.

        /// <summary>
        /// Switch the connector from the current StateObject to the new StateObject.
        /// </summary>
        private void _ActivateCurrentStateObject()
        {
            // remove all event handers first.
            if (CurrentStateObject != null)
            {
                // call Exit method of the StateObject to leave the current state.
                CurrentStateObject.Exit();

                CurrentStateObject.MessageReceived -= _CurrentStateMessageReceived;
                CurrentStateObject.ExitState -= _CurrentStateExitState;
                CurrentStateObject.ConnectionLost -= _ConnectionLost;
            }

            // The swap is driven only by _newStateObject, so each processor checks
            // CurrentStateObject against its own state to run its entry code once.
            CurrentStateObject = _newStateObject;

            // connect to state object.
            if (CurrentStateObject != null)
            {
                CurrentStateObject.MessageReceived += _CurrentStateMessageReceived;
                CurrentStateObject.ExitState += _CurrentStateExitState;
                CurrentStateObject.ConnectionLost += _ConnectionLost;
            }
        }

        /// <summary>
        /// The POCT1 DMtoDev Synchronous connetor thread procedure.
        /// </summary>
        private void _DMtoDevSynchronousConnectorThreadProc()
        {
            try
            {
                // connector goes into an endless loop to process the state objects.
                while (true)
                {
                    // process the state objects one by one until there is a new state is ready to connect.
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
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DMtoDev synchronous state process thread is aborted.");
            }
            catch (Exception e)
            {
                // Any other exception ends the worker thread for good; after this the connector
                // only runs again once Disconnect or Uninitialize clears the thread and a new
                // Connect starts one.
                _FireWorkerThreadExceptionEvent(ConnectorExceptions.DMInternalError, e);
                TraceLog.LogException(ObjectName.POCT1_TRACE, e);
            }
        }

        #endregion

        #region Processors for each state

        /// <summary>
        /// Process the DeviceStatus state.
        /// </summary>
        private void _DeviceStatusStateProcessor()
        {
            // enter the DeviceStatus state.
            if (CurrentStateObject != _deviceStatusState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Device Status state.");

                _ActivateCurrentStateObject();
                // notify the state to start the state machine.
                CurrentStateObject.Enter();

                // pass the DSTR01 message that caused the state change to Connectivity.
                _receivedMessage = _exitStateMessage;
                // The DSTR01 that ended the Waiting state is sent on to Connectivity as if just
                // received, so Connectivity can queue the ACK that this state then sends.
                _receivedMessageEvent.Set();
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // reset the current pending message.
                        _currentPendingMessage = null;

                        // This assumes the ACK sent above is still at the head of the queue; if
                        // the queue is empty when the state exits, RemoveAt throws and the worker
                        // thread ends through its general exception handler.
                        _messageQueue.RemoveAt(0);
                        _SetCurrentState(_observationState);

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // should send the ACK message for DSTR01 message.
                            if (_currentPendingMessage is ACKR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status State send acknowledgment for the DSTR01 message.");
                                CurrentStateObject.Send(_currentPendingMessage);
                            }
                            // for ENDR01 message, because Terminate state will not wait for the ACK, the state with switch immediately.
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                // An ENDR01 is not sent here; it stays pending and the Terminate
                                // state sends it on entry.
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Device Status state notify Connectivity of the DSTR01 message.");                        
                        _NotifyMessageReceived();

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();

                        break;
                    }

                default:
                    {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in DeviceStatus state.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Directive state.
        /// </summary>
        private void _DirectiveStateProcessor()
        {
            // enter the Directive state.
            if (CurrentStateObject != _directiveState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Directive state.");

                _ActivateCurrentStateObject();

                // if there is no directive to send, terminate the session.
                if (_messageQueue.Count == 0)
                {
                    // notify the state to finish the current state without sending message.
                    _exitStateEvent.Set();

                    // let DMtoDev Synchronous Connector send a terminate message.
                    TerminateDMLDO terminateMessageDO = new TerminateDMLDO()
                    {
                        TerminateReason = TerminateReason.Normal
                    };
                    _currentPendingMessage = _messageTranslator.ConvertISMessageToPOCT1Message(terminateMessageDO);
                    // The terminate message is both queued and made pending; Terminate sends the
                    // pending one and removes the queue head once a positive ACK arrives.
                    _messageQueue.Add(_currentPendingMessage);

                    _SetCurrentState(_terminateState);
                }
                else
                {
                    // When directives are already waiting, this event makes the send branch below
                    // pick up the first one on the next wait.
                    _sendMessageEvent.Set();
                }
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the exit state event from the State object. 
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // stop the corresponding message response timeout timer.
                        _StopResponseTimeoutTimer();

                        // if it is the response message, remove the message from the queue, pass it to the connectivity and prepare for the next message.
                        // for directive state, only the ACK message is accepted.
                        if (_exitStateMessage is ACKR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Directive State received ACK message.");

                            _currentPendingMessage = null;
                            // Only an ACK ends the directive step; any other exit message leaves
                            // the directive at the head of the queue and the timer stopped, so it
                            // is never resent.
                            _messageQueue.RemoveAt(0);

                            _SetCurrentState(_terminateState);
                        }

                        _NotifyMessageReceived();

                        break;
                    }

                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        _NotifyMessageReceived();

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // only directive messages are sent in the Directive state.
                            if (((_currentPendingMessage is DTVR01Message) || (_currentPendingMessage is DTVR02Message)))
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Directive State send DTV message.");

                                CurrentStateObject.Enter(_currentPendingMessage);

                                // start a timer to wait for the response of the DTV message.
                                _StartResponseTimeoutTimer();

                                // reset the retry count
                                _retryCount = 0;
                            }
                        }

                        break;
                    }

                // handle the response timed out event
                case ConnectorWaitEvents.TimedoutEvent:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Event state.
        /// </summary>
        private void _EventStateProcessor()
        {
            // enter the Event state.
            if (CurrentStateObject != _eventState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Event state.");

                _ActivateCurrentStateObject();

                // create an Event data request and sent it out before call Enter method of the current state object.
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State send request for events.");
                RequestDMLDO requestMessageDO = new RequestDMLDO()
                {
                    RequestCode = RequestCode.SendError
                };
                // As with Observation, the event request is kept only as the pending message and
                // is not queued, so the retry path resends it from _currentPendingMessage.
                _currentPendingMessage = _messageTranslator.ConvertISMessageToPOCT1Message(requestMessageDO);
                CurrentStateObject.Enter(_currentPendingMessage);

                // start a timer to wait for the response of this message.
                _StartResponseTimeoutTimer();

                // reset the retry count
                _retryCount = 0;
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the response timed out event
                case ConnectorWaitEvents.TimedoutEvent:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // if if is an event data, stop the message timeout timer.
                        if (_receivedMessage is EVSR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State received event message.");

                            // stop the message response time out timer.
                            _StopResponseTimeoutTimer();

                            // reset the current pending message.
                            _currentPendingMessage = null;
                        }

                        _NotifyMessageReceived();

                        break;
                    }

                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // reset the current pending message; the ACKs of this state left the queue as they were sent.
                        _currentPendingMessage = null;

                        // received the EOT message.
                        if (_exitStateMessage is EOTR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State received EOT message.");
                            // After events are done, patient and operator lists are sent next.
                            _SetCurrentState(_updateListState);
                        }

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // should send the ACK message for EVS message. 
                            if (_currentPendingMessage is ACKR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Event State send ACK message.");
                                CurrentStateObject.Send(_currentPendingMessage);
                                _messageQueue.RemoveAt(0);
                            }
                            // for ENDR01 message, because Terminate state will not wait for the ACK, the state with switch immediately.
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Hello state.
        /// </summary>
        private void _HelloStateProcessor()
        {
            // enter the Hello state.
            if (CurrentStateObject != _helloState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Hello state.");

                _ActivateCurrentStateObject();
                // notify the state to start the state machine.
                CurrentStateObject.Enter();

                // when start, put the HELR01 notification to Connectivity. It contains the POCT1 device information.
                _receivedMessage = _exitStateMessage;
                // The HELR01 that ended the Start state is sent on the same way; it carries the
                // device information that Connectivity needs before it acknowledges.
                _receivedMessageEvent.Set();
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // reset the current pending message.
                        _currentPendingMessage = null;

                        // remove the first message from the message queue.
                        _messageQueue.RemoveAt(0);
                        _SetCurrentState(_waitingState);

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // should send the ACK message for HEL message.
                            if (_currentPendingMessage is ACKR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state send acknowledgment for the HELR01 message.");
                                // The Waiting state listens before the ACK goes out, so a DSTR01 that
                                // the device sends at once on it is not lost; the ACK leaves the queue here.
                                _SetCurrentState(_waitingState);
                                _ActivateCurrentStateObject();
                                CurrentStateObject.Enter();
                                _helloState.Send(_currentPendingMessage);
                                _currentPendingMessage = null;
                                _messageQueue.RemoveAt(0);
                            }
                            // for ENDR01 message, because Terminate state will not wait for the ACK, the state with switch immediately.
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Hello state notify Connectivity the HELR01 message.");                        
                        _NotifyMessageReceived();

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();

                        break;
                    }

                default:
                    {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Hello state.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Observation state.
        /// </summary>
        private void _ObservationStateProcessor()
        {
            // enter the Observation state.
            if (CurrentStateObject != _observationState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Observation state.");

                _ActivateCurrentStateObject();

                // This half-second pause comes between activating the Observation state and
                // sending its request; removing it changes the timing the device sees right after
                // the Device Status exchange.
                Thread.Sleep(500);

                // create an Observation data request and sent it out before call Enter method of the current state object.
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation state send request for observations.");
                RequestDMLDO requestMessageDO = new RequestDMLDO()
                {
                    RequestCode = RequestCode.RequestObservation
                };
                // The request is built on the spot and never added to _messageQueue.
                _currentPendingMessage = _messageTranslator.ConvertISMessageToPOCT1Message(requestMessageDO);
                CurrentStateObject.Enter(_currentPendingMessage);

                // start a timer to wait for the response of OBS message.
                _StartResponseTimeoutTimer();

                // reset the retry count
                _retryCount = 0;
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the response timed out event
                case ConnectorWaitEvents.TimedoutEvent:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // if if is an observation data, stop the message timeout timer.
                        if ((_receivedMessage is OBSR01Message) || (_receivedMessage is OBSR02Message))
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation State received test results data.");

                            // stop the message response time out timer.
                            _StopResponseTimeoutTimer();

                            // reset the current pending message.
                            _currentPendingMessage = null;
                        }

                        _NotifyMessageReceived();

                        break;
                    }

                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // reset the current pending message; the ACKs of this state left the queue as they were sent.
                        _currentPendingMessage = null;

                        // received the EOT message.
                        if (_exitStateMessage is EOTR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation State received EOT message.");
                            // After observations are done, the event request follows.
                            _SetCurrentState(_eventState);
                        }

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // should send the ACK message for OBS message. 
                            if (_currentPendingMessage is ACKR01Message)
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Observation State send ACK message.");
                                CurrentStateObject.Send(_currentPendingMessage);
                                _messageQueue.RemoveAt(0);
                            }
                            // for ENDR01 message, because Terminate state will not wait for the ACK, the state with switch immediately.
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Start state.
        /// </summary>
        private void _StartStateProcessor()
        {
            // enter the Start state.
            if (CurrentStateObject != _startState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Start state.");

                // reset the connector state.
                _handShackingDone = false;

                // The handshake flag is cleared before activation, so any code that reads it
                // during a new session sees false until Update List sets it again.
                _ActivateCurrentStateObject();
                // notify the state to start the state machine.
                CurrentStateObject.Enter();
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // received HEL message for normal processing.
                        if (_exitStateMessage is HELR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Start state received HELR01 message.");
                            // Only a HELR01 moves the session on; any other exit message leaves
                            // the connector waiting in Start.
                            _SetCurrentState(_helloState);
                        }

                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // notify Connectivity of the POCT1 message.
                        _NotifyMessageReceived();

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();

                        break;
                    }

                default:
                    {
                        // Reset, so that a message queued or a timeout met here is logged once instead
                        // of ending every later wait at once.
                        ((ManualResetEvent)_connectorWaitHandles[eventIndex]).Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Start state.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Terminate state.
        /// </summary>
        private void _TerminateStateProcessor()
        {
            ACKR01Message ackMessage;

            // enter the Terminate state.
            if (CurrentStateObject != _terminateState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Terminate state.");

                _ActivateCurrentStateObject();

                // if there is a pending message, the state machine initiated the termination, send the pending message out.
                if (_currentPendingMessage != null)
                {
                    CurrentStateObject.Enter(_currentPendingMessage);

                    // start a timer to wait for the response of the pending message.
                    _StartResponseTimeoutTimer();

                    // reset the retry count.
                    _retryCount = 0;
                }
                else
                {
                    // remote side initiated the termination, just say it is received.
                    CurrentStateObject.Enter();

                    // if ReceiveMessage is not empty, create an ACK message and send it. 
                    if (_receivedMessage != null)
                    {
                        // When the device started the termination, the last received message
                        // supplies the control ID that the reply refers to.
                        ackMessage = _CreateTerminateResponse(_receivedMessage.Header.ControlId.V);
                        CurrentStateObject.Send(ackMessage);
                    }
                    else
                    {
                        // With nothing to answer, the exit is signalled at once, so the next wait
                        // returns straight away and goes back to Start.
                        _exitStateEvent.Set();
                    }
                }
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the response timed out event
                case ConnectorWaitEvents.TimedoutEvent:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // for ACK message, notify Connectivity of the acknowledgment.
                        if (_receivedMessage is ACKR01Message)
                        {
                            _StopResponseTimeoutTimer();

                            AckDMLDO messageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                            // if it is positive ACK, means the session is terminated.
                            if ((messageDO != null) && (messageDO.TypeCode == AckTypeCode.Positive))
                            {
                                _currentPendingMessage = null;
                                // Here the queue head is taken to be the terminate message that
                                // started this session end.
                                _messageQueue.RemoveAt(0);
                                // After a positive ACK the session goes back to Start and waits
                                // for the device's next hello.
                                _SetCurrentState(_startState);
                            }

                            _NotifyMessageAcknowledged(messageDO);
                        }
                        // For other messages, notify Connectivity of the POCT1 message.
                        else
                        {
                            _NotifyMessageReceived();
                        }

                        break;
                    }

                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // stop the response timeout timer of the terminate message.
                        _StopResponseTimeoutTimer();

                        // switch to start state.
                        _SetCurrentState(_startState);

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }

                default:
                    {
                        // Reset, so that a message queued here is logged once instead of ending every
                        // later wait at once.
                        ((ManualResetEvent)_connectorWaitHandles[eventIndex]).Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Terminate state.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Up(Update) List state.
        /// </summary>
        private void _UpdateListStateProcessor()
        {
            // enter the Update List state.
            if (CurrentStateObject != _updateListState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Update List state.");

                _ActivateCurrentStateObject();

                // the connection is negotiation completed.
                _handShackingDone = true;

                // Data is asked for from Connectivity, which answers through SendMessage; a null
                // answer becomes an EOTR01 that is sent and produces no reply timer.
                _RequestUpdateListData();
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the response timed out event
                case ConnectorWaitEvents.TimedoutEvent:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // stop the message response time out timer.
                        _StopResponseTimeoutTimer();

                        //  if it is ACK, remove the message from the queue and prepare for the next message.
                        if (_receivedMessage is ACKR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "UpdateList state received ACK message.");

                            _currentPendingMessage = null;
                            _messageQueue.RemoveAt(0);

                            AckDMLDO messageDO = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            _NotifyMessageAcknowledged(messageDO);
                        }

                        // for other commands (from Device to DM), notify Connectivity of the POCT1 message.
                        else
                        {
                            _NotifyMessageReceived();
                        }

                        break;
                    }

                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // reset the current pending message.
                        _currentPendingMessage = null;

                        // remove the first message out of the queue.
                        _messageQueue.RemoveAt(0);

                        // Leaving Update List always leads to the Directive state, whose entry
                        // sends a terminate message if nothing was queued for it.
                        _SetCurrentState(_directiveState);

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // the state object for Patient/Operator List state object is UpdateListState.
                            if ((_currentPendingMessage is PTLR01Message) || (_currentPendingMessage is PTLR02Message) ||
                                (_currentPendingMessage is OPLR01Message) || (_currentPendingMessage is OPLR02Message) ||
                                (_currentPendingMessage is EOTR01Message))
                            {
                                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "UpdateList state send Patient/Operator list.");
                                CurrentStateObject.Send(_currentPendingMessage);

                                // only PTL/OPL start a timer to wait for the response.
                                if ((_currentPendingMessage is PTLR01Message) || (_currentPendingMessage is PTLR02Message) ||
                                    (_currentPendingMessage is OPLR01Message) || (_currentPendingMessage is OPLR02Message))
                                {
                                    // start a timer to wait for the response of the PTL/OPL message.
                                    _StartResponseTimeoutTimer();

                                    // reset the retry count
                                    _retryCount = 0;
                                }
                            }
                            // for ENDR01 message, because Terminate state will not wait for the ACK, the state with switch immediately.
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the Waiting state.
        /// </summary>
        private void _WaitingStateProcessor()
        {
            // enter the Waiting state.
            if (CurrentStateObject != _waitingState)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "DM Synchronous Connector enters Waiting state.");

                _ActivateCurrentStateObject();
                // notify the state to start the state machine.
                CurrentStateObject.Enter();
            }

            // wait for different connector events
            int eventIndex = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)eventIndex)
            {
                // handle the exit state event from the State object. If creates a wait point and prepares to response.
                case ConnectorWaitEvents.ExitStateEvent:
                    {
                        _exitStateEvent.Reset();

                        // received DSTR01 message, move to next state.
                        if (_exitStateMessage is DSTR01Message)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Waiting state received DSTR01 message.");
                            // The device status exchange only begins on a DSTR01; other exit
                            // messages keep the connector in Waiting.
                            _SetCurrentState(_deviceStatusState);
                        }

                        break;
                    }

                // handle the sending message event from Connectivity.
                case ConnectorWaitEvents.SendMessageEvent:
                    {
                        _sendMessageEvent.Reset();

                        // if the message queue is not empty, retrieve first out of the queue and send it out.
                        if (_messageQueue.Count > 0)
                        {
                            _currentPendingMessage = _messageQueue[0];

                            // for ENDR01 message, switch to the Terminate state.
                            if (_currentPendingMessage is ENDR01Message)
                            {
                                _SetCurrentState(_terminateState);
                            }
                        }

                        break;
                    }

                // handle the received message event from the State object. 
                case ConnectorWaitEvents.ReceivedMessageEvent:
                    {
                        _receivedMessageEvent.Reset();

                        // notify Connectivity of the received message.
                        _NotifyMessageReceived();

                        break;
                    }

                // handle the communication error event from the State object.
                case ConnectorWaitEvents.CommunicationErrorEvent:
                    {
                        _communicationErrorEvent.Reset();

                        break;
                    }

                default:
                    {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid event triggered in Waiting state.");
                        break;
                    }
            }
        }

        /// <summary>
        /// Device response time out, perform the time out recovery action.
        /// </summary>
        private void _PerformTimedoutRecovery()
        {
            // response is timed out.
            if (_currentPendingMessage != null)
            {
                // reset the timeout event for next signal
                _timeoutEvent.Reset();

                // The counter is bumped before the check, so with MaximumRetry set to N the
                // message is resent N times and the N+1th timeout gives up; with MaximumRetry at
                // zero the first timeout goes straight to the give-up branch.
                _retryCount++;
                // retry on timeout
                if (_retryCount <= POCT1ConfigDO.MaximumRetry)
                {
                    CurrentStateObject.Send(_currentPendingMessage);

                    // start a timer to wait for the response message.
                    _StartResponseTimeoutTimer();
                }
                else
                {
                    // for Observation data and Event data request, if device doesn't response, move on to the next state.
                    string message = string.Empty;
                    // The first chain moves Observation to Event and Event to UpdateList, but
                    // CurrentStateObject only changes when the worker thread next activates the
                    // new state, so the second chain below still tests the state that timed out
                    // and each state meets exactly one branch.
                    if (CurrentStateObject is ObservationState)
                    {
                        message = "Device fails to response Observation data request.";
                        _SetCurrentState(_eventState);
                    }
                    else if (CurrentStateObject is EventState)
                    {
                        message = "Device fails to response Event data request.";
                        _SetCurrentState(_updateListState);
                    }

                    // if device fails to respond to update list data or commands, move forward.
                    if (CurrentStateObject is UpdateListState)
                    {
                        message = "Device fails to response Update List data.";
                        _SetCurrentState(_directiveState);
                    }
                    else if (CurrentStateObject is DirectiveState)
                    {
                        message = "Device fails to response Device Directive command.";

                        // terminate the current state.
                        _SetCurrentState(_terminateState);
                    }
                    else if (CurrentStateObject is TerminateState)
                    {
                        message = "Device fails to response Terminate command.";

                        // move to start state for Device.
                        _SetCurrentState(_startState);
                    }

                    // if needed, generate a NACK to connectivity.
                    if (message.Length > 0)
                    {
                        // A negative acknowledgement is only raised when one of the five
                        // request-driven states gave up; for Start, Hello, Waiting or DeviceStatus
                        // the message stays empty and only the connection-lost step below runs.
                        _nakMessageDO = new AckDMLDO()
                        {
                            TypeCode = AckTypeCode.Negative,
                            ErrorDetailCode = ErrorDetailCode.SendFailure,
                            ErrorDescription = SendCode.TimedoutEvent.ToString(),
                            AckControlID = _currentPendingMessage.Header.ControlId.V
                        };
                        _NotifyMessageAcknowledged(_nakMessageDO);

                        // remove the timed out message from queue.
                        _messageQueue.Remove(_currentPendingMessage);
                        _currentPendingMessage = null;
                    }

                    // make sure the error is notified to Connectivity (Connection lost).
                    _ConnectionLost();
                }
            }
        }
        #endregion
        #endregion
    }
}
