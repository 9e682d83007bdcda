using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Describes the waiting state of the POCT1 connectors.
    /// </summary>
    public class WaitingState : BaseState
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

        #region internal public method

        /// <summary>
        /// Enters this state.
        /// </summary>
        /// <returns>Returns true when the state has entered successfully; false otherwise.</returns>
        public override bool Enter()
        {
            // Without a transport channel nothing is subscribed and false is returned; each call
            // adds one more subscription.
            var isStateEntered = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateEntered = true;
            }
            return isStateEntered;
        }

        /// <summary>
        /// Exits the Waiting state.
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
                // The listed message types end waiting; any other parsed message goes to
                // MessageReceived and waiting continues.
                if (pOCT1Message is REQR01Message ||
                    pOCT1Message is PTLR01Message ||
                    pOCT1Message is PTLR02Message ||
                    pOCT1Message is OPLR01Message ||
                    pOCT1Message is OPLR02Message||
                    pOCT1Message is DTVR01Message ||
                    pOCT1Message is DTVR02Message ||
                    pOCT1Message is ENDR01Message)                
                {
                    // Without an ExitState subscriber the message is dropped and the handler stays
                    // attached.
                    if (ExitState != null)
                    {
                        // The handler is removed before ExitState runs, so this state no longer
                        // sees messages once the next state takes over.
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
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                // A parse failure passes a null message to the NAK and keeps waiting.
                _SendNakMessage(pOCT1Message, ErrorDetailCode.DigitalSignatureValidationFailure);

            }
        }
        #endregion

    }
}
