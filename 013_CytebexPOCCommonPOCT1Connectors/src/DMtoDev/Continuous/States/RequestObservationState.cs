/*
 * Sends a REQ.R01 request and then handles what arrives on the transport channel until an EOT.R01
 * ends the exchange. Enter subscribes the arrival handler and then sends the request. The handler
 * parses each incoming string: an EOT.R01 raises ExitState, and any other parsed message raises
 * MessageReceived. Exit removes the subscription before the base exit runs. Both events use
 * lock-free accessors, so handlers can be added or removed from several threads at once.
 */
using System;
using System.Threading;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// Represents class which RequestObservationState event handling.
    /// </summary>
    public class RequestObservationState : BaseState
    {
        //OnExitState and OnMessageReceived implemented using event should be thread safe , so declaring wrapper  event and the delegate should be thread safe
        //See Jon skeet article http://csharpindepth.com/articles/chapter2.aspx#fieldlikevents for detail.
        //And see this question - http://codereview.stackexchange.com/questions/37903/event-crafting-for-a-shared-event about thread safety call of event delegate from member function
        private Action<POCT1Message> onExitState;

        /// <summary>
        /// Occurs when [exit a state].
        /// </summary>
        public override event Action<POCT1Message> ExitState
        {
            add
            {
                // Reads the current delegate once; the loop below retries until no other thread
                // has changed the field between the read and the write.
                var temp = onExitState;
                Action<POCT1Message> assumed;

                do
                {
                    assumed = temp;
                    Action<POCT1Message> updatedInstance = (Action<POCT1Message>)Delegate.Combine(assumed, value);
                    // CompareExchange stores the combined delegate only if onExitState still
                    // equals assumed; otherwise it returns the newer value, which becomes the next
                    // assumed, and the combine is redone, so a concurrent add is never lost.
                    temp = Interlocked.CompareExchange(ref onExitState, updatedInstance, assumed);
                } while (temp != assumed);
            }
            remove
            {
                var temp = onExitState;
                Action<POCT1Message> assumed;

                do
                {
                    assumed = temp;
                    // Delegate.Remove yields null once the last handler is gone, and the handler's
                    // null checks then skip raising the event.
                    Action<POCT1Message> updatedInstance = (Action<POCT1Message>)Delegate.Remove(assumed, value);
                    temp = Interlocked.CompareExchange(ref onExitState, updatedInstance, assumed);
                } while (temp != assumed);
            }
        }

        private Action<POCT1Message> onMessageReceived;

        /// <summary>
        /// Occurs when [message received].
        /// </summary>
        public override event Action<POCT1Message> MessageReceived
        {
            add
            {
                var temp = onMessageReceived;
                Action<POCT1Message> assumed;

                do
                {
                    assumed = temp;
                    Action<POCT1Message> updatedInstance = (Action<POCT1Message>)Delegate.Combine(assumed, value);
                    // Same retry pattern as ExitState, applied to onMessageReceived.
                    temp = Interlocked.CompareExchange(ref onMessageReceived, updatedInstance, assumed);
                } while (temp != assumed);
            }
            remove
            {
                var temp = onMessageReceived;
                Action<POCT1Message> assumed;

                do
                {
                    assumed = temp;
                    Action<POCT1Message> updatedInstance = (Action<POCT1Message>)Delegate.Remove(assumed, value);
                    temp = Interlocked.CompareExchange(ref onMessageReceived, updatedInstance, assumed);
                } while (temp != assumed);
            }
        }

        /// <summary>
        /// Enters the state.
        /// </summary>
        /// <param name="message">In this case, it's the REQ message.</param>
        /// <returns>true if succeed, otherwise false</returns>
        public override bool Enter(POCT1Message message)
        {
            var canEnter = false;
            // Any other message type makes Enter return false without subscribing or sending.
            if (message is REQR01Message)
            {
                // Subscribing before the send means a reply that arrives right after Send is still
                // handled.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                // The result is whatever base.Send reports; the subscription stays even if the
                // send fails, until Exit removes it.
                canEnter = base.Send(message);
            }

            return canEnter;
        }

        /// <summary>
        /// Exits the state.
        /// </summary>
        /// <returns>true if succeed, otherwise false</returns>
        public override bool Exit()
        {
            // Guards the unsubscribe because Exit may run when no channel is set.
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }
            return base.Exit();
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message incomingMessage = null;
            try
            {
                incomingMessage = MessageTranslator.ParseMessage(receivedMessage);
                if (incomingMessage is EOTR01Message)
                {
                    if (onExitState != null)
                    {
                        // Unsubscribes before raising ExitState so no further messages reach this
                        // state once it hands control on. If no ExitState handler is attached, the
                        // EOT is ignored and the subscription remains.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        onExitState(incomingMessage);
                    }
                }
                else
                {
                    if (onMessageReceived != null)
                    {
                        onMessageReceived(incomingMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // If parsing throws, incomingMessage is still null and null is passed here; an
                // exception thrown by an event handler also lands here, with the parsed message.
                _SendNakMessage(incomingMessage, ErrorDetailCode.OtherErrorUnableToInteprettheMessage);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }
    }
}
