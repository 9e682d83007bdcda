using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors.DMtoDev.Continuous.States
{
    /// <summary>
    /// This class has implementation related to start state of continuous protocol.
    /// </summary>
    public class StartState : BaseState
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// Backing delegate for MessageReceived. When nothing is attached, incoming messages are
        /// still parsed but go nowhere.
        /// </summary>
        private Action<POCT1Message> messageReceived;
        #endregion

        #region PUBLIC_EVENTS
        /// <summary>
        /// Exit Start State and send the user response to NextState
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Event declared based on Common events in the project")]
        public override event Action<POCT1Message> MessageReceived
        {
            add { messageReceived += value; }
            remove { messageReceived -= value; }
        }
        #endregion

        #region PUBLIC_METHODS
        /// <summary>
        /// This method Puts the POCT1 Continuous Channel to Start State
        /// </summary>
        /// <returns>
        /// true : If Entry state is success
        /// false :  If Entry state is failed
        /// </returns>
        public override bool Enter()
        {
            bool isStateEnter = false;

            // Enter only subscribes to the channel. Without a channel it returns false, so the
            // caller knows nothing will be received.
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                isStateEnter = true;
            }

            return isStateEnter;
        }

        /// <summary>
        /// This method Puts the POCT1 Continuous Channel to Exit Start State
        /// </summary>
        /// <returns>
        /// true : If Exit state is success
        /// false :  If Exit state is failed
        /// </returns>
        public override bool Exit()
        {
            bool isStateExit = false;
            if (TransportChannel != null)
            {
                // Each Enter must be paired with one Exit. Subscribing twice would deliver every
                // message to this state twice.
                TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                isStateExit = true;
            }
            return isStateExit;
        }
        #endregion

        #region PRIVATE_EVENTS
        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message pocT1Message = null;
            try
            {
                pocT1Message = MessageTranslator.ParseMessage(receivedMessage);
                // A null parse result is dropped without a NAK.
                if (pocT1Message != null)
                {
                    if (messageReceived != null)
                    {
                        messageReceived.Invoke(pocT1Message);
                    }
                }
            }
            catch (Exception exception)
            {
                // The NAK is sent even when parsing threw, so pocT1Message may still be null here.
                // An exception thrown by a listener also lands here and is answered with a
                // schema-error NAK.
                _SendNakMessage(pocT1Message, ErrorDetailCode.ErrorMessageSchema);
                TraceLog.LogError(ObjectName.POCT1_TRACE, exception.Message);
            }
        }
        #endregion
    }
}
