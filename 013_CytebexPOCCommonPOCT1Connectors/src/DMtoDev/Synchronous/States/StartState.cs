/*
 * Waits for the device to open a session: after Enter subscribes to TransportChannel, a parsed
 * HELR01Message raises ExitState and any other message goes to MessageReceived. The handler never
 * detaches itself, so the owner must call Exit to stop listening; both Enter and Exit return false
 * when no channel is set.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Common.States;
    using Framework;
    using Diagnostics;

    public class StartState : BaseState
    {
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter()
        {
            var isSucceeded = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceeded = true;
            }
            return isSucceeded;
        }

        public override bool Exit()
        {
            var isSucceeded = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isSucceeded = true;
            }
            return isSucceeded;
        }

        void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                if (message is HELR01Message)
                {
                    // With no ExitState listener, a HELR01Message is dropped rather than passed to
                    // MessageReceived.
                    if (ExitState != null)
                        ExitState(message);
                }
                else if (MessageReceived != null)
                    MessageReceived(message);
            }
            catch (Exception excp)
            {
                // message is null if parsing threw; the error is logged, then a NAK with
                // APPLICATION_INTERNAL_ERROR is sent.
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
                _SendNakMessage(message, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
            }
        }
    }
}
