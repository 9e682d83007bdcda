/*
 * Runs a manager-side extended-message exchange: Enter(message) attaches the transport listener
 * and sends a POCT1ExtMessage or RGLR01Message. Each arriving message is then parsed and raised
 * through MessageReceived. Send passes on only ACKR01 and ESCR01 replies. When one goes out, the
 * listener is detached and ExitState is raised with null. Enter() attaches the listener without
 * sending, and Exit() detaches it.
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
    public class ExtendMessageState : BaseState
    {
        public override event Action<POCT1Message> ExitState;

        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter(POCT1Message message)
        {
            var result = false;
            // Any other type returns false, and nothing is sent or subscribed. The handler is
            // attached before the send, so an answer that comes at once is not lost.
            if (message is POCT1ExtMessage || message is RGLR01Message)
            {
                _LogInfo("DMtoBD Extend Message State send POCT1ExtMessage.");
                if (TransportChannel != null)
                {
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
                // If this send fails, the handler stays attached while false is returned, so the
                // caller needs Exit to detach it.
                result = base.Send(message);
            }
            return result;
        }

        public override bool Enter()
        {
            var result = false;

            if (TransportChannel != null)
            {
                // Each Enter adds one more subscription, so a second Enter without an Exit would
                // handle every message twice.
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

        public override bool Send(POCT1Message message)
        {
            var result = false;
            // Other types return false and are never sent.
            if (message is ACKR01Message || message is ESCR01Message)
            {
                result = base.Send(message);
                if (result && ExitState != null)
                {
                    // Detaching first stops later arrivals from reaching this handler once
                    // ExitState hands control on.
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                    ExitState(null);
                }
            }

            return result;
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message messageEntity = null;
            try
            {
                messageEntity = MessageTranslator.ParseMessage(receivedMessage);
                if (MessageReceived != null)
                {
                    MessageReceived(messageEntity);
                }
            }
            catch (Exception ex)
            {
                // If ParseMessage threw, the NAK goes out with a null message. The exception
                // itself is only logged.
                _SendNakMessage(messageEntity, ErrorDetailCode.ILLEGALVALUE);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }
    }
}
