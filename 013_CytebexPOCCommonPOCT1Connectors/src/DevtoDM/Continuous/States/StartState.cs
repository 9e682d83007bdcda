/*
 * An idle starting state that sends nothing on entry. It listens on the transport channel and
 * reports each message it can parse through MessageReceived. Text that fails to parse is answered
 * with a NAK and logged. Exit removes the listener again.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    /// <summary>
    /// Implementation of Start State
    /// </summary>
    public class StartState : BaseState
    {
        public override event Action<POCT1Message> MessageReceived;
       
        public override bool Enter()
        {
            bool ret = false;

            // Without a transport channel the state cannot listen, so Enter reports failure with
            // false.
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                ret = true;
            }

            return ret;
        }

        public override bool Exit()
        {
            bool ret = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                ret = true;
            }
            return ret;
        }
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                
                // Null results, from empty text or an unrecognised root element, are dropped here
                // instead of being raised.
                if(message != null && MessageReceived != null)
                {
                    MessageReceived(message);
                }
            }
            catch(Exception e)
            {
                // When ParseMessage throws, message has not been assigned, so the NAK is built
                // from null.
                _SendNakMessage(message, ErrorDetailCode.GENERIC_TRANSLATION_PROBLEM);
                TraceLog.LogError(ObjectName.POCT1_TRACE, e.Message);
            }
        }
    }
}
