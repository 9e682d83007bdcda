/*
 * Handles session end in two modes chosen by the Enter overload. Enter() sets TerminateByUser,
 * then listens, forwarding every incoming message to MessageReceived and letting only
 * ACKR01Message out through Send. Enter(ENDR01Message) clears the flag and sends that message, and
 * the first parsed reply detaches the handler and raises ExitState.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Framework;
    using Common.States;
    using Diagnostics;

    public class TerminateState : BaseState
    {
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        public bool TerminateByUser { get; set; }

        public override bool Enter()
        {
            // Set before the channel check, so the flag is true even when Enter returns false.
            TerminateByUser = true;
            var isSucceeded = false;
            if(TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceeded = true;
            }
            return isSucceeded;
        }

        public override bool Enter(POCT1Message message)
        {
            var isSucceeded = false;
            // Any other message type returns false and leaves TerminateByUser as it was.
            if(message is ENDR01Message)
            {
                TerminateByUser = false;
                // Listening starts before the ENDR01Message goes out, so a reply that comes at once
                // is not lost.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceeded = base.Send(message);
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

        public override bool Send(POCT1Message message)
        {
            var isSucceeded = false;
            // After Enter(ENDR01Message) the flag is false, so Send refuses every message; in user
            // mode, only ACKR01Message is passed on.
            if(TerminateByUser)
            {
                if(message is ACKR01Message)
                {
                    isSucceeded = base.Send(message);
                }
            }

            return isSucceeded;
        }

        void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                if (TerminateByUser)
                {
                    if (MessageReceived != null)
                        MessageReceived(message);
                }
                else
                {
                    // Whatever the reply's type, it ends the state; without an ExitState listener,
                    // the reply is dropped and the handler stays attached.
                    if (ExitState != null)
                    {
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(message);
                    }
                }
            }
            catch (Exception excp)
            {
                // Both modes share this NAK path; message is null when ParseMessage threw.
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
                _SendNakMessage(message, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
            }
        }
    }
}
