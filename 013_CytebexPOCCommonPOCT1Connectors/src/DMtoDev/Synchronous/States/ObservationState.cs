namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Synchronous.States
{
    using System;
    using POCT1Messages;
    using Cytebex.POC.Common.Diagnostics;
    using Framework;
    using Common.States;

    public class ObservationState : BaseState
    {
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;

        /// <summary>
        /// The REQR01Message request is sent first, and listening starts only once it went out; any
        /// other message fails entry unsent.
        /// </summary>
        public override bool Enter(POCT1Message message)
        {
            var isSucceeded = false;
            if (message is REQR01Message)
            {
                isSucceeded = base.Send(message);
                if (isSucceeded)
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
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
            POCT1Message pMessage = null;
            try
            {
                pMessage = MessageTranslator.ParseMessage(receivedMessage);
                // EOTR01Message ends the upload. The handler detaches before ExitState, so it does
                // not keep receiving alongside the next state.
                if (pMessage is EOTR01Message)
                {
                    if (ExitState != null)
                    {
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(pMessage);
                    }
                }
                else if (MessageReceived != null)
                    MessageReceived(pMessage);
            }
            catch (Exception excp)
            {
                // If parsing throws, pMessage is still null when the NAK is sent.
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
                _SendNakMessage(pMessage, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
            }
        }
    }
}
