using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// Describes the directive state of the POCT1 connectors.
    /// </summary>
    public class DirectiveState : BaseState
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

        #region Public internal method

        /// <summary>
        /// Enters this state.
        /// </summary>
        /// <returns>Returns true when the directive state is entered successfully; false otherwise.</returns>
        public override bool Enter()
        {
            // Plain entry only starts listening and sends nothing; without a transport channel it
            // returns false.
            var isEntered = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isEntered = true;
            }
            return isEntered;
        }

        /// <summary>
        /// Enters this state and send the message to the device.
        /// </summary>
        /// <param name="message">The message to be sent to the device containing sample type.</param>
        /// <returns>Returns true when the directive state is enters and sends message successfully; false otherwise.</returns>
        public override bool Enter(POCT1Message message)
        {
            // Only DTVR01 or DTVR02 messages are accepted; anything else returns false without
            // sending or subscribing.
            var isEntered = false;
            if (message is DTVR01Message ||
                message is DTVR02Message)
            {
                // Subscribed before the directive goes out, as in RequestQuedEventState, so an
                // answer that comes at once is not lost.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isEntered = base.Send(message);
            }
            return isEntered;
        }

        /// <summary>
        /// Exits the directive state.
        /// </summary>
        /// <returns>Returns true when directive state is exited successfully; false otherwise.</returns>
        public override bool Exit()
        {
            // Removes the handler whichever Enter overload attached it; without a transport
            // channel it returns false.
            var isExited = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isExited = true;
            }
            return isExited;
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
                // The device's ACK ends the directive; other parsed messages go to MessageReceived
                // and the state keeps listening.
                if (pOCT1Message is ACKR01Message)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Directive State received ACK message from the device.");
                    // Without an ExitState subscriber the ACK is only logged and the handler stays
                    // attached.
                    if (ExitState != null)
                    {
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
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
                // Here the NAK goes out before the error is logged; after a parse failure
                // pOCT1Message is null.
                _SendNakMessage(pOCT1Message, ErrorDetailCode.DigitalSignatureValidationFailure);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion

    }
}
