using System;
using System.Threading;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States;
using Cytebex.POC.Common.BulldogPOCT1Connectors.BDtoDM.Continuous.States;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors
{
    public class BDtoDMContinuousConnector : DevtoDMContinuousConnector
    {
        BDMessageState _bdMessageState;
        BDQueryState _bdQueryState;
        ExtendMessageState _extendMessageState;

        /// <summary>
        /// A notification event which Connector communicator side lib will listned.
        /// This event will be triggered it worker thread encounter exception.
        /// </summary>
        public override event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        #region Public Connector Methods
        /// <summary>
        /// Initialize the POCT1 connector.  Must be called directly after instantiation of
        /// the connector.  The initialize will invoke a series of initail processes need
        /// to operate the connector.
        /// </summary>
        /// <param name="configDO">Configuration DO for connector.</param>
        /// <returns>true - Initialized successful, false - Initialized failed</returns>
        public override bool Initialize(ConnectorConfigDO configDO)
        {
            // The base class sets up the transport channel, the message translator and the common
            // states first. Everything below depends on them, so nothing is wired up if base
            // initialization fails.
            bool result = base.Initialize(configDO);

            // On failure the base handlers stay as they are and the Bulldog states are never
            // created, so the later null checks in Uninitialize skip them.
            if (result)
            {
                // Replace base connection changed handler and register worker thread exception event handler.
                _transportChannel.OnConnectionChanged -= _TransportChannelOnConnectionChanged;

                // The base connection-changed handler is detached above so only
                // _BDtoDMTransportChannelOnConnectionChanged reacts to link changes. If both
                // stayed attached, the base and Bulldog state machines would both respond to the
                // same status change.
                _transportChannel.WorkerThreadExceptionEvent += _TransportChannelWorkerThreadExceptionEvent;

                // This replaces the translator the base class created, so that Bulldog-specific
                // messages such as BDOrderInfoMessage and BDQueryInfoMessage can be decoded.
                _messageTranslator = new BulldogPOCT1MessageTranslator(this.POCT1ConfigDO);

                // Register worker thread exception event handler.
                _messageTranslator.WorkerThreadExceptionEvent += _MessageTranslatorWorkerThreadExceptionEvent;

                // Initialize bulldog connector states.
                _waitingState = new BDtoDM.Continuous.States.WaitingState
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = this.POCT1ConfigDO,
                    Name = "Waiting State"
                };

                // The three Bulldog states share the channel, translator and config with the
                // common states. The thread procedure dispatches to them by type.
                _bdMessageState = new BDMessageState
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = this.POCT1ConfigDO,
                    Name = "BD Message State"
                };

                _bdQueryState = new BDQueryState
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = this.POCT1ConfigDO,
                    Name = "BD Query State"
                };

                _extendMessageState = new ExtendMessageState
                {
                    TransportChannel = _transportChannel,
                    MessageTranslator = _messageTranslator,
                    ConfigDO = this.POCT1ConfigDO,
                    Name = "Extend Message State"
                };

                // Replace original DevtoDM Message Translator with BDMessageTranslator.
                _startState.MessageTranslator = _messageTranslator;
                // Each inherited state still holds the base translator until it is reassigned
                // here. Without this, messages received in those states would be decoded without
                // the Bulldog message types.
                _helloState.MessageTranslator = _messageTranslator;
                _deviceStatusState.MessageTranslator = _messageTranslator;
                _requestObservationState.MessageTranslator = _messageTranslator;
                _requestQueuedEventState.MessageTranslator = _messageTranslator;
                _observationState.MessageTranslator = _messageTranslator;
                _eventState.MessageTranslator = _messageTranslator;
                _updateListState.MessageTranslator = _messageTranslator;
                _directiveState.MessageTranslator = _messageTranslator;
                _terminateState.MessageTranslator = _messageTranslator;

                // The handler is attached only after every state and the translator exist. A
                // connection event raised earlier could otherwise reach states that are still
                // null.
                _transportChannel.OnConnectionChanged += _BDtoDMTransportChannelOnConnectionChanged;
            }

            return result;
        }

        /// <summary>
        /// Uninitialize the POCT1 Connector.
        /// </summary>
        public override void Uninitialize()
        {
            // The terminate sequence runs while the translator and channel handlers are still
            // attached, so the end of the conversation is processed before the handlers are
            // detached.
            _PerformTerminateSequence();

            _messageTranslator.WorkerThreadExceptionEvent -= _MessageTranslatorWorkerThreadExceptionEvent;

            // The channel is checked for null here, but the translator is not. That line assumes
            // Initialize succeeded.
            if (_transportChannel != null)
            {
                _transportChannel.OnConnectionChanged -= _BDtoDMTransportChannelOnConnectionChanged;
                _transportChannel.WorkerThreadExceptionEvent -= _TransportChannelWorkerThreadExceptionEvent;
            }

            // Each state is terminated and then cleared, so a second Uninitialize call skips it.
            if (_bdMessageState != null)
            {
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

            // The base class tears down the common states and the channel last, after the
            // Bulldog-owned objects have released them.
            base.Uninitialize();
        }

        /// <summary>
        /// Activate the POCT1 connetor.  This method will return immedately after starting the 
        /// communications thread to perform connection initialization.  It is expected that
        /// the caller will use the ConnectorStatusChanged event to determine when connection has
        /// been established.  It is the responsibility of the connector to ensure that the connection
        /// is established or retried after failure.
        /// </summary>
        public override bool Connect()
        {
            // This returns false when base.Connect fails. In that case no Bulldog thread is
            // started.
            bool result = false;

            if (base.Connect())
            {
                // Any thread left from an earlier connection, or one started by base.Connect, gets
                // up to 2000 ms to finish and is then aborted. _StartBDConnectorStateMachine only
                // creates a thread when _connectorThread is null, so it must be cleared first.
                if (_connectorThread != null)
                {
                    _connectorThread.Join(2000);
                    // The abort surfaces as ThreadAbortException inside the thread procedure,
                    // which logs it and exits.
                    _connectorThread.Abort();
                    _connectorThread = null;
                }

                _StartBDConnectorStateMachine();

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Pause a previously connected POCT1 connetor.  This method will NO LONGER be
        /// used for multple connection to a same serial port. We continue using this
        /// method because BarcodeHostConfiguration will be called to pause an active
        /// BD connector while performing barcode reader connecting feature.
        /// </summary>
        public override void Pause()
        {
            // Pause is a no-op unless the link is established. Calling it while connecting or
            // already paused changes nothing.
            if (_currentConnectionStatue == ConnectionStatus.ConnectionStatusEstablished)
            {
                _LogInfo("BDtoDM connector Entering Pause");

                // The status is set to Paused before Disconnect, so the connection-changed handler
                // ignores the disconnect it triggers and does not start its reconnect path.
                _currentConnectionStatue = ConnectionStatus.ConnectionStatusPaused;

                // The pending message is dropped so that a later Resume does not re-enter a send
                // state with a stale message.
                _currentPendingMessage = null;

                _StopResponseTimeoutTimer();

                // The terminate sequence runs while the link is still up, before the channel is
                // disconnected.
                _PerformTerminateSequence();

                Disconnect();

                _LogInfo("BDtoDM connector Exiting Pause");
            }
        }

        /// <summary>
        /// Resume a previously paused POCT1 connetor.  This method will reestablish
        /// the connection with the remote system with which the connector communicates.
        /// </summary>
        public override void Resume()
        {
            // Resume only acts on a connector that Pause left in the Paused state.
            if (_currentConnectionStatue == ConnectionStatus.ConnectionStatusPaused)
            {
                 _LogInfo("BDtoDM connector Entering Resume");

                // The status moves from Paused to Disconnected before Connect. Otherwise the
                // handler would keep discarding every connection event, because it ignores events
                // while paused.
                _currentConnectionStatue = ConnectionStatus.ConnectionStatusDisconnected;

                Connect();

                _LogInfo("BDtoDM connector Exiting Resume");
            }
        }
        #endregion

        #region Private Connector Methods
        /// <summary>
        /// This is BDtoDM connector transport channel connection status changed event handler.
        /// It will perform BDtoDM continuous connector state machine.
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="args">event arguement which contains the new communication state</param>
        private void _BDtoDMTransportChannelOnConnectionChanged(object sender, ConnectionEventArgs args)
        {
            // Events are ignored while paused, and also when the reported status equals the
            // current one. A repeated Established or Disconnected therefore never restarts the
            // state machine or reconnects twice.
            if ((_currentConnectionStatue != ConnectionStatus.ConnectionStatusPaused)
                && (_currentConnectionStatue != args.ConnectionStatus))
            {
                _LogInfo("BDtoDM connector enters ConnectionChanged event handler. Status: " + args.ConnectionStatus.ToString());

                _currentConnectionStatue = args.ConnectionStatus;

                if (args.ConnectionStatus == ConnectionStatus.ConnectionStatusEstablished)
                {
                    // Messages queued for the previous link are discarded, so a new connection
                    // always starts from an empty queue.
                    if (_messageQueue.Count > 0)
                    {
                        _messageQueue.Clear();
                    }

                    // This only creates a thread if none is running. After a reconnect, the
                    // existing thread continues from the start state set during the disconnect.
                    _StartBDConnectorStateMachine();

                    // Clearing the flag lets a later disconnect start its own reconnect attempt.
                    _connectingStarted = false;
                }
                else if (args.ConnectionStatus == ConnectionStatus.ConnectionStatusDisconnected)
                {
                    _StopResponseTimeoutTimer();

                    // The reconnect logic only runs if a state thread exists. A disconnect before
                    // the first Connect is reported through the status event only.
                    if (_connectorThread != null)
                    {
                        // Listeners get a COMMUNICATION_ERROR for every unexpected drop of a
                        // running link.
                        _FireWorkerThreadExceptionEvent(_CreateConnectivityErrorInfo(ConnectorExceptions.COMMUNICATION_ERROR_EXCEPTION));

                        // Disconnect the channel and let the connector retry to establish channel.
                        _transportChannel.Disconnect();

                        if (_messageQueue.Count > 0)
                        {
                            _messageQueue.Clear();
                        }
                        // The state is reset to start before the thread is woken, so the thread
                        // restarts the handshake when it loops instead of continuing a
                        // half-finished exchange.
                        _SetCurrentState(_startState);
                        // This wakes the state thread out of WaitAny. Every processor resets this
                        // event and returns, so the thread then dispatches on the start state.
                        _communicationErrorEvent.Set();
                        // There is a one-second gap between the disconnect and the reconnect
                        // attempt.
                        Thread.Sleep(POCT1ConnectorConstants.CONST_ONE_THOUSAND_MILLISECONDS);

                        // Need to prevent double connect problem:
                        // If BDtoDM connector has called Connect already and is waiting db process.
                        // It will call connect latch.
                        if (!_connectingStarted)
                        {
                            // This only runs when no connect is already in progress. Otherwise two
                            // connects would be started on the same channel.
                            _ConnectTransportChannel();
                        }
                    }
                }

                // Every accepted status change is forwarded to listeners after the internal
                // handling, including the reconnect path.
                _FireConnectionStatusChangedEvent(args);
            }
        }

        /// <summary>
        /// Start BDtoDM continuous state thread, performs state machine operations.
        /// </summary>
        private void _StartBDConnectorStateMachine()
        {
            // At most one state thread exists. Connect clears _connectorThread before calling
            // this, and the connection handler relies on the null check to avoid a second thread.
            if (_connectorThread == null)
            {
                _connectorThread = new Thread(_BDtoDMContinuousConnectorThreadProc)
                {
                    IsBackground = true,
                    Name = "BDtoDM Cont. Connector"
                };

                // Set current state as start state, before the thread is started, so its first
                // loop does not see whatever _newStateObject held before.
                _SetCurrentState(_startState);

                _connectorThread.Start();
            }
        }

        /// <summary>
        /// BDtoDM continuous state thread procedure. This procedure contains a while(true) loop.
        /// In the loop, it will check current state object and dispach to the relate state processor.
        /// For example - if current state object is "Bulldog BD Message State", it will dispatch to
        /// _BDMessageStateProcessor for further process.
        /// </summary>
        private void _BDtoDMContinuousConnectorThreadProc()
        {
            try
            {
                // Each processor handles at most one wait event per call and returns. The loop
                // re-dispatches on _newStateObject, so a state change made by _SetCurrentState
                // takes effect on the next pass.
                while (true)
                {
                    // The fully qualified name distinguishes the common start state from any
                    // Bulldog type of the same name.
                    if (_newStateObject is Common.POCT1Connectors.DevtoDM.Continuous.States.StartState)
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
                    else if (_newStateObject is BDtoDM.Continuous.States.WaitingState)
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
                    else if (_newStateObject is BDMessageState)
                    {
                        _BDMessageStateProcessor();
                    }
                    else if (_newStateObject is BDQueryState)
                    {
                        _BDQueryStateProcessor();
                    }
                    else if (_newStateObject is ExtendMessageState)
                    {
                        _ExtendMessageStateProcessor();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                _LogInfo("BDtoDM continuous state process thread is aborted.");
            }
            catch (Exception ex)
            {
                TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
                _FireWorkerThreadExceptionEvent(_CreateConnectivityErrorInfo(ConnectorExceptions.UNEXPECTED_EXCEPTION));
            }
        }

        /// <summary>
        /// BDMessageState state processor for BDtoDM continuous state thread.
        /// The BDMessageState is used to send a BDOrderInfo message to Device Manager.
        /// The BDOrder message still depends on DeviceManager to decide if the BDOrderInfo
        /// is a new or update. 
        /// 
        /// Generally speaking, the BDtoDM Connector Adapter will first do some database format
        /// validation for the BDOrderInfo message, the BDOrderInfo must contain patient.
        /// accession, operator, observations and orderdirectives (only contain in update order) information.
        /// 
        /// When BDtoDM Connector sends BDOrderInfo message to DevM, DevM will still chekc the
        /// database if the order is a new or update.
        /// </summary>
        private void _BDMessageStateProcessor()
        {
            // A mismatch means this is the first pass after a state switch, so entry actions run
            // once. Later passes only wait on events.
            if (CurrentStateObject != _bdMessageState)
            {
                // Activate current state object
                _ActivateCurrentStateObject();

                // A pending message means the state was entered to send, for example a
                // BDDeviceStatusChangeMessage taken from the queue in Waiting. No pending message
                // means Waiting forwarded a received BDOrderInfoMessage.
                if (_currentPendingMessage != null)
                {
                    _LogInfo("BDtoDM connector enters BDMessage State and send data.");

                    CurrentStateObject.Enter(_currentPendingMessage);

                    // Start response timout timer
                    _StartResponseTimeoutTimer();

                    // The retry count restarts for each new outgoing message, so earlier timeouts
                    // do not count against it.
                    _retryCount = 0;
                }
                else
                {
                    _LogInfo("BDtoDM connector enters BDMessage State to process received data.");

                    CurrentStateObject.Enter();

                    // The event is raised again so that the received order is handled in the
                    // switch below, by this state rather than by Waiting.
                    if (_receivedMessage is BDOrderInfoMessage)
                    {
                        // We do not send out event for data received here, because DevM will ask
                        // Terminal for escape if order is invalid.
                        _receivedMessageEvent.Set();
                    }
                }
            }

            // The index returned by WaitAny is cast straight to ConnectorWaitEvents. The order of
            // _connectorWaitHandles must match the enum values.
            ConnectorWaitEvents signaledEvent = (ConnectorWaitEvents)WaitHandle.WaitAny(_connectorWaitHandles);
            switch (signaledEvent)
            {
                case ConnectorWaitEvents.MessageReceived:
                    {
                        // Each event stays signalled until it is reset, so it is reset first.
                        // Without that, WaitAny would return the same event again on the next
                        // pass.
                        _receivedMessageEvent.Reset();

                        if (_receivedMessage is ACKR01Message)
                        {
                            _LogInfo("BDtoDM connector BDMessage State received acknowledgment from DM.");

                            // Stop repsonse timeout timer
                            _StopResponseTimeoutTimer();

                            AckDMLDO ackIS = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                            // The acknowledgement is converted and passed to the application
                            // before the state exits, so the sender learns the message was
                            // accepted.
                            _NotifyMessageAcknowledged(ackIS);

                            // Leave Bugldog BD Message State and re-enter Waiting state
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is ENDR01Message)
                        {
                            // We do not need to send ACKR01 back to DM.

                            // Clear Pending Message
                            _currentPendingMessage = null;

                            _StopResponseTimeoutTimer();

                            _SetCurrentState(_terminateState);
                        }
                        else if (_receivedMessage is ESCR01Message)
                        {
                            _LogInfo("BDtoDM connector BDMessage State received Escape message from DM.");

                            // Stop Response Time out timer
                            _StopResponseTimeoutTimer();

                            // Leave BulldogBDMessageState and re-enter Waiting state
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is BDOrderInfoMessage)
                        {
                            // The order is passed to the application only now, in this state.
                            // Waiting suppressed the notification when it forwarded the order
                            // here.
                            _NotifyMessageReceived();
                        }
                        else
                        {
                            _LogInfo("BDtoDM connector BDMessage State send Escape message to DM.");

                            // Otherwise send Escape message with DMLErrorType_Protocol
                            BaseISMessageDO escapeRequestorMessage = 
                                _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                            // The escape names the unique ID of the unexpected message, so the
                            // manager can tell which message was rejected.
                            _SendEscapeMessage(
                                TopicEscapeDetailCode.InvalidResponseMessage,
                                escapeRequestorMessage.UniqueID,
                                "Invalid response Message received in BDMessage State.");
                        }
                        break;
                    }
                case ConnectorWaitEvents.MessageToBeSent:
                    {
                        _sendMessageEvent.Reset();

                        if (_messageQueue.Count > 0)
                        {
                            // Find the next ACKR01 in the queue
                            int ackindex = _FindACKR01MessageIndex();
                            // Queued acknowledgements are always sent before any other queued
                            // message, wherever they sit in the queue.
                            if (ackindex >= 0)
                            {
                                // A queued ACKR01 was found, send it
                                _currentPendingMessageIndex = ackindex;
                                _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                                _LogInfo("BDtoDM Connector: Send Ack to DM for the received Bulldog message.");

                                CurrentStateObject.Send(_currentPendingMessage);
                            }
                            else
                            {
                                // There are no more acknowledge message (ACKR01), eek off the first message to be sent
                                _currentPendingMessageIndex = 0;
                                POCT1Message pendingMessage = _messageQueue[0];

                                // Only an end or escape message at the head of the queue is acted
                                // on here. Any other head message stays queued until the state
                                // exits.
                                if (pendingMessage is ENDR01Message)
                                {
                                    // Since next message to be sent (from queue) is a terminate message, convert to current pending message
                                    // and set current state to terminate state
                                    _currentPendingMessage = pendingMessage;
                                    _SetCurrentState(_terminateState);
                                }
                                else if (pendingMessage is ESCR01Message)
                                {
                                    // Since next message to be sent (from queue) is a escape message, convert to current pending message
                                    // and send the message
                                    _LogInfo("BDtoDM Connector BDMessage State send Escape message.");
                                    _currentPendingMessage = pendingMessage;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                }
                            }
                        }
                        break;
                    }
                case ConnectorWaitEvents.ExitState:
                    {
                        _exitStateEvent.Reset();

                        // Check to see if there are any pending state transfer request
                        _ManageSendQueue();
                        break;
                    }
                case ConnectorWaitEvents.Timedout:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }
                // A communication error only resets the event. The connection handler has already
                // moved the state to start.
                case ConnectorWaitEvents.CommunicationError:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// BDQueryState State Processor for BDtoDM continuous state thread.
        /// </summary>
        private void _BDQueryStateProcessor()
        {
            if (CurrentStateObject != _bdQueryState)
            {
                // Activate current state object
                _ActivateCurrentStateObject();

                // There is no receive-only branch. This state is only entered from Waiting with a
                // BDQueryInfoMessage pending.
                if (_currentPendingMessage != null)
                {
                    _LogInfo("BDtoDM connector enters BDQuery State and send message.");

                    CurrentStateObject.Enter(_currentPendingMessage);

                    // Start response timout timer
                    _StartResponseTimeoutTimer();

                    _retryCount = 0;
                }
            }

            ConnectorWaitEvents signaledEvent = (ConnectorWaitEvents)WaitHandle.WaitAny(_connectorWaitHandles);
            switch (signaledEvent)
            {
                case ConnectorWaitEvents.MessageReceived:
                    {
                        _receivedMessageEvent.Reset();

                        // Any reply stops the response timer, including one that does not match a
                        // branch below.
                        _StopResponseTimeoutTimer();

                        if (_receivedMessage is ENDR01Message)
                        {
                            // We do not need to send ACKR01 back to DM.

                            // Clear Pending Message
                            _currentPendingMessage = null;

                            _SetCurrentState(_terminateState);
                        }
                        else if (_receivedMessage is PTLR01Message || _receivedMessage is PTLR02Message)
                        {
                            // Remove the answered BDQueryInfoMessage from message queue.
                            if (_currentPendingMessage is BDQueryInfoMessage)
                            {
                                if (_messageQueue.Count > 0)
                                {
                                    // The answered query is removed at the index recorded when it
                                    // was taken from the queue. This assumes the queue has not
                                    // shifted since then.
                                    _messageQueue.RemoveAt(_currentPendingMessageIndex);
                                }
                            }

                            // Notify Terminal Application new message received.
                            _NotifyMessageReceived();
                        }
                        else if (_receivedMessage is ESCR01Message)
                        {
                            // An escape ends the query exchange. The timer was already stopped
                            // above.
                            _exitStateEvent.Set();
                        }
                        break;
                    }
                case ConnectorWaitEvents.MessageToBeSent:
                    {
                        _sendMessageEvent.Reset();

                        if (_messageQueue.Count > 0)
                        {
                            // Find the next ACKR01 in the queue
                            int ackindex = _FindACKR01MessageIndex();
                            if (ackindex >= 0)
                            {
                                // A queued ACKR01 was found, send it
                                _currentPendingMessageIndex = ackindex;
                                _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                                _LogInfo("BDtoDM Connector: Send Ack to DM for the received message.");

                                CurrentStateObject.Send(_currentPendingMessage);
                            }
                            else
                            {
                                // There are no more acknowledge message (ACKR01), eek off the first message to be sent
                                _currentPendingMessageIndex = 0;
                                POCT1Message pendingMessage = _messageQueue[0];

                                if (pendingMessage is ENDR01Message)
                                {
                                    // Since next message to be sent (from queue) is a terminate message, convert to current pending message
                                    // and set current state to terminate state
                                    _currentPendingMessage = pendingMessage;
                                    _SetCurrentState(_terminateState);
                                }
                            }
                        }
                        break;
                    }
                case ConnectorWaitEvents.ExitState:
                    {
                        _exitStateEvent.Reset();

                        // Check to see if there are any pending state transfer request
                        _ManageSendQueue();
                        break;
                    }
                case ConnectorWaitEvents.Timedout:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }
                case ConnectorWaitEvents.CommunicationError:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// This handles extended messages, RGLR01 and DFER01 in both directions. If a message is
        /// pending, it is sent. Otherwise the message received in Waiting is processed.
        /// </summary>
        private void _ExtendMessageStateProcessor()
        {
            if (CurrentStateObject != _extendMessageState)
            {
                // Activate current state object
                _ActivateCurrentStateObject();

                if (_currentPendingMessage != null)
                {
                    _LogInfo("BDtoDM connector enters Extend Message State and send data.");

                    CurrentStateObject.Enter(_currentPendingMessage);

                    // Start response timout timer
                    _StartResponseTimeoutTimer();

                    _retryCount = 0;
                }
                else
                {
                    _LogInfo("BDtoDM connector enters Extend Message State to process received data.");

                    CurrentStateObject.Enter();

                    // The received message is signalled again so the switch below notifies the
                    // application. Waiting suppressed that notification for these types.
                    if (_receivedMessage is POCT1ExtMessage || _receivedMessage is RGLR01Message)
                    {
                        _receivedMessageEvent.Set();
                    }
                }
            }

            ConnectorWaitEvents signaledEvent = (ConnectorWaitEvents)WaitHandle.WaitAny(_connectorWaitHandles);
            switch (signaledEvent)
            {
                case ConnectorWaitEvents.MessageReceived:
                    {
                        _receivedMessageEvent.Reset();

                        if (_receivedMessage is ACKR01Message)
                        {
                            _LogInfo("BDtoDM connector Extend Message State received acknowledgment from DM.");
                            
                            // Stop repsonse timeout timer
                            _StopResponseTimeoutTimer();

                            AckDMLDO ackIS = (AckDMLDO)_messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                            _NotifyMessageAcknowledged(ackIS);

                            // Leave Extend Message State and re-enter Waiting state
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is ENDR01Message)
                        {
                            // We do not need to send ACKR01 back to DM.

                            // Clear Pending Message
                            _currentPendingMessage = null;
                            _StopResponseTimeoutTimer();
                            _SetCurrentState(_terminateState);
                        }
                        else if (_receivedMessage is ESCR01Message)
                        {
                            // Stop Response Time out timer
                            _StopResponseTimeoutTimer();

                            // Leave Extend Message State and re-enter Waiting state
                            _exitStateEvent.Set();
                        }
                        else if (_receivedMessage is POCT1ExtMessage || _receivedMessage is RGLR01Message)
                        {
                            // Incoming extended and RGLR01 messages are passed on without an
                            // acknowledgement being sent from here.
                            _NotifyMessageReceived();
                        }
                        else
                        {
                            _LogInfo("BDtoDM connector Extend Message State send Escape message to DM for unknown message.");

                            // Otherwise send Escape message with DMLErrorType_Protocol
                            BaseISMessageDO escapeRequestorMessage = 
                                _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);

                            _SendEscapeMessage(
                                TopicEscapeDetailCode.InvalidResponseMessage,
                                escapeRequestorMessage.UniqueID,
                                "Invalid response Message received in Extend Message State.");
                        }
                        break;
                    }
                case ConnectorWaitEvents.MessageToBeSent:
                    {
                        _sendMessageEvent.Reset();

                        if (_messageQueue.Count > 0)
                        {
                            // Find the next ACKR01 in the queue
                            int ackindex = _FindACKR01MessageIndex();
                            if (ackindex >= 0)
                            {
                                // A queued ACKR01 was found, send it
                                _currentPendingMessageIndex = ackindex;
                                _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                                _LogInfo("BDtoDM Connector: Send ACK to DM for the received POCT1 Extend message.");

                                CurrentStateObject.Send(_currentPendingMessage);
                            }
                            else
                            {
                                // There are no more acknowledge message (ACKR01), eek off the first message to be sent
                                _currentPendingMessageIndex = 0;
                                POCT1Message pendingMessage = _messageQueue[0];

                                if (pendingMessage is ENDR01Message)
                                {
                                    // Since next message to be sent (from queue) is a terminate message, convert to current pending message
                                    // and set current state to terminate state
                                    _currentPendingMessage = pendingMessage;
                                    _SetCurrentState(_terminateState);
                                }
                                else if (pendingMessage is ESCR01Message)
                                {
                                    // Since next message to be sent (from queue) is a escape message, convert to current pending message
                                    // and send the message
                                    _currentPendingMessage = pendingMessage;
                                    CurrentStateObject.Send(_currentPendingMessage);
                                }
                            }
                        }
                        break;
                    }
                case ConnectorWaitEvents.ExitState:
                    {
                        _exitStateEvent.Reset();

                        // Check to see if there are any pending state transfer request
                        _ManageSendQueue();
                        break;
                    }
                case ConnectorWaitEvents.Timedout:
                    {
                        _PerformTimedoutRecovery();
                        break;
                    }
                case ConnectorWaitEvents.CommunicationError:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
            }
        }

        /// <summary>
        /// The overrided implementation for base class WaitingState processor. 
        /// It is used to process BulldogPOCT1 specific messages.
        /// </summary>
        protected override void _WaitingStateProcessor()
        {
            // Entry actions run once per arrival in Waiting, not on every pass.
            if (CurrentStateObject != _waitingState)
            {
                _LogInfo("BDtoDM connector enters Waiting State.");

                _ActivateCurrentStateObject();

                CurrentStateObject.Enter();

                // Queued messages are only flushed after the handshake. Before that they stay in
                // the queue.
                if (_handShackingDone && _messageQueue.Count > 0)
                {
                    // BDtoDM connector and devM could enter a race condition because the DevM is process the first received HelloMessage, which may take ~1 second.
                    // At the same time the BDtoDM connectors is entring Waiting State and immediately send request message out.
                    Thread.Sleep(POCT1ConnectorConstants.CONST_ONE_THOUSAND_MILLISECONDS);

                    // The send event makes the next pass take the oldest queued message.
                    _sendMessageEvent.Set();
                }
            }

            ConnectorWaitEvents signaledEvent = (ConnectorWaitEvents)WaitHandle.WaitAny(_connectorWaitHandles);

            switch (signaledEvent)
            {
                case ConnectorWaitEvents.MessageReceived:
                    {
                        // Process received message
                        bool bNotifyReceivedEvent = true;
                        _receivedMessageEvent.Reset();

                        // Operator and patient list updates both go to the update-list state. The
                        // two branches differ only in what is logged.
                        if ((_receivedMessage is OPLR01Message) || (_receivedMessage is OPLR02Message)
                            || (_receivedMessage is PTLR01Message) || (_receivedMessage is PTLR02Message))
                        {
                            // Pinging stops whenever Waiting is left, so keep-alive traffic does
                            // not mix with the new exchange.
                            _StopWaitingStatePinging();
                            if ((_receivedMessage is OPLR01Message) || (_receivedMessage is OPLR02Message))
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to UpdateList State- Update Operator.");
                            }
                            else
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to UpdateList State- Update Patient.");
                            }

                            _SetCurrentState(_updateListState);
                        }
                        else if ((_receivedMessage is DTVR01Message) || (_receivedMessage is DTVR02Message))
                        {
                            _StopWaitingStatePinging();

                            if (_receivedMessage is DTVR01Message)
                            {
                                // The command code is compared as an exact, case-sensitive string.
                                // Any other directive is still passed to the application.
                                if (((DTVR01Message)_receivedMessage).Directive.CommandCode.V == "START_CONTINUOUS")
                                {
                                    // A START_CONTINUOUS directive does not notify the received event.
                                    bNotifyReceivedEvent = false;
                                }
                            }

                            _LogInfo("BDtoDM connector Waiting State exists to Directive State.");

                            _SetCurrentState(_directiveState);
                        }
                        else if (_receivedMessage is REQR01Message)
                        {
                            // A request that fails to convert, or whose code is neither
                            // Observation nor Event, keeps the connector in Waiting. It is still
                            // reported to the application.
                            BaseISMessageDO requestIS = _messageTranslator.ConvertPOCT1MessageToISMessage(_receivedMessage);
                            if (requestIS != null)
                            {
                                if (((RequestDMLDO)requestIS).RequestCode == RequestCode.Observation)
                                {
                                    _StopWaitingStatePinging();

                                    _LogInfo("BDtoDM connector Waiting State exits to RequestObservation State.");

                                    _SetCurrentState(_requestObservationState);
                                }
                                else if (((RequestDMLDO)requestIS).RequestCode == RequestCode.Event)
                                {
                                    _StopWaitingStatePinging();

                                    _LogInfo("BDtoDM connector Waiting State exits to RequestQueuedEvent State.");

                                    _SetCurrentState(_requestQueuedEventState);
                                }
                            }
                        }
                        else if (_receivedMessage is BDOrderInfoMessage)
                        {
                            _StopWaitingStatePinging();

                            _LogInfo("BDtoDM connector Waiting State received BulldogMessage, exit to BDMessageState.");
                            // No not need to notify MainFrame for BDOrderMessage received event.
                            // Because DevM will ask Terminal to rescan the barcode if the requisition
                            // is not a valid test order. 
                            bNotifyReceivedEvent = false;

                            _SetCurrentState(_bdMessageState);
                        }
                        else if (_receivedMessage is POCT1ExtMessage)
                        {
                            _StopWaitingStatePinging();

                            _LogInfo("BDtoDM connector Waiting State received POCT1ExtMessage, exit to ExtendMessageState.");
                            // The received event is notified by the Extend Message State.
                            bNotifyReceivedEvent = false;

                            _SetCurrentState(_extendMessageState);
                        }
                        else if (_receivedMessage is RGLR01Message)
                        {
                            _StopWaitingStatePinging();

                            _LogInfo("BDtoDM connector Waiting State received RGLR01Message, exit to ExtendMessageState.");
                            // The received event is notified by the Extend Message State.
                            bNotifyReceivedEvent = false;

                            _SetCurrentState(_extendMessageState);
                        }
                        else if (_receivedMessage is ENDR01Message)
                        {
                            // A received end message stops both pinging and any running response
                            // timer before terminating.
                            _StopWaitingStatePinging();

                            _StopResponseTimeoutTimer();

                            _LogInfo("BDtoDM connector Waiting State exists to Terminate State.");

                            // Clear Pending Message
                            _currentPendingMessage = null;

                            _SetCurrentState(_terminateState);
                        }

                        if (bNotifyReceivedEvent)
                        {
                            _NotifyMessageReceived();
                        }
                        break;
                    }
                case ConnectorWaitEvents.MessageToBeSent:
                    {
                        _sendMessageEvent.Reset();

                        // Messages are taken strictly from the head of the queue in Waiting, so
                        // the oldest message goes first.
                        if (_handShackingDone && _messageQueue.Count > 0)
                        {
                            // Take the oldest message in the message queue first
                            _currentPendingMessageIndex = 0;
                            _currentPendingMessage = _messageQueue[_currentPendingMessageIndex];

                            // The type of the head message decides the next state. That state then
                            // sends it as _currentPendingMessage when it is entered.
                            if (_currentPendingMessage is OBSR01Message || _currentPendingMessage is OBSR02Message)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Observation State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_observationState);
                            }
                            else if (_currentPendingMessage is EVSR01Message)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Event State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_eventState);
                            }
                            else if (_currentPendingMessage is BDDeviceStatusChangeMessage)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to BDMessage State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_bdMessageState);
                            }
                            else if (_currentPendingMessage is BDQueryInfoMessage)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to BDQuery State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_bdQueryState);
                            }
                            else if (_currentPendingMessage is POCT1ExtMessage)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Extend Message State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_extendMessageState);
                            }
                            else if (_currentPendingMessage is RGLR01Message)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Extend Message State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_extendMessageState);
                            }
                            else if (_currentPendingMessage is DFER01Message)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Extend Message State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_extendMessageState);
                            }
                            else if (_currentPendingMessage is ENDR01Message)
                            {
                                _LogInfo("BDtoDM connector Waiting State exits to Terminate State.");

                                _StopWaitingStatePinging();

                                _SetCurrentState(_terminateState);
                            }
                            else
                            {
                                // Head messages of any other type are left to the base queue
                                // logic.
                                _ManageSendQueue();
                            }
                        }
                        break;
                    }
                case ConnectorWaitEvents.CommunicationError:
                    {
                        _communicationErrorEvent.Reset();
                        break;
                    }
                //The following ConnectorWaitEvents.* should never happen in Waiting state:
                case ConnectorWaitEvents.ExitState:
                    {
                        _exitStateEvent.Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "BDtoDM Connector: Invalid exit state event triggered in Waiting state.");
                        break;
                    }
                case ConnectorWaitEvents.Timedout:
                    {
                        _timeoutEvent.Reset();
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "BDtoDM Connector: Invalid timeout event triggered in Waiting state.");
                        break;
                    }
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Handle message translator worker thread exception event.
        /// </summary>
        /// <param name="obj"></param>
        private void _MessageTranslatorWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            _FireWorkerThreadExceptionEvent(obj);
        }

        /// <summary>
        /// Handle transport channel worker thread exception event.
        /// </summary>
        /// <param name="obj"></param>
        private void _TransportChannelWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            _FireWorkerThreadExceptionEvent(obj);
        }

        /// <summary>
        /// Fire Worker Thread Exception Event.
        /// </summary>
        /// <param name="errorInfo"></param>
        private void _FireWorkerThreadExceptionEvent(ConnectivityErrorInfo errorInfo)
        {
            // A null error info is dropped silently. Listeners are only called with a value.
            if ((WorkerThreadExceptionEvent != null) && (errorInfo != null))
            {
                WorkerThreadExceptionEvent(errorInfo);
            }
        }
        #endregion

        /// <summary>
        /// Function to send message to TraceLog for BDtoDMConnector
        /// </summary>
        /// <param name="message"></param>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }
    }
}
