/*
 * Sends a HEL message on entry and then forwards every incoming message, once parsed, to
 * MessageReceived until Exit is called. It never leaves the state itself, and a message that fails
 * to parse is answered with an error ACK.
 */
namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    using System;
    using Cytebex.POC.Common.Diagnostics;
    using Cytebex.POC.Common.POCT1Connectors.Common.States;
    using Cytebex.POC.Common.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    public class HelloState : BaseState
    {
        #region Events
        public override event Action<POCT1Message> MessageReceived;
        #endregion

        #region Public Methods

        /// <summary>
        /// Accepts only a HELR01Message; anything else returns false without attaching, and a
        /// failed send still leaves the handler attached.
        /// </summary>
        public override bool Enter(POCT1Message message)
        {
            bool isEntered = false;

            if (this.TransportChannel != null && message is HELR01Message)
            {
                this.TransportChannel.OnMessageArrived += new Action<string>(this._TransportChannelOnMessageArrived);
                isEntered = base.Send(message);
            }

            return isEntered;
        }

        /// <summary>
        /// Removes only this class's handler and does not call base.Exit; returns true when a
        /// channel is set.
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

        #endregion

        #region Private Methods

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;

            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);

                // A null parse result is still passed to subscribers.
                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, ex.Message);
                // message is null when parsing failed, so that error ACK carries no control id.
                _SendNakMessage(message, ErrorDetailCode.UserDefinedDeviceError);
            }
        }

        #endregion
    }
}
