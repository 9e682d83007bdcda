namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Common.States;
    using Framework;
    using Diagnostics;

    public class UpdateListState : BaseState
    {
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        public override bool Send(POCT1Message message)
        {
            // Before a list message (OPLR01Message, OPLR02Message, PTLR01Message, PTLR02Message)
            // goes out, the device's replies are listened for, so an ACK that comes at once is not
            // lost.
            if (message is OPLR01Message || message is OPLR02Message || message is PTLR01Message || message is PTLR02Message)
            {
                // once, for the patient list and the operator list that follows it
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
            }
            // Any type goes out; the type only decides subscription and exit.
            var isSucceeded = base.Send(message);
            if(message is EOTR01Message)
            {
                // A sent EOTR01Message closes the update; the handler detaches before ExitState
                // with no message.
                if (isSucceeded)
                {
                    if (ExitState != null)
                    {
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(null);
                    }
                }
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
                if (MessageReceived != null)
                    MessageReceived(message);
            }
            catch (Exception excp)
            {
                // If parsing throws, message is still null when the NAK is sent.
                _SendNakMessage(message, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
            }
        }
    }
}
