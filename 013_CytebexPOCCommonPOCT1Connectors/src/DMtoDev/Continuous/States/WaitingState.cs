/*
 * Keeps the continuous channel idle between exchanges: Enter starts the keep-alive timer and
 * subscribes to the transport channel, and each arrived string is parsed and routed by type.
 * Observation, event and end messages stop both keep-alive timers, unsubscribe and go to ExitState
 * listeners. A device keep-alive is answered with an acknowledgement, an ACK settles this side's
 * pending keep-alive, and any other type goes to MessageReceived. Exit stops both timers and
 * unsubscribes, so every Enter needs a matching Exit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// This class has implementation related to Idle Wait state of Continuous protocol.
    /// </summary>
    public class WaitingState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Invoked with the message that ends waiting, and only when at least one ExitState handler
        /// is attached.
        /// </summary>
        private Action<POCT1Message> messageExit;
        private Action<POCT1Message> messageReceived;
        #endregion
        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit Waiting State and go for observation, event or end sequences.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }

        /// <summary>
        /// Exit Waiting State and send the user response to NextState
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> MessageReceived
        {
            add { messageReceived += value; }
            remove { messageReceived -= value; }
        }
        #endregion
        #region PUBLIC_METHODS
        /// <summary>
        /// This method Puts the POCT1 Continuous Channel to Waiting State
        /// </summary>
        /// <returns>
        /// true : If Entry state is success
        /// false :  If Entry state is failed
        /// </returns>      
        public override bool Enter()
        {
            bool isStateEnter = false;

            // With no channel, Enter returns false without starting the timer or subscribing.
            if (TransportChannel != null)
            {
                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Entering Waiting state");
                _StartKeepAliveTimer();
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateEnter = true;
            }

            return isStateEnter;
        }

        /// <summary>
        /// This method Puts the POCT1 Continuous Channel to Exit Waiting State
        /// </summary>
        /// <returns>
        /// true : If Exit state is success
        /// false :  If Exit state is failed
        /// </returns>
        public override bool Exit()
        {
            bool exit = false;
            // Both timers are stopped before the null check, so a null channel still stops them
            // even though Exit then returns false.
            _StopKeepAliveTimer();
            _StopKeepAliveResponseTimer();
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                exit = true;
            }
            return exit;
        }
        #endregion
        #region PRIVATE_EVENTS
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            // Declared outside the try so the catch can pass it to the NAK; it is still null when
            // parsing itself threw.
            POCT1Message pocT1Message = null;
            try
            {
                pocT1Message = MessageTranslator.ParseMessage(receivedMessage);
                if ((pocT1Message is OBSR01Message)
                    || (pocT1Message is OBSR02Message)
                    || (pocT1Message is EVSR01Message)
                    || (pocT1Message is ENDR01Message))
                { 
                    TraceLog.LogInfo("POCT1Connector", string.Format("Waiting MessageArrived {0},  ",
                        pocT1Message.ToString())); 
                    // With no ExitState handler, the message is only logged: timers keep running
                    // and the state stays subscribed.
                    if (messageExit != null)
                    {
                        _StopKeepAliveTimer();
                        _StopKeepAliveResponseTimer();
                        // Unsubscribing before the handler runs keeps this state from also
                        // handling messages that reach the state taken over next.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        messageExit.Invoke(pocT1Message);
                    }
                }
                else if (pocT1Message is KPAR01Message)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Keep alive message received from Device.");
                    // The acknowledgement carries the control id from the device's keep-alive
                    // header.
                    _SendKeepAliveAcknowledgementMessage(pocT1Message.Header.ControlId.V);
                }
                else if  (pocT1Message is ACKR01Message)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, ">>>> Keep alive acknowledged from Device.");
                    // Only the first ACK while the flag is false is counted; further ACKs are
                    // logged and ignored.
                    if (_keepAliveAcknowledged == false)
                    {
                        _KeepAliveMessageAcknowledged();
                    }
                }
                else if (messageReceived != null)
                {
                    // With no MessageReceived handler, such messages are dropped.
                    messageReceived.Invoke(pocT1Message);
                }
            }
            catch (Exception exception)
            {
                // Handler calls sit inside the try, so an exception thrown by a listener also
                // leads to a NAK for the parsed message.
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
         }
        #endregion
    }
}
