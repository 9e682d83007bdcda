/*
 * Listens on the transport channel during the manager-side query step and passes each parsed
 * message up through MessageReceived. Enter() attaches the handler and Exit() detaches it. The
 * class neither sends on entry nor raises ExitState, so it never ends the step itself and stays
 * attached until Exit is called.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.DMtoBD.Continuous.States
{
    public class BDQueryState : BaseState
    {
        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter()
        {
            var result = false;

            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = true;
            }

            return result;
        }

        public override bool Exit()
        {
            var result = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                result = true;
            }
            return result;
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message messageEntity = null;
            try
            {
                messageEntity = MessageTranslator.ParseMessage(receivedMessage);
                // Messages parsed while MessageReceived has no subscriber are dropped, with no
                // reply.
                if (MessageReceived != null)
                {
                    MessageReceived(messageEntity);
                }
            }
            catch (Exception ex)
            {
                // A parse failure sends the NAK with a null message, because messageEntity was
                // never assigned.
                _SendNakMessage(messageEntity, ErrorDetailCode.ILLEGALVALUE);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }
    }
}
