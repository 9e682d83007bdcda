using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;


namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    /// <summary>
    /// This class has implementation related to Event state of Synchronous protocol.
    /// </summary>
    public class EventState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raised when the device sends EOT, carrying that message.
        /// </summary>
        private Action<POCT1Message> messageExit;
        private Action<POCT1Message> messageReceived;
        #endregion
        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit Event State and go for Termination state sequences.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }

        /// <summary>
        /// Exit Active State and send the user response to NextState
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
        /// This method Puts the POCT1 Synchronous Channel to Event State
        /// </summary>
        /// <returns>
        /// true : If Enter state is success
        /// false :  If Enter state is failed
        /// </returns>
        public override bool Enter(POCT1Message message)
        {
            bool result = false;
            // Only REQR01 starts an event exchange. Any other message returns false without
            // sending or subscribing.
            if (message is REQR01Message)
            {
                // Subscribed before the request goes out, so an answer that comes at once is not
                // lost; it stays subscribed across many messages until the device sends EOT or the
                // state exits.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = Send(message);
            }
            return result;
        }

        /// <summary>
        /// Exits the Event state.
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
                // EOT is the only incoming message that ends this state. Every other message,
                // including a null parse result, goes to the listener.
                if (pocT1Message is EOTR01Message)
                {
                    if (messageExit != null)
                    {
                        // Removed before exit is raised so the next state alone handles later
                        // messages. With no exit listener the EOT is dropped and the state keeps
                        // listening.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        messageExit.Invoke(pocT1Message);
                    }
                }
                else if (messageReceived != null)
                {
                    messageReceived.Invoke(pocT1Message);
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                // A parse failure or a failing listener both get a schema-error NAK, and the
                // handler stays attached.
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
            }
        }
        #endregion
    }
}
