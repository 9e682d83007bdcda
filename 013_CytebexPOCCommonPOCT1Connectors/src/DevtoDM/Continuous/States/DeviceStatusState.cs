/*
 * Sends one device status (DST) message and waits for a single reply. Entering attaches this
 * class's own handler and sends the message. The first message that parses detaches that handler;
 * an ACK then raises ExitState and anything else raises MessageReceived. Parse failures are
 * answered with an error ACK.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    using System;
    using Cytebex.POC.Common.Diagnostics;
    using Cytebex.POC.Common.POCT1Connectors.Common.States;
    using Cytebex.POC.Common.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    public class DeviceStatusState : BaseState
    {
        #region Events
        public override event Action<POCT1Message> ExitState;
        public override event Action<POCT1Message> MessageReceived;
        #endregion

        #region Public Methods

        /// <summary>
        /// Accepts only a DSTR01Message; anything else returns false without attaching. The handler
        /// stays attached even if the send fails.
        /// </summary>
        public override bool Enter(POCT1Message message)
        {
            bool isEntered = false;

            if (this.TransportChannel != null && message is DSTR01Message)
            {
                this.TransportChannel.OnMessageArrived += new Action<string>(this._TransportChannelOnMessageArrived);
                isEntered = base.Send(message);
            }

            return isEntered;
        }

        /// <summary>
        /// base.Exit also removes the base handler, which this class never attached; removing an
        /// absent delegate does nothing, and base.Exit returns true when a channel exists.
        /// </summary>
        public override bool Exit()
        {
            if (this.TransportChannel != null)
            {
                this.TransportChannel.OnMessageArrived -= new Action<string>(this._TransportChannelOnMessageArrived);
            }

            return base.Exit();
        }

        #endregion


        #region Private Methods

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;

            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // Detaching after a successful parse limits this state to one reply; when parsing
                // throws, the handler stays attached and the next message is tried.
                this.TransportChannel.OnMessageArrived -= new Action<string>(this._TransportChannelOnMessageArrived);

                if (message is ACKR01Message)
                {
                    if (ExitState != null) ExitState(message);
                }
                else
                {
                    if (MessageReceived != null) MessageReceived(message);
                }
            }
            catch (Exception ex)
            {
                // message is still null when parsing failed, so that error ACK carries no control
                // id; if a subscriber threw, it refers to the parsed message.
                _SendNakMessage(message, ErrorDetailCode.UserDefinedDeviceError);
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
            }
        }

        #endregion
    }
}
