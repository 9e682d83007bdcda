using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    /// <summary>
    /// Handles list updates from the data manager. The state ends either when the data manager
    /// sends EOTR or when this side successfully sends ESCR.
    /// </summary>
    public class UpdateListState : BaseState
    {
        #region public members

        #region events
        public override event Action<Cytebex.POC.Common.POCT1Messages.POCT1Message> MessageReceived;
        public override event Action<Cytebex.POC.Common.POCT1Messages.POCT1Message> ExitState;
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

                // An incoming EOTR ends the state and is not forwarded to MessageReceived.
                if (message is EOTR01Message)
                {
                    // Unsubscribe before raising ExitState so that messages arriving during the
                    // transition are not handled by this state.
                    TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;

                    if (ExitState != null)
                    {
                        ExitState(null);
                    }
                    return;
                }

                if (MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch (Exception exception)
            {
                // message is still null when ParseMessage itself threw, so the NAK may be built
                // without a parsed message.
                _SendNakMessage(message, ErrorDetailCode.SchemaFailure);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }

        #endregion protected members

        #region Overrides

        /// <summary>
        /// Enter for the update list state
        /// </summary>
        /// <returns></returns>
        public override bool Enter()
        {
            bool status = false;

            //set up an event handler for when the transport channel receives a message
            if (null != TransportChannel)
            {
                // The EOTR and ESCR paths and Exit in this class remove this handler.
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Exit for the update list state
        /// </summary>
        /// <returns></returns>
        public override bool Exit()
        {
            if (null != TransportChannel)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
            }

            return base.Exit();
        }

        /// <summary>
        /// defines sending for this state
        /// </summary>
        /// <param name="message"></param>
        public override bool Send(POCT1Message message)
        {
            bool status = base.Send(message);

            //if we sent an ESCR message, it means we're out
            if (status && message is ESCR01Message && ExitState != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                ExitState(null);
            }

            return status;
        }
        #endregion Overrides
    }
}
