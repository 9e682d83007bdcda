using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Describes the start state of the POCT1 connectors.
    /// </summary>
    public class StartState : BaseState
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
        /// Enters this state and sets initial state.
        /// </summary>
        /// <returns>Returns true when the state has initialized successfully; false otherwise.</returns>
        public override bool Enter()
        {
            // Each call adds another subscription to OnMessageArrived, so a second Enter without
            // an Exit makes the handler run twice per message. Without a transport channel nothing
            // is subscribed and false is returned.
            var isStateInitialized = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateInitialized = true;
            }
            return isStateInitialized;
        }

        /// <summary>
        /// Exits the this state.
        /// </summary>
        /// <returns>Returns true when this state is completed successfully; false otherwise.</returns>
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
                // The handler is removed only after a successful parse, so this state acts on one
                // parsed message; a message that fails to parse leaves it listening.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                if (MessageReceived != null)
                {
                    MessageReceived(pOCT1Message);
                }
            }
            catch (Exception exception)
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                // If parsing threw, pOCT1Message is still null here; an exception from a
                // MessageReceived handler also ends up here, with the parsed message.
                _SendNakMessage(pOCT1Message, ErrorDetailCode.DigitalSignatureValidationFailure);

            }
        }
        #endregion
    }
}
