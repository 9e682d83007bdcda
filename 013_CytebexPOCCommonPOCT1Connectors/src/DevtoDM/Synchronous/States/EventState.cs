using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Synchronous.States
{
    /// <summary>
    /// Forwards every parsed message while events are exchanged. The state ends when this side
    /// sends EOTR.
    /// </summary>
    public class EventState : BaseState
    {
        #region public members

        #region events

        public override event Action<Cytebex.POC.Common.POCT1Messages.POCT1Message> ExitState;
        public override event Action<Cytebex.POC.Common.POCT1Messages.POCT1Message> MessageReceived;

        #endregion events

        #region Overrides

        /// <summary>
        /// Enter override of the event state
        /// </summary>
        /// <returns></returns>
        public override bool Enter()
        {
            bool status = false;

            //set up an event handler for when the transport channel receives a message
            if (null != TransportChannel)
            {
                // Both the EOTR path in Send and Exit unsubscribe this handler, so both may run
                // for one exit.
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
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                status = true;
            }
            return status;
        }

        /// <summary>
        /// defines sending for this state
        /// </summary>
        /// <param name="message"></param>
        public override bool Send(POCT1Message message)
        {
            bool status = base.Send(message);

            //if we sent an EOT message, it means we're out
            if (message is EOTR01Message && ExitState != null)
            {
                // Unsubscribe before raising ExitState so that nothing arriving during the
                // transition is handled here.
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

                // Every parsed message type is forwarded, including ACK and EOTR. This handler
                // never ends the state itself.
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception exception)
            {
                // message is null here when ParseMessage threw.
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion private members
    }
}
