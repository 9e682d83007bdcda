/*
 * Handles the observation phase. Entry accepts only OBS.R01 or OBS.R02 messages and sends them. If
 * the send succeeds, it attaches a listener to the transport channel. Received text is parsed and
 * raised through MessageReceived, and a translation failure is answered with a NAK and logged. A
 * successfully sent escape ends the state through ExitState, and Exit detaches the listener.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    public class ObservationState : BaseState
    {
        public override event Action<POCT1Message> MessageReceived;

        public override event Action<POCT1Message> ExitState;

        public override bool Enter(POCT1Message message)
        {
            bool ret = false;

            // Both observation variants are accepted; anything else returns false without touching
            // the channel.
            if (message is OBSR01Message || message is OBSR02Message)
            {
                ret = base.Send(message);

                if (ret)
                {
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
            }
            return ret;
        }

        public override bool Exit()
        {
            bool ret = false;
            if (TransportChannel != null)
            {
                // Exit returns false only when there is no transport channel. The removal runs
                // even if Enter never subscribed.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                ret = true;
            }
            return ret;
        }

        public override bool Send(POCT1Message message)
        {
            bool ret = base.Send(message);

            if (ret && ExitState != null)
            {
                if (message is ESCR01Message)
                {
                    // ExitState is raised with null because the trigger is an outgoing escape, not
                    // a received message.
                    ExitState(null);
                }
            }
            return ret;
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // A null parse result, for example from an unrecognised root element, still
                // reaches subscribers.
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception e)
            {
                _SendNakMessage(message, ErrorDetailCode.GENERIC_TRANSLATION_PROBLEM);
                TraceLog.LogError(ObjectName.POCT1_TRACE, e.Message);
            }
        }
    }
}
