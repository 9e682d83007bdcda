/*
 * Runs the ASTM low-level link protocol on one background thread as a table-driven state machine.
 * Four ManualResetEvents (start send, message received, timeout, terminate) wake the thread, which
 * picks a processor by the pair of current state and event, hands it the shared StateContext and
 * keeps whatever context the processor leaves behind. The channel's receive callback, the one-shot
 * timeout timer and SendMessage only load the context and set events, and the processor thread
 * does the work. Initialize must run before SendMessage or Uninitialize, and Uninitialize stops
 * the thread and clears the tables so that Initialize can rebuild them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using Cytebex.POC.Common.Diagnostics;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMLowLevelStateMachine
    {
        /// <summary>
        /// Maps each (state, event) pair to the processor that handles it. KeyValuePair compares by
        /// value, so a new pair built from the same state and event finds the entry. Pairs that are
        /// not listed, such as Send with MessageReceived, have no handler and fall to the
        /// invalid-event branch of the loop.
        /// </summary>
        private readonly Dictionary<KeyValuePair<LowLevelStates, StateEvents>, IStateProcessor>
            _stateMachineProcessorDictionary = new Dictionary<KeyValuePair<LowLevelStates, StateEvents>, IStateProcessor>();

        /// <summary>
        /// Holds one ManualResetEvent per event. The same dictionary is given to the StateContext,
        /// so processors and the callbacks here signal the very objects the thread waits on.
        /// </summary>
        private readonly ConcurrentDictionary<StateEvents, ManualResetEvent> _triggeringEventDictionary = new ConcurrentDictionary<StateEvents, ManualResetEvent>();

        /// <summary>
        /// Makes a processor's run and the channel callback's write of ReceivedMessage take turns,
        /// so an incoming unit cannot replace the text while a processor reads it.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Set when the state machine has handled the unit the channel handed it last.
        /// </summary>
        private readonly AutoResetEvent _messageHandled = new AutoResetEvent(false);

        private readonly ASTMServerChannel _channel;

        /// <summary>
        /// Holds the same events in the order StartSend, MessageReceived, Timedout, Terminate.
        /// WaitAny returns an index into this array, which the loop casts to StateEvents.
        /// </summary>
        private WaitHandle[] _waitHandles;
        private StateContext _stateContext;

        private EventHandler<ASTMMessageReceivedEventArgs> _stateMachineMessageReceived;

        public event EventHandler<ASTMMessageReceivedEventArgs> StateMachinMessageReceivedEvent
        {
            add { _stateMachineMessageReceived += value; }
            remove { _stateMachineMessageReceived -= value; }
        }

        private EventHandler<OutgoingMessageSentEventArgs> _stateMachineMessageSent;

        public event EventHandler<OutgoingMessageSentEventArgs> StateMachineMessageSentEvent
        {
            add { _stateMachineMessageSent += value; }
            remove { _stateMachineMessageSent -= value; }
        }

        private EventHandler<StateMachineFailureEventArgs> _stateMachineFailure;

        public event EventHandler<StateMachineFailureEventArgs> StateMachineFailureEvent
        {
            add { _stateMachineFailure += value; }
            remove { _stateMachineFailure -= value; }
        }

        /// <summary>
        /// A one-shot timer (AutoReset off) that processors arm through the context. On elapse it
        /// only sets Timedout.
        /// </summary>
        private System.Timers.Timer StateTimeoutTimer { get; set; }
        private Thread StateMachineThread { get; set; }

        public ASTMLowLevelStateMachine(ASTMServerChannel channel)
        {
            _channel = channel;
        }

        #region Interface Methods
      
        /// <summary>
        /// Start state machine send.
        /// </summary>
        /// <param name="messages">ASTM formatted messages</param>
        public bool SendMessage(List<string> messages)
        {
            var success = true;

            try
            {
                // Before Initialize the context is null, so this throws. The call then returns
                // false and raises SendFailed to subscribers. In a state with no StartSend entry,
                // the loop resets the event and logs it as invalid.
                _stateContext.PendingMessages = messages;
                _stateContext.TriggeringEventDictionary[StateEvents.StartSend].Set();
            }
            catch (Exception ex)
            {
                success = false;
                _channel.Logger.LogError("ASTM Low-Level state machine StartSendMessage failed: " + ex.Message);
                _StateContextMessageSent(this, new OutgoingMessageSentEventArgs(ASTMSendStatus.SendFailed));
            }

            return success;
        }

        /// <summary>
        /// Initialize state machine based on its predefined properties
        /// </summary>
        /// <returns>bool</returns>
        public bool Initialize()
        {
            var success = true;

            try
            {
                _channel.Logger.LogContent("Initialize ASTM Low-Level state machine.");
                // Unsubscribed first, so a second Initialize leaves each received message handled
                // once.
                _channel.ChannelMessageReceived -= _ChannelMessageReceived;
                _channel.ChannelMessageReceived += _ChannelMessageReceived;

                // Guards against starting a second processor thread, making a second timer that
                // the context would not use, and re-adding dictionary keys, which would throw on Add.
                if (StateMachineThread == null)
                {
                    StateTimeoutTimer = new System.Timers.Timer();
                    StateTimeoutTimer.Elapsed += _TimeoutTimerElapsed;
                    StateTimeoutTimer.Enabled = false;
                    StateTimeoutTimer.AutoReset = false;

                    InitializeDictionaries();

                    // The context starts in Idle with empty lists. It shares the event dictionary
                    // and timer, so processors can arm the timer and signal events themselves.
                    _stateContext = new StateContext(_channel)
                    {
                        CurrentState = LowLevelStates.Idle,
                        TriggeringEventDictionary = _triggeringEventDictionary,
                        TimeoutTimer = StateTimeoutTimer,
                        PendingMessages = new List<string>(),
                        ReceivedMessages = new List<string>(),
                        PendingSubFrames = new List<string>()
                    };

                    _channel.Logger.LogContent("Low-Level state machine State context initialized.");

                    // Context events are relayed to this class's own subscribers by the two
                    // handlers below.
                    _stateContext.MessageReceivedEvent += _StateContextMessageReceived;
                    _stateContext.MessageSentEvent += _StateContextMessageSent;

                    // A background thread, so it does not keep the process alive on exit.
                    StateMachineThread = new Thread(LowLevelStateMachineProcessor)
                    {
                        IsBackground = true,
                        Name = "ASTM Low-Level State Machine"
                    };

                    _channel.Logger.LogContent("Starting Low-Level state machine thread.");
                    StateMachineThread.Start();
                }
            }
            catch (Exception ex)
            {
                success = false;
                _channel.Logger.LogError("ASTM Low-Level state machine initialize failed: " + ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Uninitialize state machine by reseting its predefined properties.
        /// </summary>
        /// <returns>bool</returns>
        public bool Uninitialize()
        {
            var success = true;

            try
            {
                _channel.Logger.LogContent("Uninitialize ASTM Low-Level state machine.");
                // If called before Initialize the timer is null, so the call ends in the catch and
                // returns false.
                StateTimeoutTimer.Enabled = false;
                StateTimeoutTimer.Dispose();

                _channel.ChannelMessageReceived -= _ChannelMessageReceived;

                if (_stateContext != null)
                {
                    _stateContext.MessageReceivedEvent -= _StateContextMessageReceived;
                    _stateContext.MessageSentEvent -= _StateContextMessageSent;
                }

                if (StateMachineThread != null)
                {
                    if (_stateContext != null)
                    {
                        // No table entry is keyed on the Terminate state, so any other event still
                        // pending is reset as invalid before the loop reaches Terminate.
                        _stateContext.CurrentState = LowLevelStates.Terminate;
                        _stateContext.TriggeringEventDictionary[StateEvents.Terminate].Set();
                    }

                    // ensure thread termination and wait until it terminates, before the context
                    // it reads is dropped and the session's logger is closed.
                    if (!StateMachineThread.Join(ASTMConstants.MaxThreadTerminationBlockTime))
                    {
                        StateMachineThread.Abort();
                    }

                    if (_stateContext != null)
                    {
                        _stateContext.ReceivedMessages.Clear();
                        _stateContext = null;
                    }

                    // Clearing these lets a later Initialize pass its null-thread check and build
                    // a new timer, new tables and a new thread.
                    StateMachineThread = null;
                    _waitHandles = null;
                    _triggeringEventDictionary.Clear();
                    _stateMachineProcessorDictionary.Clear();
                }
            }
            catch (Exception ex)
            {
                success = false;
                _channel.Logger.LogError("ASTM Low-Level state machine failed to uninitialize: " + ex.Message);
            }

            return success;
        }

        #endregion

        private void LowLevelStateMachineProcessor()
        {
            var keepRunning = true;

            try
            {
                while (keepRunning)
                {
                    // When several events are set, WaitAny returns the lowest index. StartSend
                    // therefore wins over MessageReceived and Timedout, and Terminate is seen only
                    // once nothing else is set.
                    var eventIndex = (StateEvents) WaitHandle.WaitAny(_waitHandles);
                    if (eventIndex == StateEvents.Terminate)
                    {
                        if (_triggeringEventDictionary != null && _triggeringEventDictionary.Count > 0)
                        {
                            // After Uninitialize clears the dictionary, indexing it would throw,
                            // hence the count check.
                            _triggeringEventDictionary[StateEvents.Terminate].Reset();
                        }

                        keepRunning = false;
                        continue;
                    }

                    // For example, state Idle with event MessageReceived selects
                    // IdleMessageReceivedProcessor.
                    var itemKey = new KeyValuePair<LowLevelStates, StateEvents>(_stateContext.CurrentState, eventIndex);

                    if (_stateMachineProcessorDictionary.ContainsKey(itemKey))
                    {
                        _channel.Logger.LogVerbose(string.Format("Low-Level State Machine Enters {0}{1}Processor.",
                            _stateContext.CurrentState, eventIndex));

                        lock (_locker)
                        {
                            var processor = _stateMachineProcessorDictionary[itemKey];
                            processor.StateContext = _stateContext;
                            processor.Enter();

                            // A processor may leave a different context object, and the loop keeps
                            // that one for the next event.
                            _stateContext = processor.StateContext;
                        }
                    }
                    else
                    {
                        // The events are manual-reset, so one left set would make WaitAny return
                        // the same index at once and the loop would spin.
                        _stateContext.TriggeringEventDictionary[eventIndex].Reset();
                        _channel.Logger.LogContent(string.Format("Invalid event {0} triggered in {1} state.", eventIndex,
                            _stateContext.CurrentState));
                    }

                    if (eventIndex == StateEvents.MessageReceived)
                    {
                        // This is set even when no processor matched, so the channel callback
                        // waiting on it is released either way.
                        _messageHandled.Set();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                _channel.Logger.LogContent("Low-Level channel thread is aborted by application.");
            }
            catch (Exception ex)
            {
                // Any other exception ends the loop and the thread, and the failure is reported to
                // subscribers. StateMachineThread stays non-null, so Initialize will not start a
                // new thread until Uninitialize has run.
                _channel.Logger.LogError("Low-Level State machine exception: " + ex.Message);

                if (_stateMachineFailure != null)
                {
                    _stateMachineFailure(this, new StateMachineFailureEventArgs(ex.Message));
                }
            }
        }

        private void InitializeDictionaries()
        {
            // TryAdd leaves a key that is already present untouched instead of throwing.
            _triggeringEventDictionary.TryAdd(StateEvents.StartSend, new ManualResetEvent(false));
            _triggeringEventDictionary.TryAdd(StateEvents.MessageReceived, new ManualResetEvent(false));
            _triggeringEventDictionary.TryAdd(StateEvents.Timedout, new ManualResetEvent(false));
            _triggeringEventDictionary.TryAdd(StateEvents.Terminate, new ManualResetEvent(false));

            // The array order fixes the index each event gets. It has to follow the StateEvents
            // values because the loop casts that index back.
            _waitHandles = new WaitHandle[]
            {
                _triggeringEventDictionary[StateEvents.StartSend],
                _triggeringEventDictionary[StateEvents.MessageReceived],
                _triggeringEventDictionary[StateEvents.Timedout],
                _triggeringEventDictionary[StateEvents.Terminate]
            };

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.Idle, StateEvents.StartSend),
                new IdleStartSendProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.Idle, StateEvents.MessageReceived),
                new IdleMessageReceivedProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.LineBid, StateEvents.MessageReceived),
                new LineBidMessageReceivedProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.LineBid, StateEvents.Timedout),
                new LineBidTimedoutProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.Send, StateEvents.StartSend),
                new SendStartSendProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.SentWaitReply, StateEvents.MessageReceived),
                new SentWaitReplyMessageReceivedProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.SentWaitReply, StateEvents.Timedout),
                new SentWaitReplyTimedoutProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.Receive, StateEvents.MessageReceived),
                new ReceiveMessageReceivedProcessor());

            _stateMachineProcessorDictionary.Add(
                new KeyValuePair<LowLevelStates, StateEvents>(LowLevelStates.Receive, StateEvents.Timedout),
                new ReceiveTimedoutProcessor());
        }

        /// <summary>
        /// Runs on the channel's receive thread, outside the processor thread.
        /// </summary>
        private void _ChannelMessageReceived(object sender, ChannelMessageReceivedEventArgs arg)
        {
            if (arg != null && arg.StateObject.StringBuilder != null)
            {
                // Stopped first, so a unit arriving near the deadline is not followed by a
                // Timedout for the same wait.
                StateTimeoutTimer.Enabled = false;

                lock (_locker)
                {
                    // The text is copied out and the builder cleared, so the next read starts from
                    // empty.
                    _stateContext.ReceivedMessage = arg.StateObject.StringBuilder.ToString();
                    arg.StateObject.StringBuilder.Clear();

                    _stateContext.TriggeringEventDictionary[StateEvents.MessageReceived].Set();
                }

                // The channel reads on only once the unit is handled, so that the close of a line
                // right after its EOT cannot overtake the transfer that EOT ends.
                _messageHandled.WaitOne(ASTMConstants.ReceiveTimeout);
            }
        }

        private void _StateContextMessageSent(object sender, OutgoingMessageSentEventArgs args)
        {
            if (_stateMachineMessageSent != null)
            {
                _channel.Logger.LogContent(string.Format("Raise StateMachineMessageSentEvent with status {0}.",
                    args.SendStatus));

                // Re-raised with this class as sender and new args that carry only the status.
                _stateMachineMessageSent(this, new OutgoingMessageSentEventArgs(args.SendStatus));
            }
        }

        private void _StateContextMessageReceived(object sender, ASTMMessageReceivedEventArgs args)
        {
            if (_stateMachineMessageReceived != null)
            {
                _channel.Logger.LogContent(string.Format("StateMachine received messages of {0} records from StateContext.",
                    args.ReceivedMessage.Count));

                // Re-raised with this class as sender, passing the record list and status on.
                _stateMachineMessageReceived(this, new ASTMMessageReceivedEventArgs(args.ReceivedMessage, args.Status));
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It only signals, and the processor thread handles Timedout
        /// under whatever state is current.
        /// </summary>
        private void _TimeoutTimerElapsed(object sender, ElapsedEventArgs e)
        {
            StateTimeoutTimer.Enabled = false;

            _stateContext.TriggeringEventDictionary[StateEvents.Timedout].Set();
            _channel.Logger.LogContent("State machine timeout elapsed.");
        }
    }
}
