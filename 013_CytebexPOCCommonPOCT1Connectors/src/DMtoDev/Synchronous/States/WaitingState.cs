/*
 * Waits for one message from the device after Enter subscribes to TransportChannel: a
 * DSTR01Message raises ExitState, and anything else goes to MessageReceived. Each successfully
 * parsed message detaches the handler first, so a further message needs Enter again.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Common.States;
    using Cytebex.POC.Common.Diagnostics;
    using Framework;

    public class WaitingState : BaseState
    {
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter()
        {
            var isSucceeded = false;
            if(TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceeded = true;
            }

            return isSucceeded;
        }

        public override bool Exit()
        {
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            return base.Exit();
        }

        void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                // Detaches before dispatch; if ParseMessage throws, the handler stays attached and
                // the next message is tried.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                if (message is DSTR01Message)
                {
                    // Without an ExitState listener, a DSTR01Message is dropped, and since the
                    // handler has already detached, nothing more is received.
                    if (ExitState != null)
                        ExitState(message);
                }
                else if (MessageReceived != null)
                    MessageReceived(message);
            }
            catch(Exception excp)
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
                _SendNakMessage(message, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
            }
        }
    }
}
