using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Uploads observations. It forwards every parsed message and ends when this side sends EOTR.
    /// </summary>
    public class ObservationState : BaseState
    {
        #region public members

        #region events

        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        #endregion events

        #region Overrides

        /// <summary>
        /// Enter override of the observation state
        /// </summary>
        /// <returns></returns>
        public override bool Enter()
        {
            bool status = false;

            //set up an event handler for when the transport channel receives a message
            if (null != TransportChannel)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Exit override
        /// </summary>
        /// <returns></returns>
        public override bool Exit()
        {
            bool status = false;
            if (null != TransportChannel)
            {
                // The EOTR path in Send also removes this handler, so both paths may run.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Default send override for the state
        /// </summary>
        /// <param name="message"></param>
        public override bool Send(POCT1Message message)
        {
            // The send result does not affect exiting: an EOTR raises ExitState whenever there are
            // subscribers.
            bool status = base.Send(message);

            //obs state should only send an EOTR at the end
            if (message is EOTR01Message && ExitState != null)
            {
                // Unsubscribe before raising ExitState so that no message arriving during the
                // transition reaches this state.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                ExitState(null);
            }

            return status;
        }
        #endregion Overrides

        #endregion public members

        #region private members

        /// <summary>
        /// Handler for messages arriving from the transport channel
        /// </summary>
        /// <param name="receivedMessage"></param>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                // All parsed messages are forwarded, ACKs included. Ending the state is left to
                // Send.
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception exception)
            {
                // message is null here when ParseMessage threw.
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
            }
        }
        #endregion private members
    }
}
