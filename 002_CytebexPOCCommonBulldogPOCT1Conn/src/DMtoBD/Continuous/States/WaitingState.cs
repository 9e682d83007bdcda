/*
 * Waits between keep-alive exchanges with Bulldog and sorts each incoming message from the
 * transport channel. Enter subscribes to the channel and starts the keep-alive timer, and Exit
 * stops both timers and unsubscribes. A listed set of message types ends the state through
 * ExitState. Keep-alive requests are answered with an acknowledgement, keep-alive acknowledgements
 * are recorded, and any other message goes to MessageReceived. A parse failure sends a NAK with a
 * schema-validation code.
 */
using System;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.DMtoBD.Continuous.States
{
    /// <summary>
    ///     Handles the waiting state before sending a KA request to Bulldog.
    /// </summary>
    public class WaitingState : POCT1Connectors.DMtoDev.Continuous.States.WaitingState
    {
        public override event Action<POCT1Message> ExitState;

        public override event Action<POCT1Message> MessageReceived;

        /// <summary>
        /// Returns false and does nothing when no transport channel is set, so no timer runs
        /// without a subscription.
        /// </summary>
        public override bool Enter()
        {
            var returnValue = false;

            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;

                _LogInfo("Entering DMtoBD Waiting state");

                _StartKeepAliveTimer();

                returnValue = true;
            }

            return returnValue;
        }

        public override bool Exit()
        {
            var returnValue = false;

            // Both timers are stopped even when the channel is null, but true is returned only
            // when the handler could be removed.
            _StopKeepAliveTimer();

            _StopKeepAliveResponseTimer();

            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                returnValue = true;
            }

            return returnValue;
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;

            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // These types end the waiting state; if no ExitState handler is attached they are
                // only logged and the state stays active.
                if (message is OBSR01Message ||
                    message is OBSR02Message ||
                    message is EVSR01Message ||
                    message is ENDR01Message ||
                    message is BDDeviceStatusChangeMessage ||
                    message is BDQueryInfoMessage ||
                    message is POCT1ExtMessage ||
                    message is DFER01Message ||
                    message is RGLR01Message)
                {
                    _LogInfo(string.Format("DMtoBD Waiting State: MessageArrived {0}", message.GetType()));

                    if (ExitState != null)
                    {
                        // Timers stop and the handler is removed before ExitState is raised, so
                        // this state takes no further messages after it hands one on.
                        _StopKeepAliveTimer();
                        _StopKeepAliveResponseTimer();
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;

                        ExitState(message);
                    }
                }
                else if (message is KPAR01Message)
                {
                    _LogInfo("DMtoBD: Keep alive message received from Bulldog.");

                    _SendKeepAliveAcknowledgementMessage(message.Header.ControlId.V);
                }
                else if (message is ACKR01Message)
                {
                    _LogInfo("<<<< DMtoBD: Keep alive acknowledged from Bulldog.");

                    // A repeated acknowledgement is ignored while the flag is already set.
                    if(_keepAliveAcknowledged == false)
                    {
                        _KeepAliveMessageAcknowledged();
                    }
                }
                else if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception ex)
            {
                // When ParseMessage itself threw, message is still null here.
                _SendNakMessage(message, Framework.DMLMessage.ErrorDetailCode.SchemaValidation);
                Framework.TraceLog.LogError(Diagnostics.ObjectName.POCT1_TRACE, ex.Message);
            }
        }

        private void _LogInfo(string message)
        {
            Framework.TraceLog.LogInfo(Diagnostics.ObjectName.POCT1_TRACE, message);
        }
    }
}
