/*
 * Ends a conversation in one of two modes. Enter() waits for the other side to end it: in this
 * mode Send accepts only an acknowledgement and raises ExitState with null once it has gone out.
 * The first parsed non-acknowledgement message detaches the listener and raises ExitState with
 * that message. Enter(ENDR01Message) starts a user termination by sending END.R01. From then on
 * Send refuses everything, and only an incoming acknowledgement is passed on through
 * MessageReceived.
 */
using System;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors.Common.States;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Connectors.DevtoDM.Continuous.States
{
    public class TerminateState : BaseState
    {
        /// <summary>
        /// Selects between the two termination modes; both Enter overloads set it before anything
        /// else happens.
        /// </summary>
        public bool TerminateByUser
        {
            get;
            set;
        }
        
        public override event Action<POCT1Message> ExitState;

        public override event Action<POCT1Message> MessageReceived;

        public override bool Enter()
        {
            // Reset here so that a user termination from an earlier entry does not carry over into
            // a passive wait.
            TerminateByUser = false;
            bool ret = false;
            if (TransportChannel != null)
            {
                TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Terminate context should only called by user.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override bool Enter(POCT1Message message)
        {
            bool ret = false;
            
            if (message is ENDR01Message)
            {
                // Set before sending, so it stays true even when the send fails and ret is false.
                TerminateByUser = true;
                ret = base.Send(message);

                if (ret)
                {
                    TransportChannel.OnMessageArrived += _TransportChannelOnMessageArrived;
                }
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

        public override bool Send(POCT1Message message)
        {
            bool ret = false;
            // Once it's been terminate by user, don't respond to device or service side
            if (!TerminateByUser)
            {
                // Messages other than ACK.R01 are not sent and return false.
                if (message is ACKR01Message)
                {
                    ret = base.Send(message);
                    if (ret && ExitState != null)
                    {
                        // The listener is detached before ExitState is raised, so no later
                        // incoming text reaches this state after it has ended.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        ExitState(null);
                    }
                }
            }
            return ret;
        }

        private void _TransportChannelOnMessageArrived(string receivedMessage)
        {
            POCT1Message message = null;
            try
            {
                message = MessageTranslator.ParseMessage(receivedMessage);
                
                if(message != null)
                {
                    // An acknowledgement that arrives outside a user termination is ignored.
                    if (message is ACKR01Message)
                    {
                        if (TerminateByUser)
                        {
                            //We should we ACK to main state machine only after get the ACK instead of send.
                            // So a MessageReceived event is raised
                            if (MessageReceived != null)
                            {
                                MessageReceived(message);
                            }
                        }
                    }
                    else
                    {
                        // Any other message type ends the state. The parsed message is handed to
                        // ExitState handlers instead of null.
                        TransportChannel.OnMessageArrived -= _TransportChannelOnMessageArrived;
                        if(ExitState != null)
                        {
                            ExitState(message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _SendNakMessage(message, ErrorDetailCode.GENERIC_TRANSLATION_PROBLEM);
                TraceLog.LogError(ObjectName.POCT1_TRACE, e.Message);
            }
        }
    }
}
