/*
 * Starts an exchange with the DM by sending a hello message and waiting for one reply. Enter
 * accepts only HELR01 messages, sends them through the base state, and subscribes the arrival
 * handler only if the send succeeded. The first reply that parses unsubscribes the handler. An ACK
 * ends the state through ExitState, which receives that ACK, and any other reply goes to
 * MessageReceived.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    public class HelloState : BaseState
    {
        #region public members

        #region events

        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        #endregion events

        /// <summary>
        /// Enter for the by-channel state
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override bool Enter(POCT1Message message)
        {
            bool status = false;

            // Any other message type returns false without sending or subscribing.
            if (message is HELR01Message)
            {
                status = base.Send(message);
                if (status)
                {
                    //set up an event handler for when the transport channel recieves a message                
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
            }
            return status;
        }

        /// <summary>
        /// Exits the Hello state.
        /// </summary>
        public override bool Exit()
        {
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            // Removing the handler here covers an exit that happens before any reply has arrived.
            return base.Exit();
        }

        #endregion public members

        #region private members

        /// <summary>
        /// Event handler for when the transport channel recieves a message
        /// </summary>
        /// <param name="receivedMessage"></param>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // Because the handler is removed right after a successful parse, only one reply is
                // handled, whether or not it is an ACK.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;

                //if we got an ACK, we're done
                if (message is ACKR01Message)
                {
                    if (ExitState != null)
                    {
                        ExitState(message);
                    }
                    return;
                }
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception exception)
            {
                // A parse failure throws before the unsubscribe above, so the handler stays
                // attached and the next arrival is handled too. In that case message is null.
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
            }
        }
        #endregion private members
    }
}
