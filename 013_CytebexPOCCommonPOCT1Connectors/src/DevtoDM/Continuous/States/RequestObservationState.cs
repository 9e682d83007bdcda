/*
 * Listening state that forwards each parsed incoming message to MessageReceived. It ends itself
 * when an EOT or ESC message is sent successfully through its Send, by raising ExitState with
 * null. Entering only attaches the handler and sends nothing.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    using System;
    using Cytebex.POC.Common.Diagnostics;
    using Cytebex.POC.Common.POCT1Connectors.Common.States;
    using Cytebex.POC.Common.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    public class RequestObservationState : BaseState
    {
        #region Events
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false and attaches nothing when no channel is set.
        /// </summary>
        public override bool Enter()
        {
            bool isEntered = false;

            if (this.TransportChannel != null)
            {
                this.TransportChannel.OnMessageArrived += new Action<string>(this._TransportChannelOnMessageArrived);
                isEntered = true;
            }

            return isEntered;
        }

        /// <summary>
        /// Removes only this class's handler and does not call base.Exit.
        /// </summary>
        public override bool Exit()
        {
            bool isExited = false;

            if (this.TransportChannel != null)
            {
                this.TransportChannel.OnMessageArrived -= new Action<string>(this._TransportChannelOnMessageArrived);
                isExited = true;
            }

            return isExited;
        }

        /// <summary>
        /// ExitState fires only after base.Send succeeds for an EOTR01Message or ESCR01Message. A
        /// failed send or any other message type keeps the state, and null is passed because no
        /// reply message exists.
        /// </summary>
        public override bool Send(POCT1Message message)
        {
            bool isSent = base.Send(message);

            if (isSent)
            {
                if (message is EOTR01Message || message is ESCR01Message)
                {
                    if (ExitState != null) ExitState(null);
                }
            }

            return isSent;
        }

        #endregion

        #region Private Methods

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;

            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // A null parse result is dropped rather than forwarded.
                if (message != null && MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception ex)
            {
                // message is null when parsing failed, so that error ACK has no control id; if a
                // subscriber threw, it refers to the parsed message.
                _SendNakMessage(message, ErrorDetailCode.UserDefinedDeviceError);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }

        #endregion
    }
}
