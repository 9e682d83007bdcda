using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Describes the terminate state of the POCT1 connectors.
    /// </summary>
    public class TerminateState : BaseState
    {
        #region Events

        /// <summary>
        /// Occurs when before exiting the state.
        /// </summary>
        public override event Action<POCT1Message> ExitState;

        /// <summary>
        /// Occurs when a message is received from the device successfully. 
        /// </summary>
        public override event Action<POCT1Message> MessageReceived;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets  or sets a value indicating whether the user has terminated the state or not.
        /// </summary>
        public bool TerminateByUser
        {
            get;
            set;
        }

        #endregion

        #region Public internal method

        /// <summary>
        /// Enters the exit state.
        /// </summary>
        /// <returns>Returns true when the terminate is successful; false otherwise.</returns>
        public override bool Enter()
        {
            // Entering without an END clears the flag, so Send accepts an outgoing ACK and every
            // parsed incoming message goes to MessageReceived.
            TerminateByUser = false;
            var isStateEntered = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateEntered = true;
            }
            return isStateEntered;
        }

        /// <summary>
        /// Enters the exit state.
        /// </summary>
        /// <param name="message">The END Rrediective message sent from DM to device.</param>
        /// <returns>Returns true when the terminate is successful; false otherwise.</returns>
        public override bool Enter(POCT1Message message)
        {
            // Only an ENDR01 message is accepted; any other message returns false without sending
            // or subscribing.
            var isStateEntered = false;
            if (message is ENDR01Message)
            {                
                // The flag is set before sending and stays true even when the send fails.
                TerminateByUser = true;
                isStateEntered = base.Send(message);
                if (isStateEntered)
                {
                    // Listening starts only once the END has gone out, so the device's reply
                    // reaches the handler below.
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
            }
            return isStateEntered;
        }

        /// <summary>
        /// Exits the terminate state.
        /// </summary>
        /// <returns>Returns true when the exit is successful; false otherwise.</returns>
        public override bool Exit()
        {
            var isExited = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isExited = true;
            }
            return isExited;
        }

        /// <summary>
        /// Sends a terminate message to the device.
        /// </summary>
        /// <param name="message">The  message  to the send to device.</param>
        /// <returns>Returns true when the message is send successfully; false otherwise.</returns>
        public override bool Send(POCT1Message message)
        {
            var isMessageSent = false;
            // While a user END is pending nothing is sent from here, and ACK is the only message
            // type this state ever sends.
            if (!TerminateByUser &&
                message is ACKR01Message)
            {
                isMessageSent = base.Send(message);
                if (isMessageSent && ExitState != null)
                {
                    // The handler is removed only when ExitState has subscribers; ExitState gets
                    // null because the exit follows a sent message, not a received one.
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                    ExitState(null);
                }
            }
            return isMessageSent;
        }

        #endregion

        #region Private methods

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
                // Any parsed message ends listening, whichever branch follows.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                // With a user END pending, the device's ACK completes the state; anything else,
                // including an ACK with no user END, goes to MessageReceived.
                if (TerminateByUser &&
                    pOCT1Message is ACKR01Message)
                {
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
            catch (Exception exception)
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                // If parsing threw, the NAK is built from a null message.
                _SendNakMessage(pOCT1Message,ErrorDetailCode.DigitalSignatureValidationFailure);
            }
        }
        #endregion
    }
}
