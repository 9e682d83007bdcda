/*
 * Runs a continuous-mode POCT1 connector for a BD instrument on top of the inherited DMtoDev
 * continuous connector, adding three BD-specific states and replacing the waiting state.
 * Initialize puts in a BD message translator, builds the extra states over the same transport
 * channel, points the inherited states at that translator and moves the connection-changed
 * subscription to this class's own handler. One background thread loops over the current state
 * object and calls the matching processor. Each processor enters its state once, then blocks on
 * the shared connector wait handles and reacts to exit, receive, send, timeout or
 * communication-error signals. Processors hand off through _SetCurrentState, and the message
 * queue, the pending message and the received message carry data between them.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using Cytebex.POC.Framework;

using Cytebex.POC.Common.POCT1Connectors.Common;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States;
using Cytebex.POC.Common.BulldogPOCT1Connectors.DMtoBD.Continuous.States;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;
using Cytebex.POC.Common.Diagnostics;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors
{
    /// <summary>
    /// Adds BD states to the inherited state machine and creates the thread that drives it.
    /// Processors here read and write fields shared with the inherited code (_messageQueue,
    /// _currentPendingMessage, _receivedMessage, _exitStateMessage and the wait events), so any new
    /// state must follow the same enter-once, wait, react pattern.
    /// </summary>
    public class DMtoBDContinuousConnector : DMtoDevContinuousConnector
    {
        #region Private Data Member
        // For Bulldog connector

        // states
        private BDMessageState _bdMessageState;
        /// <summary>
        /// Created in Initialize and set to null after Terminate in Uninitialize, like
        /// _bdMessageState. Processors compare CurrentStateObject against these references to
        /// decide whether the state still needs entering.
        /// </summary>
        private BDQueryState _bdQueryState;
        private ExtendMessageState _extendMessageState;

        /// <summary>
        /// Raised with error info when the state thread fails or when the translator reports an
        /// exception on its worker thread. _FireWorkerThreadExceptionEvent skips the raise when
        /// there are no subscribers or the info is null.
        /// </summary>
        public override event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the base result unchanged. All BD setup runs only after the base initialization
        /// succeeds, so a false return leaves only the base wiring in place and creates no BD
        /// states.
        /// </summary>
        public override bool Initialize(ConnectorConfigDO configDO)
        {
            bool returnValue = base.Initialize(configDO);
            if (returnValue)
            {
                // Unsubscribe the basic POCT1 transport channel
                TransportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;

                // instantiate BD POCT1 message translator
                _messageTranslator = new BulldogPOCT1MessageTranslator(POCT1ConfigDO);
                // Translator errors are forwarded through this connector's
                // WorkerThreadExceptionEvent. Uninitialize removes this subscription again.
                _messageTranslator.WorkerThreadExceptionEvent += _MessageTranslatorWorkerThreadExceptionEvent;

                // connector state has to reference the BD message translator
                _waitingState = new DMtoBD.Continuous.States.WaitingState()
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = POCT1ConfigDO,
                    Name = "Waiting State"
                };
                // Every BD state gets the same transport channel, translator and configuration as
                // the waiting state, so all states talk over one channel and convert messages the
                // same way.
                _bdMessageState = new BDMessageState()
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = POCT1ConfigDO,
                    Name = "BD Message State"
                };
                _bdQueryState = new BDQueryState()
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = POCT1ConfigDO,
                    Name = "BD Query State"
                };
                _extendMessageState = new ExtendMessageState()
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = POCT1ConfigDO,
                    Name = "Extend Message State"
                };

                // The inherited states are repointed to the BD translator, so every state,
                // inherited or new, converts POCT1 messages through the one object created above.
                _startState.MessageTranslator = _messageTranslator;
                _helloState.MessageTranslator = _messageTranslator;
                _deviceStatusState.MessageTranslator = _messageTranslator;
                _requestObservationState.MessageTranslator = _messageTranslator;
                _requestQueuedEventState.MessageTranslator = _messageTranslator;
                _observationState.MessageTranslator = _messageTranslator;
                _eventState.MessageTranslator = _messageTranslator;
                _updateListState.MessageTranslator = _messageTranslator;
                _directiveState.MessageTranslator = _messageTranslator;
                _terminateState.MessageTranslator = _messageTranslator;

                // TransportChannel is from base POCT1 connector. Now subscribe to the DMtoBD transport channel.
                TransportChannel.OnConnectionChanged += _DMtoBDTransportChannelOnConnectionChanged;
            }

            return returnValue;
        }

        /// <summary>
        /// Tears down in reverse of Initialize. It detaches both event handlers, terminates and
        /// drops the BD states and the waiting state, and then lets the base release its own states
        /// last.
        /// </summary>
        public override void Uninitialize()
        {
            // unsubscribe events
            _messageTranslator.WorkerThreadExceptionEvent -= _MessageTranslatorWorkerThreadExceptionEvent;
            // The channel handler is removed only when a channel exists.
            if (_transportChannel != null)
            {
                _transportChannel.OnConnectionChanged -= _DMtoBDTransportChannelOnConnectionChanged;
            }

            // release states
            if (_bdMessageState != null)
            {
                // Each state is terminated before its reference is dropped. The null checks make a
                // repeated Uninitialize skip states that are already released.
                _bdMessageState.Terminate();
                _bdMessageState = null;
            }
            if (_bdQueryState != null)
            {
                _bdQueryState.Terminate();
                _bdQueryState = null;
            }
            if (_extendMessageState != null)
            {
                _extendMessageState.Terminate();
                _extendMessageState = null;
            }
            if (_waitingState != null)
            {
                _waitingState.Terminate();
                _waitingState = null;
            }

            // release base states
            base.Uninitialize();
        }

        /// <summary>
        /// Returns true only when the base connect succeeds. In that case any state thread that is
        /// already running is stopped, and a new one is started from the start state.
        /// </summary>
        public override bool Connect()
        {
            bool connectResult = false;

            if (base.Connect())
            {
                // In case the state thread was running from Accept(), break here!
                if (_connectorThread != null)
                {
                    // Waits up to 2000 ms for the old thread, then aborts it and clears the field.
                    // Clearing the field matters, because _StartDMConnectorStateMachine creates a
                    // thread only when _connectorThread is null.
                    _connectorThread.Join(2000);
                    _connectorThread.Abort();
                    _connectorThread = null;
                }

                _StartDMConnectorStateMachine();
                connectResult = true;
            }

            return connectResult;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Acts only when the reported status differs from the last stored one, so repeated
        /// notifications of the same status are ignored. On a real change it stores the new status,
        /// handles Connected or Disconnected, and then raises the connection-status event to
        /// listeners. Any other status is stored and forwarded without further work.
        /// </summary>
        private void _DMtoBDTransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            if (_currentConnectionStatue != args.ConnectionStatus)
            {
                _LogInfo("DMtoBD connector enters ConnectionChanged event handler. Status: " + args.ConnectionStatus.ToString());
                _currentConnectionStatue = args.ConnectionStatus;
                if (args.ConnectionStatus == ConnectionStatus.Connected)
                {
                    // Starts the state thread only when none exists. A newly created thread always
                    // begins at the start state, which the check below relies on.
                    _StartDMConnectorStateMachine();

                    // The base POCT1 state machine also reacts to this event and tries to go ahead with HelloState. Need to correct it here.
                    if (_newStateObject == _startState)
                    {
                        // wait for the device to be ready to talk
                        do
                        {
                            // Blocks this handler for as long as the channel does not report
                            // Connected, checking once a second. The ACK cleanup and the send
                            // signal below run only after that.
                            Thread.Sleep(1000);
                        } while (TransportChannel.ConnectionStatus != ConnectionStatus.Connected);

                        // The device may echo the first ACK when it receives a connection to the inbound DMtoDev connector. We should remove them here.
                        foreach (POCT1Message mesg in new List<POCT1Message>(_messageQueue))
                        {
                            // Iterates over a copy so that items can be removed from _messageQueue
                            // during the loop. Every ACKR01 in the queue is removed, not only the
                            // first one.
                            if (mesg is ACKR01Message)
                            {
                                _messageQueue.Remove(mesg);
                            }
                        }
                        // go test the transport channel by sending any data out.
                        _sendMessageEvent.Set();
                    }
                }
                else if (args.ConnectionStatus == ConnectionStatus.Disconnected)
                {
                    // On disconnect the response timer stops and listeners are told that
                    // continuous mode is off, whether or not a state thread exists.
                    _StopResponseTimeoutTimer();
                    _FireContinuousModeStatusChanged(false);

                    // set back to start state only when initialization is called.
                    if (_connectorThread != null)
                    {
                        // forget the messages in the queue in case it was online.
                        if (_messageQueue.Count > 0)
                        {
                            _messageQueue.Clear();
                        }

                        // Resets to the start state and signals the communication-error event.
                        // That signal wakes the processor blocked in WaitAny, so the next pass of
                        // the loop runs the start state.
                        _SetCurrentState(_startState);
                        _communicationErrorEvent.Set();
                    }
                }
                // Listeners receive the original event arguments after the connector has handled
                // the change.
                _FireConnectionStatusChangedEvent(args);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates and starts the thread only when none exists, so the calls from Connect and from
        /// the connection handler never run two loops at once. The thread is a background thread,
        /// so it does not keep the process alive on shutdown.
        /// </summary>
        private void _StartDMConnectorStateMachine()
        {
            if (_connectorThread == null)
            {
                _connectorThread = new Thread(_DMtoBDContinuousConnectorThreadProc) { IsBackground=true, Name = "DMtoBD Cont. Connector" };
                // The start state is set before the thread is started, so the loop's first pass
                // runs it and not a state left from an earlier connection.
                _SetCurrentState(_startState);

                _connectorThread.Start();
            }
        }
        /// <summary>
        /// Runs until the thread is aborted or a processor throws. Each pass dispatches on the
        /// runtime type of _newStateObject. Each processor performs one enter-or-wait step and
        /// returns, so a state change made by _SetCurrentState takes effect on the next pass. If no
        /// branch matches, the pass does nothing and the loop repeats at once.
        /// </summary>
        private void _DMtoBDContinuousConnectorThreadProc()
        {
            try
            {
                while (true)
                {
                    // invoke to corresponding come state processor
                    if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.StartState)
                    {
                        _StartStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.HelloState)
                    {
                        _HelloStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.DeviceStatusState)
                    {
                        _DeviceStatusStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.RequestObservationState)
                    {
                        _RequestObservationStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.RequestQuedEventState)
                    {
                        _RequestQueuedEventStateProcessor();
                    }
                    else if (_newStateObject is DMtoBD.Continuous.States.WaitingState)
                    {
                        // _waitingState holds the DMtoBD waiting state, so this branch runs the
                        // override below, which knows the BD and extend transitions.
                        _WaitingStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.ObservationState)
                    {
                        _ObservationStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.EventState)
                    {
                        _EventStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.DirectiveState)
                    {
                        _DirectiveStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.UpdateListState)
                    {
                        _UpdateListStateProcessor();
                    }
                    else if (_newStateObject is POCT1Connectors.DMtoDev.Continuous.States.TerminateState)
                    {
                        _TerminateStateProcessor();
                    }
                    else if (_newStateObject is DMtoBD.Continuous.States.BDMessageState)
                    {
                        // The three BD-only states are reached only through the waiting state's
                        // transitions below.
                        _BDMessageStateProcessor();
                    }
                    else if (_newStateObject is DMtoBD.Continuous.States.BDQueryState)
                    {
                        _BDQueryStateProcessor();
                    }
                    else if (_newStateObject is DMtoBD.Continuous.States.ExtendMessageState)
                    {
                        _ExtendMessageStateProcessor();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Connect aborts an earlier thread, and the abort arrives here, where it is only
                // logged.
                _LogInfo("DMtoBD continuous state process thread is aborted.");
            }
            catch (Exception ex)
            {
                // Any exception in this thread will cause application crash. We must catch them all.
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
                // Any other exception ends the loop. It is traced and reported with
                // CannotContinueOperation, and then the thread exits.
                _FireWorkerThreadExceptionEvent(_CreateConnectivityErrorInfo(ConnectorExceptions.CannotContinueOperation, ex));
            }
        }

        /// <summary>
        /// Runs one step of the BD message state. It is reached from the waiting state either to
        /// send a queued BDOrderInfo or to take in a received BDDeviceStatusChange. On first entry,
        /// _currentPendingMessage decides the mode: non-null means enter with it and start the
        /// response timer, and null means the state was reached by a received message.
        /// </summary>
        private void _BDMessageStateProcessor()
        {
            if (CurrentStateObject != _bdMessageState)
            {
                // The entry block runs once per visit, detected by CurrentStateObject still
                // differing from this state. Activation makes this state current, so later passes
                // go straight to the wait.
                _ActivateCurrentStateObject();
                if (_currentPendingMessage != null)
                {
                    _LogInfo("DMtoBD Connector: Entering BDMessage State and send data.");
                    CurrentStateObject.Enter(_currentPendingMessage);

                    // start response timeout timer
                    _StartResponseTimeoutTimer();
                    // A new send starts with a retry count of zero.
                    _retryCount = 0;
                }
                else
                {
                    _LogInfo("DMtoBD Connector: Entering BDMessage State on receiving data.");
                    CurrentStateObject.Enter();
                    // The message that made the waiting state exit is replayed as received data,
                    // so the ReceiveData case below handles it on this same pass.
                    _receivedMessage = _exitStateMessage;
                    _receivedMessageEvent.Set();
                }
            }


            // WaitAny returns the lowest index among the signaled handles, and that index is cast
            // to ConnectorWaitEvents. The order of _connectorWaitHandles must therefore match the
            // enum values.
            int signaledEvent = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)signaledEvent)
            {
                case ConnectorWaitEvents.ExitState:
                    // event back from entering state
                    _exitStateEvent.Reset();
                    // After an exit, _ManageSendQueue chooses what follows. This processor makes
                    // no state change of its own here.
                    _ManageSendQueue();
                    break;
                case ConnectorWaitEvents.ReceiveData:
                    {
                        _receivedMessageEvent.Reset();
                        // The received event is reset first, so the same message is not handled
                        // twice on a later pass.
                        if (_receivedMessage is ACKR01Message)
                        {
                            // Recieve ACKR01Message
                            _LogInfo("DMtoBD connector BDMessage State received acknowledgement from Bulldog.");
                            _StopResponseTimeoutTimer();
                            // The translator's result for an ACKR01 is cast to AckDMLDO and passed
                            // to listeners. Then the exit event is signaled, so the ExitState case
                            // ends the state on the next pass.
                            DMLMessage.AckDMLDO ackEventInfo = (DMLMessage.AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            _NotifyMessageAcknowledged(ackEventInfo);

                            // out of BDMessageState
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is ENDR01Message)
                        {
                            // device is requesting to end session. Go to SendEnd
                            _currentPendingMessage = null;   // get rid of data waiting to be sent
                            _StopResponseTimeoutTimer();
                            // The pending message is dropped and the timer stopped before the
                            // move, so the terminate state does not resend the interrupted data.
                            _SetCurrentState(_terminateState);
                        }
                        else if (_receivedMessage is ESCR01Message)
                        {
                            // there was an escape aborting the current message sent from iLink? go back to idle state
                            _StopResponseTimeoutTimer();
                            // An escape stops the timer and signals exit. _ManageSendQueue then
                            // decides the next state.
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is BDDeviceStatusChangeMessage)
                        {
                            // notify there is data received from the Bulldog instrument.
                            _LogInfo("DMtoBD Connector: Notify Connectivity of received Bulldog message.");
                            // A device-status change is passed on without leaving the state. The
                            // state stays until an ACK, END, escape or timeout arrives.
                            _NotifyMessageReceived();
                        }
                        else
                        {
                            //Invalid packet type sent
                            _LogInfo("DMtoBD Connector BDMessageState send Escape message to BD.");
                            BaseISMessageDO receivedISMessage = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            // Any other received type is answered with a ContentError escape that
                            // carries the received message's UniqueID, and the state does not
                            // change.
                            _SendEscapeMessage(DMLMessage.TopicEscapeDetailCode.ContentError, receivedISMessage.UniqueID, "Invalid Message received in BDMessage State.");
                        }
                    }
                    break;
                case ConnectorWaitEvents.SendData:
                    // from transition bebtween INF states
                    _sendMessageEvent.Reset();
                    // Only ACKs, ENDs and escapes are handled from the queue here. Any other
                    // queued message stays queued until a later state deals with it.
                    if (_messageQueue.Count > 0)
                    {
                        // Device needs to ACK to the message received from the Bulldog instrument.
                        int ackIndex = _FindACKR01MessageIndex();
                        // A queued ACKR01 goes ahead of the queue head. For example, with the
                        // queue [ESCR01, ACKR01], ackIndex is 1 and the ACK is sent first, while
                        // the escape waits for a later send signal.
                        if (ackIndex >= 0)
                        {
                            _currentPendingMessageIndex = ackIndex;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                            //  Send ACKR01Message back to the device
                            _LogInfo("DMtoBD Connector: Send Ack to device for the received Bulldog message.");
                            CurrentStateObject.Send(_currentPendingMessage);
                            break;  // BD INF sends ACK message only
                        }
                        else
                        {
                            _currentPendingMessageIndex = 0;
                            POCT1Message nextMsg = _messageQueue[0];
                            // With no ACK queued, only the head is examined. An END at the head is
                            // not sent here; it becomes the pending message that the terminate
                            // state sends.
                            if (nextMsg is ENDR01Message)
                            {
                                _currentPendingMessage = nextMsg;
                                // Send out ENDR01Message
                                _currentPendingMessageIndex = 0;
                                // do not send END. It will be sent when entering SendEnd state
                                _SetCurrentState(_terminateState);
                                break;
                            }
                            else if(nextMsg is ESCR01Message)
                            {
                                // Send ESCR01 Escape message to device
                                _currentPendingMessage = nextMsg;
                                // An escape at the head is sent at once while the state stays
                                // current.
                                CurrentStateObject.Send(_currentPendingMessage);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Do not have pending ACK or END messages
                    }
                    break;
                // Reached when the response timer started on entry fires. Recovery is left to
                // _PerformTimedoutRecovery.
                case ConnectorWaitEvents.Timeout:
                    // No response from device for a while, return to idle state
                    _PerformTimedoutRecovery();
                    break;
                case ConnectorWaitEvents.CommunicationError:
                    // communication error from inf state, inf should have send OFF DEVICE to errorTransition state, nothing needs to be done here
                    _communicationErrorEvent.Reset();
                    break;
            }
        }

        /// <summary>
        /// Reached only when the waiting state takes in a BDQueryInfo. Entry therefore always
        /// replays the exit message as received data, and it never sends on entry or starts the
        /// response timer.
        /// </summary>
        private void _BDQueryStateProcessor()
        {
            if (CurrentStateObject != _bdQueryState)
            {
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();
                _receivedMessage = _exitStateMessage;
                _receivedMessageEvent.Set();
            }

            int signaledEvent = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)signaledEvent)
            {
                // Unlike the BD message state, this case sends whatever message is at the queue
                // head. An END at the head moves to the terminate state instead of being sent
                // here.
                case ConnectorWaitEvents.SendData:
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessageIndex = 0;
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                        if (_currentPendingMessage is ENDR01Message)
                        {
                            _SetCurrentState(_terminateState);
                            break;
                        }
                        else
                        {
                            CurrentStateObject.Send(_currentPendingMessage);
                            break;
                        }
                    }
                    break;
                case ConnectorWaitEvents.Timeout:
                    // No response from device for a while, return to idle state
                    _PerformTimedoutRecovery();
                    break;

                case ConnectorWaitEvents.ReceiveData:
                    _receivedMessageEvent.Reset();
                    // An ACK stops the timer, notifies listeners with the translated
                    // acknowledgement and signals exit, so the next pass leaves the state through
                    // _ManageSendQueue.
                    if (_receivedMessage is ACKR01Message)
                    {
                        _LogInfo("DMtoBD connector BDQuery State received acknowledgment from Bulldog.");
                        _StopResponseTimeoutTimer();

                        DMLMessage.AckDMLDO ackEventInfo = (DMLMessage.AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                        _NotifyMessageAcknowledged(ackEventInfo);

                        // out of QueryState to Waiting State
                        _exitStateEvent.Set();
                    }
                    else if (_receivedMessage is ENDR01Message)
                    {
                        // device is requesting to end communication. Go to SendEnd and terminate
                        _currentPendingMessage = null;
                        // An END from the device drops the pending message and moves to the
                        // terminate state.
                        _SetCurrentState(_terminateState);
                    }
                    else
                    {
                        // Get OBSR01Message message from Device instrument
                        _LogInfo("DMtoBD Connector: Notify Connectivity of received Bulldog message.");
                        // Every other received type, including an escape, is forwarded to
                        // listeners as received data, and the state remains.
                        _NotifyMessageReceived();
                    }
                    break;
               
                // The exit signal set by the ACK branch arrives here, and the next state is chosen
                // by _ManageSendQueue.
                case ConnectorWaitEvents.ExitState:
                    _exitStateEvent.Reset();
                    _ManageSendQueue();
                    break;
                case ConnectorWaitEvents.CommunicationError:
                    // communication error from inf state, inf should have send OFF DEVICE to errorTransition state, nothing needs to be done here
                    _communicationErrorEvent.Reset();
                    break;
            }
        }

        /// <summary>
        /// Works like the BD message state but for extend traffic. It is reached from the waiting
        /// state when a POCT1Ext, DFER01 or RGLR01 arrives, or when a POCT1Ext or RGLR01 is queued
        /// for sending. Entry sends the pending message and starts the timer if one is set;
        /// otherwise it replays the exit message as received data.
        /// </summary>
        private void _ExtendMessageStateProcessor()
        {
            if (CurrentStateObject != _extendMessageState)
            {
                _ActivateCurrentStateObject();
                if (_currentPendingMessage != null)
                {
                    _LogInfo("DMtoBD Connector: Entering Extend Message State and send data.");
                    CurrentStateObject.Enter(_currentPendingMessage);

                    // start response timeout timer
                    _StartResponseTimeoutTimer();
                    _retryCount = 0;
                }
                else
                {
                    _LogInfo("DMtoBD Connector: Entering Extend Message State on received data.");
                    CurrentStateObject.Enter();
                    // The triggering message becomes _receivedMessage, and the ReceiveData case
                    // below handles it in this same pass.
                    _receivedMessage = _exitStateMessage;
                    _receivedMessageEvent.Set();
                }
            }


            int signaledEvent = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)signaledEvent)
            {
                case ConnectorWaitEvents.ExitState:
                    // event back from entering state
                    _exitStateEvent.Reset();
                    _ManageSendQueue();
                    break;
                case ConnectorWaitEvents.ReceiveData:
                    {
                        _receivedMessageEvent.Reset();
                        // Each received type has its own branch: an ACK ends the state, an END
                        // terminates, an escape exits, data is forwarded, and anything else is
                        // escaped.
                        if (_receivedMessage is ACKR01Message)
                        {
                            // Recieve ACKR01Message
                            _LogInfo("DMtoBD connector Extend Message State received acknowledgment from Device.");
                            _StopResponseTimeoutTimer();
                            DMLMessage.AckDMLDO ackEventInfo = (DMLMessage.AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            _NotifyMessageAcknowledged(ackEventInfo);

                            // out of Extend Message State
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is ENDR01Message)
                        {
                            // device is requesting to end session. Go to SendEnd
                            _currentPendingMessage = null;   // get rid of data waiting to be sent
                            _StopResponseTimeoutTimer();
                            _SetCurrentState(_terminateState);
                        }
                        else if (_receivedMessage is ESCR01Message)
                        {
                            // there was an escape aborting the current message sent from iLink? go back to idle state
                            _LogInfo("DMtoBD connector Extend Message State received escape message from Device.");
                            _StopResponseTimeoutTimer();
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is POCT1ExtMessage || _receivedMessage is DFER01Message || _receivedMessage is RGLR01Message)
                        {
                            // notify there is data received from the device.
                            _LogInfo("DMtoBD Connector: Notify Connectivity of received message.");
                            // Only these three types count as data in this state. They are
                            // forwarded to listeners, and the state keeps waiting for an ACK or
                            // another signal.
                            _NotifyMessageReceived();
                        }
                        else
                        {
                            //Invalid packet type sent
                            _LogInfo("DMtoBD Connector Extend Message State send Escape for unknown received message.");
                            BaseISMessageDO receivedISMessage = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            // An unexpected type is escaped with ContentError under the received
                            // message's UniqueID, and the state does not change.
                            _SendEscapeMessage(DMLMessage.TopicEscapeDetailCode.ContentError, receivedISMessage.UniqueID, "Invalid response Message received in Extend Message State.");
                        }
                    }
                    break;
                case ConnectorWaitEvents.SendData:
                    // from transition bebtween INF states
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        // Device needs to ACK to the POCT1 Extend message received from the Bulldog instrument.
                        int ackIndex = _FindACKR01MessageIndex();
                        // As in the BD message state, an ACK anywhere in the queue is sent before
                        // the head is examined.
                        if (ackIndex >= 0)
                        {
                            _currentPendingMessageIndex = ackIndex;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                            //  Send ACKR01Message back to the device
                            _LogInfo("DMtoBD Connector: Send ACK to device for the received POCT1 Extend message.");
                            CurrentStateObject.Send(_currentPendingMessage);
                            break;  // BD INF sends ACK message only
                        }
                        else
                        {
                            // Without a queued ACK, the head decides: an END moves to the
                            // terminate state unsent, an escape is sent now, and any other message
                            // waits.
                            POCT1Message nextMsg = _messageQueue[0];
                            if (nextMsg is ENDR01Message)
                            {
                                _currentPendingMessage = nextMsg;
                                // Send out ENDR01Message and terminate state
                                _currentPendingMessageIndex = 0;
                                _SetCurrentState(_terminateState);
                                break;
                            }
                            else if (nextMsg is ESCR01Message)
                            {
                                // Send ESCR01 Escape message to device
                                _currentPendingMessage = nextMsg;
                                CurrentStateObject.Send(_currentPendingMessage);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Do not have pending ACK or END messages
                    }
                    break;
                // Timeout of the response timer started on entry leads to the recovery of the
                // inherited code.
                case ConnectorWaitEvents.Timeout:
                    // No response from device for a while, return to idle state
                    _PerformTimedoutRecovery();
                    break;
                case ConnectorWaitEvents.CommunicationError:
                    // communication error from inf state, inf should have send OFF DEVICE to errorTransition state, nothing needs to be done here
                    _communicationErrorEvent.Reset();
                    break;
            }
        }

        // Overrride to provide the Bulldog communication versions
        protected override void _WaitingStateProcessor()
        {
            // invoke state state and waiting for the signaled events.
            if (CurrentStateObject != _waitingState)
            {
                // The entry block runs once per visit: the log, the activation and Enter happen
                // only when the waiting state is not yet current.
                _LogInfo("DMtoBD Continuous Connector enters Waiting State.");
                _ActivateCurrentStateObject();
                CurrentStateObject.Enter();

                // background polling from the Waiting State start there. Listen to the TransportChannel status changed event
                // if device wasn't ready for talking when the waiting state has the pending messages, we should send it out
                // after the device is ready. We set the event to start processing the send message queue. Do it below only
                // if connector starts to run in the continuous mode inside the Waiting State.
                if (_messageQueue.Count > 0)
                {
                    // When messages were queued before entry, the processor pauses one second and
                    // then signals the send event. The SendData case below then picks up the queue
                    // head on a later pass.
                    Thread.Sleep(1000);
                    _sendMessageEvent.Set();
                }
            }

            // One signal is handled per pass, so a message that arrives while a send is routed is
            // handled on the next pass.
            int signaledEvent = WaitHandle.WaitAny(_connectorWaitHandles);
            switch ((ConnectorWaitEvents)signaledEvent)
            {
                // Exit means the waiting state took in a message. Pinging and the response timer
                // stop, and the type of _exitStateMessage picks the next state. If the type
                // matches no branch, the state stays current with pinging stopped.
                case ConnectorWaitEvents.ExitState:
                    _exitStateEvent.Reset();
                    _StopWaitingStatePinging();
                    _StopResponseTimeoutTimer();
                    if (_exitStateMessage is OBSR01Message || _exitStateMessage is OBSR02Message)
                    {
                        _LogInfo("DMtoBD Connector: Received test result in Waiting State.");
                        // Both observation message types go to the inherited observation state.
                        _SetCurrentState(_observationState);
                    }
                    else if (_exitStateMessage is EVSR01Message)
                    {
                        _LogInfo("DMtoBD Connector: Received event message in Waiting State.");
                        _SetCurrentState(_eventState);
                    }
                    else if (_exitStateMessage is ENDR01Message)
                    {
                        _LogInfo("DMtoBD Connector: Received end message in Waiting State.");
                        _SetCurrentState(_terminateState);
                    }
                    else if (_exitStateMessage is BDDeviceStatusChangeMessage)
                    {
                        _LogInfo("DMtoBD Connector: Received Bulldog DeviceStatusChange message in Waiting State.");
                        // A BD status change goes to the BD message state, which handles it
                        // through its receive path.
                        _SetCurrentState(_bdMessageState);
                    }
                    else if (_exitStateMessage is BDQueryInfoMessage)
                    {
                        _LogInfo("DMtoBD Connector: Received Bulldog Query Info message in Waiting State.");
                        // A BD query goes to the query state, which replays this exit message as
                        // received data on entry.
                        _SetCurrentState(_bdQueryState);
                    }
                    else if (_exitStateMessage is POCT1ExtMessage)
                    {
                        _LogInfo("DMtoBD Connector: Received POCT1 Extend message in Waiting State.");
                        // POCT1Ext, DFER01 and RGLR01 all lead to the one extend message state.
                        _SetCurrentState(_extendMessageState);
                    }
                    else if (_exitStateMessage is DFER01Message)
                    {
                        _LogInfo("DMtoBD Connector: Received DFER01 message in Waiting State.");
                        _SetCurrentState(_extendMessageState);
                    }
                    else if (_exitStateMessage is RGLR01Message)
                    {
                        _LogInfo("DMtoBD Connector: Received RGLR01 message in Waiting State.");
                        _SetCurrentState(_extendMessageState);
                    }
                    break;
                // Sending looks only at the queue head, and its type picks the state that will
                // send it. Pinging stops before every routed transition.
                case ConnectorWaitEvents.SendData:
                    _sendMessageEvent.Reset();
                    if (_messageQueue.Count > 0)
                    {
                        _currentPendingMessageIndex = 0;
                        // The head is read but not removed here; the state that is picked receives
                        // it through _currentPendingMessage.
                        _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                        if (_currentPendingMessage is OPLR01Message || _currentPendingMessage is OPLR02Message
                            || _currentPendingMessage is PTLR01Message || _currentPendingMessage is PTLR02Message)
                        {
                            // save the download messages and enter UpdateListState
                            _lastDownloadMessage = _currentPendingMessage;
                            if(_currentPendingMessage is OPLR01Message || _currentPendingMessage is OPLR02Message)
                            {
                                _LogInfo("DMtoBD Connector: Waiting State received Send request for operator list.");
                            }
                            else
                            {
                                _LogInfo("DMtoBD Connector: Waiting State received Send request for patient list.");
                            }

                            _StopWaitingStatePinging();
                            _SetCurrentState(_updateListState);
                        }
                        else if (_currentPendingMessage is DTVR01Message || _currentPendingMessage is DTVR02Message)
                        {
                            // stop pinging and send service code
                            _StopWaitingStatePinging();
                            // Directive messages of both versions go to the directive state.
                            _SetCurrentState(_directiveState);
                        }
                        else if (_currentPendingMessage is BDOrderInfoMessage)
                        {
                            _LogInfo("DMtoBD connector Waiting State received request to send OrderInfo message.");
                            _StopWaitingStatePinging();
                            // A queued BDOrderInfo makes the BD message state enter with it as the
                            // pending message, which starts the response timer there.
                            _SetCurrentState(_bdMessageState);
                        }
                        else if (_currentPendingMessage is POCT1ExtMessage)
                        {
                            _LogInfo("DMtoBD connector Waiting State received request to send POCT1ExtMessage.");
                            _StopWaitingStatePinging();
                            // POCT1Ext and RGLR01 sends both use the extend message state's send
                            // path.
                            _SetCurrentState(_extendMessageState);
                        }
                        else if (_currentPendingMessage is RGLR01Message)
                        {
                            _LogInfo("DMtoBD connector Waiting State received request to send RGLR01Message.");
                            _StopWaitingStatePinging();
                            _SetCurrentState(_extendMessageState);
                        }
                        else if (_currentPendingMessage is ENDR01Message)
                        {
                            // device is requesting to end session. Go to SendEnd
                            _LogInfo("DMtoBD connector Waiting State received request to send ENDR01Message.");
                            _StopWaitingStatePinging();
                            // A queued END moves to the terminate state, which sends it.
                            _SetCurrentState(_terminateState);
                        }
                        else
                        {
                            // things to send, but we don't know what to do with it yet
                            _ManageSendQueue();
                        }
                    }
                    // A head type that matches no branch is left to _ManageSendQueue, and the
                    // waiting state remains current.
                    break;
                case ConnectorWaitEvents.ReceiveData:
                    _receivedMessageEvent.Reset();
                    // A received escape is ignored. Any other message in this case is unexpected
                    // and is answered with an InvalidRequestType escape.
                    if (_receivedMessage is ESCR01Message)
                    {
                        // device is returning an escape, but we are looking at the message queue and did not find anything, just drop it.
                    }
                    else
                    {
                        // list of messages that we do not know about. We need to send an Escape. 
                        _LogInfo("DMtoBD connector Waiting State received unknown message.");
                        // A new GUID is the fallback transaction id and is kept only when
                        // _receivedMessage is null. Otherwise the UniqueID of the translated
                        // message replaces it.
                        string transactionId = Guid.NewGuid().ToString();
                        if (_receivedMessage != null)
                        {
                            BaseISMessageDO receiveMessage = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            transactionId = receiveMessage.UniqueID;
                        }
                        _SendEscapeMessage(DMLMessage.TopicEscapeDetailCode.InvalidRequestType, transactionId, "Invalid Message received in Waiting State.");
                    }
                    break;
                case ConnectorWaitEvents.CommunicationError:
                    // A communication error only clears its event here; the connection handler has
                    // already moved the machine to the start state.
                    _communicationErrorEvent.Reset();
                    break;
                case ConnectorWaitEvents.Timeout:
                    // A timeout is not expected while waiting, so it is cleared and logged as a
                    // warning, which keeps it from waking the next wait.
                    _timeoutEvent.Reset();
                    TraceLog.LogWarning(ObjectName.POCT1_TRACE, "DMtoBD Connector: Invalid event triggered in Waiting state.");
                    break;            
            }
        }

        /// <summary>
        /// Passes translator worker-thread errors through this connector's own event.
        /// </summary>
        private void _MessageTranslatorWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            _FireWorkerThreadExceptionEvent(obj);
        }

        /// <summary>
        /// Raises the event only when it has subscribers and the info is not null, so null info is
        /// dropped without notice.
        /// </summary>
        private void _FireWorkerThreadExceptionEvent(ConnectivityErrorInfo errorInfo)
        {
            if (WorkerThreadExceptionEvent != null && errorInfo != null)
            {
                WorkerThreadExceptionEvent(errorInfo);
            }
        }

        /// <summary>
        /// Writes informational lines to the POCT1 trace object, which every processor in this
        /// connector uses for its state logging.
        /// </summary>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }
        #endregion
    }
}
