/*
 * Waits on an open transport channel, keeps a keep-alive exchange going with the DM, and passes
 * other traffic to the owner. Enter starts the keep-alive timer and subscribes the arrival
 * handler; Exit stops both keep-alive timers and unsubscribes. DM keep-alives and their
 * acknowledgements are handled here and never reach MessageReceived. Every other parsed message
 * stops both timers before it is forwarded.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    public class WaitingState : BaseState
    {
        #region Public members

        #region events

        public override event Action<Cytebex.POC.Common.POCT1Messages.POCT1Message> MessageReceived;

        #endregion events

        #endregion public members

        #region protected members

        /// <summary>
        /// Event handler for when the transport channel receives a message
        /// </summary>
        /// <param name="receivedMessage"></param>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                // These list, data, end and request messages stop the timers and are forwarded.
                // The fall-through below does the same for any other unlisted type, so this branch
                // only names these types.
                if (message is OPLR01Message ||
                    message is OPLR02Message ||
                    message is PTLR01Message ||
                    message is PTLR02Message ||
                    message is DTVR01Message ||
                    message is DTVR02Message ||
                    message is ENDR01Message ||
                    message is REQR01Message)
                {
                    _StopKeepAliveTimer();
                    _StopKeepAliveResponseTimer();

                    if (MessageReceived != null)
                    {
                        MessageReceived(message);
                    }
                    return;
                }

                // A DM keep-alive is answered with an acknowledgement that carries its control ID,
                // and the timers keep running.
                if (message is KPAR01Message)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Keep alive message received from DM.");

                    _SendKeepAliveAcknowledgementMessage(message.Header.ControlId.V);
                    return;
                }

                if (message is ACKR01Message)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, ">>>> Keep alive Acknowledged from DM.");
                    // The acknowledgement call is skipped while _keepAliveAcknowledged is already
                    // set, but the ACK is logged either way.
                    if (!_keepAliveAcknowledged)
                    {
                        _KeepAliveMessageAcknowledged();
                    }
                    return;
                }
                _StopKeepAliveTimer();
                _StopKeepAliveResponseTimer();

                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }                
            }
            catch (Exception exception)
            {
                // If parsing threw, message is still null here. An exception thrown by a
                // MessageReceived subscriber also lands here, with the parsed message.
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion Protected members

        #region Overrides

        /// <summary>
        /// Called when state is entered
        /// </summary>
        /// <returns></returns>
        public override bool Enter()
        {
            bool status = false;
            if (null != TransportChannel)
            {
                // The timer starts only when a channel exists, so a false return leaves no timer
                // running.
                _StartKeepAliveTimer();

                //set up an event handler to receive messages
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Cleanup any handlers that were added
        /// </summary>
        /// <returns></returns>
        public override bool Exit()
        {
            bool status = false;

            // Both timers stop even without a channel. The return value only reports whether the
            // handler was removed.
            _StopKeepAliveTimer();
            _StopKeepAliveResponseTimer();

            if (null != TransportChannel)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                status = true;
            }
            return status;
        }
        #endregion Overrides
    }
}
