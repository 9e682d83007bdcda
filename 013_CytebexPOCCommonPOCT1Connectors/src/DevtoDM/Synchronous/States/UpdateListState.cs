using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Describes the Update list state of the POCT1 connector.
    /// </summary>
    public class UpdateListState : BaseState
    {
        #region event and delegates

        /// <summary>
        /// Occurs when before exiting the state.
        /// </summary>
        public override event Action<POCT1Message> ExitState;

        /// <summary>
        /// Occurs when a message is received from the device successfully. 
        /// </summary>
        public override event Action<POCT1Message> MessageReceived;

        #endregion

        #region internal public method

        /// <summary>
        /// Enters the Update List state.
        /// </summary>
        /// <returns>Returns true when the Update List state has  entered successfully; false otherwise.</returns>
        public override bool Enter()
        {
            // Each call adds another subscription; within this class an incoming EOT or Exit removes
            // it.
            var isStateEntered = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateEntered = true;
            }
            return isStateEntered;
        }

        /// <summary>
        /// Exits the Update List state.
        /// </summary>
        public override bool Exit()
        {
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            return base.Exit();
        }

        /// <summary>
        /// Sends the message to the device.
        /// </summary>
        /// <param name="message">The message to send to the device.</param>
        /// <returns>Returns true when the message is send successfully; false otherwise.</returns>
        public override bool Send(POCT1Message message)
        {
            var isMessageSent = false;
            // Only ACK messages go out; anything else returns false unsent, and sending never ends
            // the state.
            if (message is ACKR01Message)
            {
                isMessageSent = base.Send(message);
            }
            return isMessageSent;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Handles the Message Arrived from the transport channel.
        /// </summary>
        /// <param name="receivedMessage">The received XML message.</param>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pOCT1Message = null;
            try
            {
                pOCT1Message = MessageTranslator.ParseMessage(receivedMessage);
                // Every non-EOT message keeps the subscription and is passed to MessageReceived,
                // so any number of messages can arrive in a row; EOT removes the handler and ends
                // the state.
                if (pOCT1Message is EOTR01Message)
                {
                    // Removed before ExitState is raised, even when ExitState has no subscribers.
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                    if (ExitState != null)
                    {
                        ExitState(pOCT1Message);
                    }
                }
                else
                {
                    if (MessageReceived != null)
                    {
                        MessageReceived(pOCT1Message);
                    }
                }
            }
            catch (Exception exception )
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                // A parse failure leaves pOCT1Message null, and the handler stays subscribed for
                // the next message.
                _SendNakMessage(pOCT1Message, ErrorDetailCode.DigitalSignatureValidationFailure);
            }
        }        
        #endregion
    }
}
