/*
 * Waits between exchanges on the device side of the link and keeps the link alive while it is
 * idle. Enter() starts the keep-alive timer and listens on the transport channel, and Exit() stops
 * both keep-alive timers and detaches the listener. Each parsed message is sorted by type.
 * Messages of the listed types stop the timers and are handed up through MessageReceived. A KPAR01
 * keep-alive is answered, and an ACKR01 is treated as the reply to this side's keep-alive.
 * Anything else stops the timers, detaches the listener and raises ExitState with that message.
 * The timers and the acknowledgement flag come from the base WaitingState.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.BDtoDM.Continuous.States
{
    /// <summary>
    /// BD-to-DM Waiting State when device/DM puts a request to DM/device (BD acts as device here)
    /// </summary>
    public class WaitingState : global::Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States.WaitingState
    {
        public override event Action<POCT1Message> ExitState;

        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter()
        {
            var result = false;

            // The timer starts only when a channel exists, so a false return leaves no timer
            // running.
            if (TransportChannel != null)
            {
                _StartKeepAliveTimer();
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                result = true;
            }
            return result;
        }

        public override bool Exit()
        {
            var result = false;
            // The timers are stopped even when there is no channel, although false is returned in
            // that case.
            _StopKeepAliveTimer();
            _StopKeepAliveResponseTimer();

            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Transport channel callback on message arrived, DM acknowledge keep alive message with ACK
        /// </summary>
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message messageEntity = null;

            try
            {
                messageEntity = MessageTranslator.ParseMessage(receivedMessage);

                if (messageEntity is OPLR01Message || messageEntity is OPLR02Message ||
                    messageEntity is PTLR01Message || messageEntity is PTLR02Message ||
                    messageEntity is DTVR01Message || messageEntity is DTVR02Message ||
                    messageEntity is REQR01Message || messageEntity is ENDR01Message ||
                    messageEntity is BDOrderInfoMessage || messageEntity is POCT1ExtMessage || messageEntity is RGLR01Message)
                {
                    _LogInfo("BDtoDM: Message arrived from DM.");
                    // Both timers stop before MessageReceived is raised, because an incoming
                    // message ends the idle period. They are not restarted here.
                    _StopKeepAliveTimer();
                    _StopKeepAliveResponseTimer();
                    if (MessageReceived != null)
                    {
                        MessageReceived(messageEntity);
                    }
                }
                else if (messageEntity is KPAR01Message)
                {
                    _LogInfo("BDtoDM: Keep alive message received from DM.");
                    // The reply reuses the control id from the keep-alive header, tying the
                    // acknowledgement to that message.
                    _SendKeepAliveAcknowledgementMessage(messageEntity.Header.ControlId.V);
                }
                else if (messageEntity is ACKR01Message)
                {
                    _LogInfo("<<<< BDtoDM: Keep alive Acknowledged from DM.");
                    if (!_keepAliveAcknowledged)
                    {
                        _KeepAliveMessageAcknowledged();
                    }
                }
                else
                {
                    _StopKeepAliveTimer();
                    _StopKeepAliveResponseTimer();
                    // ExitState receives the unrecognised message itself rather than null. With no
                    // subscriber, the listener stays attached but the timers remain stopped.
                    if (ExitState != null)
                    {
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(messageEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                // When parsing fails, messageEntity is still null here. When a subscriber throws,
                // the NAK carries the parsed message.
                _SendNakMessage(messageEntity, ErrorDetailCode.ILLEGALVALUE);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }
    }
}
