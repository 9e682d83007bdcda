/*
 * Forwards the device's messages after a REQR01Message request to MessageReceived until an
 * EOTR01Message arrives, which ends the state through ExitState. Enter subscribes to
 * TransportChannel, and the handler or Exit removes that subscription.
 */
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
        /// Listening starts before the REQR01Message request goes out, so an answer that comes at
        /// once is not lost; any other message fails entry unsent.
        /// </summary>
        public override bool Enter(POCT1Message message)
        {
            var isSucceeded = false;
            if (message is REQR01Message)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isSucceeded = base.Send(message);
            }

            return isSucceeded;
        }

        public override bool Exit()
        {
            // Removing a handler that is no longer attached does nothing, so calling Exit after
            // the EOTR01Message detach is fine.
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
                if (pMessage is EOTR01Message)
                {
                    if (ExitState != null)
                    {
                        // Detaches before raising ExitState so no later message reaches this
                        // state; with no ExitState listener, the EOTR01Message is ignored and
                        // listening continues.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(pMessage);
                    }
                }
                else if (MessageReceived != null)
                    MessageReceived(pMessage);
            }
            catch (Exception excp)
            {
                // pMessage is still null if ParseMessage itself threw; an exception from a
                // MessageReceived handler also ends up here.
                TraceLog.LogError(ObjectName.POCT1_TRACE, excp.Message);
                _SendNakMessage(pMessage, Framework.DMLMessage.ErrorDetailCode.APPLICATION_INTERNAL_ERROR);
            }
        }
    }
}
