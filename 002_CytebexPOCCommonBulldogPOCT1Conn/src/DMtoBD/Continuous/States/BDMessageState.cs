/*
 * Sends an order info message on entry and listens on TransportChannel for the reply, parsing each
 * raw string into a POCT1 message for MessageReceived subscribers. A successful ACK or ESC send
 * detaches the listener and raises ExitState with null. Exit also detaches it, and returns false
 * only when there is no channel.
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
    public class BDMessageState : BaseState
    {
        private Action<POCT1Message> exitState;

        public override event Action<POCT1Message> ExitState
        {
            add { exitState += value; }
            remove { exitState -= value; }
        }

        private Action<POCT1Message> messageReceived;

        public override event Action<POCT1Message> MessageReceived
        {
            add { messageReceived += value; }
            remove { messageReceived -= value; }
        }

        public override bool Enter(POCT1Message message)
        {
            bool isSent = false;
            if (message is BDOrderInfoMessage)
            {
                _LogInfo("DMtoBD BDMessage state send BDOrderInfoMessage.");
                // Listen before the send, so an answer that comes at once is not lost. Any other
                // message type returns false and attaches no handler.
                if (TransportChannel != null)
                {
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
                // The handler stays attached even when this send returns false. The state keeps
                // listening until Exit or a successful ACK or ESC send removes it.
                isSent = base.Send(message);
            }
            return isSent;
        }

        /// <summary>
        /// Attaches the handler without sending, and returns false when no channel exists. A second
        /// call before Exit makes every arrival be delivered twice.
        /// </summary>
        public override bool Enter()
        {
            bool isSucceed = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceed = true;
            }
            return isSucceed;
        }

        public override bool Exit()
        {
            bool isSucceed = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isSucceed = true;
            }
            return isSucceed;
        }

        public override bool Send(POCT1Message message)
        {
            bool isSent = false;
            // Any other message type is neither sent nor allowed to end the state, and the result
            // is false.
            if (message is ACKR01Message || message is ESCR01Message)
            {
                isSent = base.Send(message);
                // Without an ExitState subscriber, the send still succeeds but the handler is not
                // detached.
                if (isSent && exitState != null)
                {
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                    exitState(null);
                }
            }
            return isSent;
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pocMessage = null;
            try
            {
                pocMessage = MessageTranslator.ParseMessage(receivedMessage);
                if (messageReceived != null) messageReceived(pocMessage);
            }
            catch (Exception ex)
            {
                // pocMessage is null when ParseMessage threw. When a MessageReceived subscriber
                // threw, the already parsed message is NAKed with the parse-error code.
                _SendNakMessage(pocMessage, ErrorDetailCode.ErrorMessageParseErrors);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }
    }
}
