using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    /// <summary>
    /// This class has implementation related to POC Directive state of Synchronous protocol.
    /// </summary>
    public class DirectiveState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raised when the device acknowledges the directive, carrying that ACK.
        /// </summary>
        private Action<POCT1Message> messageExit;
        private Action<POCT1Message> messageReceived;
        #endregion
        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit Directive State and go to Waiting for next Directive State
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }

        /// <summary>
        /// Exit Directive state and send the response to NextState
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
        /// This method Puts the POCT1 Synchronous Channel to Directive State
        /// </summary>
        /// <returns>
        /// true : If Enter state is success
        /// false :  If Enter state is failed
        /// </returns>
        public override bool Enter(POCT1Message message)
        {
            bool result = false;
            // Only DTV messages start a directive. Anything else returns false without sending or
            // subscribing.
            if (message is DTVR01Message || message is DTVR02Message)
            {
                // Subscribed before the directive goes out, so an answer that comes at once is not
                // lost.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = Send(message);
            }
            return result;
        }

        /// <summary>
        /// Exits the Directive state.
        /// </summary>
        public override bool Exit()
        {
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            return base.Exit();
        }
        #endregion
        #region PRIVATE_EVENTS
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pocT1Message = null;
            try
            {
                pocT1Message = MessageTranslator.ParseMessage(receivedMessage);
                // Unsubscribed after the first successful parse and before dispatch, so exactly
                // one reply is handled per directive, whether ACK or not. If parsing throws, the
                // handler stays attached and later replies are still handled.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                if (pocT1Message is ACKR01Message)
                {
                    if (messageExit != null)
                    {
                        messageExit.Invoke(pocT1Message);
                    }
                }
                else if (messageReceived != null)
                {
                    // A non-ACK reply is forwarded but this state stops listening. Further replies
                    // need a new Enter.
                    messageReceived.Invoke(pocT1Message);
                }
            }
            catch (Exception exception)
            {
                // Logged before the NAK is sent. The order only affects what the trace shows.
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
            }
        }
        #endregion
    }
}
