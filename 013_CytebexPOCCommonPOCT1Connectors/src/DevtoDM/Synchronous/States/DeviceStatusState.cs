using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Sends a DSTR and waits for a single reply from the data manager.
    /// </summary>
    public class DeviceStatusState : BaseState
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

            // Any other message type is not sent, and Enter returns false without subscribing.
            if (message is DSTR01Message)
            {
                status = base.Send(message);
                // Subscribe only after a successful send, since no reply is expected otherwise.
                if (status)
                {
                    //set up an event handler for when the transport channel receives a message
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
            }
            return status;
        }

        /// <summary>
        /// Exits the Device Status state.
        /// </summary>
        public override bool Exit()
        {
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            return base.Exit();
        }

        #endregion public members

        #region protected members

        /// <summary>
        /// Event handler for when the transport channel receives a message
        /// </summary>
        /// <param name="receivedMessage"></param>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // Unsubscribe on the first reply that parses, whatever its type, so only one reply
                // is handled. A parse failure leaves the handler attached.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;

                //if we got an ACK, we're done
                if (message is ACKR01Message)
                {
                    if (ExitState != null)
                    {
                        // The ACK itself is passed with ExitState, unlike states that exit with
                        // null.
                        ExitState(message);
                    }
                    return;
                }
                // A non-ACK reply is forwarded without leaving the state, but no further messages
                // reach this handler.
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception exception)
            {
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion public members
    }
}
