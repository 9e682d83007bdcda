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
    /// This class has implementation related to expected/Open patient list state of continuous protocol.
    /// </summary>
    public class UpdateListState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raised once the list exchange is closed by an outgoing EOT or ESC, carrying that
        /// message.
        /// </summary>
        private Action<POCT1Message> messageExit;
        private Action<POCT1Message> messageReceived;
        #endregion

        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit Update List and Go to Terminate User state
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> ExitState
        {
            add { messageExit += value; }
            remove { messageExit -= value; }
        }

        /// <summary>
        /// Exit Update state and send the user response to NextState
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
        /// This method Puts the POCT1 Channel to UpdateList State
        /// </summary>
        /// <returns>
        /// true : If Enter state is success
        /// false :  If Enter state is failed
        /// </returns>
        public override bool Enter(POCT1Message message)
        {
            // The message is sent whatever its type. Only patient or operator list messages also
            // start listening, before they go out so that an ACK that comes at once is not lost;
            // any other type returns the send result with no handler attached.
            if (message is PTLR01Message
                || message is PTLR02Message
                || message is OPLR01Message
                || message is OPLR02Message)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
            }
            bool stateEntered = base.Send(message);
            return stateEntered;
        }

        /// <summary>
        /// This method will send the message
        /// </summary>
        /// <returns>
        /// true : If Send state is success
        /// false :  If Send state is failed
        /// </returns>
        public override bool Send(POCT1Message message)
        {
            bool sent = base.Send(message);
            // Completion depends only on what this side sends, never on incoming messages. EOT or
            // ESC ends the exchange, and only after a successful send.
            if (message is EOTR01Message || message is ESCR01Message)
            {
                if (sent)
                {
                    // Removed before exit is raised so replies to the next state are not also
                    // parsed here.
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                    if (messageExit != null)
                    {
                        // Exit carries the sent EOT or ESC so the listener can tell a normal end
                        // from an escape.
                        messageExit.Invoke(message);
                    }
                }
            }
            return sent;
        }

        /// <summary>
        /// This method Puts the POCT1 Channel to Exit state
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

        #endregion
        #region PRIVATE_EVENTS
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pocT1Message = null;
            try
            {
                pocT1Message = MessageTranslator.ParseMessage(receivedMessage);
                // Every parsed message, including a null result, is forwarded to the listener to
                // answer through Send.
                if (messageReceived != null)
                {
                    messageReceived.Invoke(pocT1Message);
                }
            }
            catch (Exception exception)
            {
                // A failing listener also ends up here and is answered with a schema-error NAK.
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion
    }
}
