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
    /// This class has implementation related to Terminate state of continuous protocol.
    /// </summary>
    public class TerminateState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raised when termination completes. The listener decides the next state.
        /// </summary>
        private Action<POCT1Message> messageExit;
        private Action<POCT1Message> messageReceived;
        #endregion
        #region PUBLIC_PROPERTIES
        /// <summary>
        /// True when this side started termination by sending ENDR01 through Enter(message), and
        /// false when entered through Enter(). It decides who sends the closing ACK: the device
        /// when true, this side when false.
        /// </summary>
        public bool TerminateByUser { get; set; }
        #endregion

        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit TerminateState and notify the listener.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }

        /// <summary>
        /// Exit Terminate State and send the user response to NextState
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
        /// Entry into Terminate State
        /// </summary>
        /// <returns>
        /// true : If Enter state is success
        /// false :  If Enter state is failed
        /// </returns>
        public override bool Enter()
        {
            // Plain Enter means the device asked to end, so Send must accept this side's ACK.
            TerminateByUser = false;
            bool result = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Entry into Terminate State
        /// </summary>
        /// <param name="message">Parameter which holds the response for the ENDR01 message</param>
        /// <returns>
        /// true : If Enter state is success
        /// false :  If Enter state is failed
        /// </returns>
        public override bool Enter(POCT1Message message)
        {
            bool result = false;
            // Only an ENDR01 starts user termination. Any other message returns false without
            // sending or subscribing.
            if (message is ENDR01Message)
            {
                TerminateByUser = true;
                // Listening starts before the END goes out, so the device's ACK is not lost when it
                // comes at once.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = base.Send(message);
            }
            return result;
        }

        /// <summary>
        /// This method Puts the POCT1 Continuous Channel to Exit Terminate State
        /// </summary>
        /// <returns>
        /// true : If Exit state is success
        /// false :  If Exit state is failed
        /// </returns>
        public override bool Exit()
        {
            bool isStateExit = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isStateExit = true;
            }
            return isStateExit;
        }
        /// <summary>
        /// Send the ACK for the END message
        /// </summary>
        /// <param name="message">Parameter which holds the response for the END message</param>
        /// <returns>
        /// true : If Send is success
        /// false : If Send is failed
        /// </returns>
        public override bool Send(POCT1Message message)
        {
            bool result = false;
            // In user termination the ACK must come from the device, so an outgoing ACK is
            // refused. Non-ACK messages are refused in both modes and return false.
            if (!TerminateByUser && (message is ACKR01Message))
            {
                result = base.Send(message);
                if (result)
                {
                    if (messageExit != null)
                    {
                        // The handler is removed before exit is raised so replies meant for the
                        // next state are not handled here as well.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        // Exit carries null because the closing ACK was outgoing. Listeners must
                        // accept a null message.
                        messageExit.Invoke(null);
                    }
                }
            }
            return result;
        }
        #endregion
        #region PRIVATE_EVENTS
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pocT1Message = null;
            try
            {
                pocT1Message = MessageTranslator.ParseMessage(receivedMessage);
                // An incoming ACK closes only a user termination. In device termination it is
                // neither forwarded nor acted on.
                if (pocT1Message is ACKR01Message)
                {
                    if (TerminateByUser)
                    {
                        if (messageExit != null)
                        {
                            TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                            messageExit.Invoke(pocT1Message);
                        }
                    }
                }
                else if (messageReceived != null)
                {
                    // Every other result is forwarded, including a null parse result.
                    messageReceived.Invoke(pocT1Message);
                }
            }
            catch (Exception exception)
            {
                // Answered with a schema-error NAK even if parsing never produced a message.
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion
    }
}
