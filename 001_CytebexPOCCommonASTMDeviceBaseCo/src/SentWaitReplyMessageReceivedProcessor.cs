/*
 * Handles a reply that arrives while a sent frame awaits acknowledgement, reading it from the
 * shared StateContext and driving the next step through that context's state and events. An ACK
 * returns to Send and sets StartSend. An EOT is answered with EOT, then after a pause the context
 * goes Idle and reports EOTReceived. Any other reply resends PendingFrame up to six times, then
 * sends EOT, goes Idle and reports NAKReceived.
 */
using System;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Common.Diagnostics;
using System.Timers;
using System.Threading;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Sent wait reply recived processor
    /// </summary>
    internal class SentWaitReplyMessageReceivedProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            // Clears the MessageReceived trigger so it does not fire again for this same reply.
            this.StateContext.TriggeringEventDictionary[StateEvents.MessageReceived].Reset();

            // A null or empty reply falls through with no state change and no event.
            if (!string.IsNullOrEmpty(this.StateContext.ReceivedMessage))
            {
                char[] frame = this.StateContext.ReceivedMessage.ToCharArray();

                if (frame.Length == 1 && frame[0] == (char)ControlCharValue.ACK)
                {
                    this.StateContext.CurrentState = LowLevelStates.Send;
                    this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Set();
                    return;
                }
                else if (frame.Length == 1 && frame[0] == (char)ControlCharValue.EOT)
                {
                    // Reply EOT
                    this.StateContext.SendControlCharacter((char)ControlCharValue.EOT);
                    this.StateContext.Logger.LogContent("Server aborted the sending request.");
                    // Blocks this thread for 15000 ms before going Idle and reporting EOTReceived.
                    System.Threading.Thread.Sleep(15000);
                    
                    this.StateContext.CurrentState = LowLevelStates.Idle;
                    this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.EOTReceived);
                    return;
                }
                else 
                {
                    // Counts 0 to 5 allow a retry, so there are at most six resends; at count 5 it
                    // becomes 6 and resends, and the next non-ACK reply ends the exchange.
                    if (this.StateContext.ResendCount < 6)
                    {
                        this.StateContext.ResendCount++;

                        this.StateContext.Logger.LogContent(String.Format("ASTM channel re-send frame (retry:{0}): {1}", this.StateContext.ResendCount, this.StateContext.PendingFrame));

                        this.StateContext.SendChannelMessage(this.StateContext.PendingFrame);
                        // Rearms the reply timeout with 15000 for the resent frame.
                        this.StateContext.ResetTimeoutTimer(15000);
                    }
                    else
                    {
                        // Reply EOT
                        this.StateContext.SendControlCharacter((char)ControlCharValue.EOT);

                        // go to idle state
                        this.StateContext.CurrentState = LowLevelStates.Idle;
                        this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.NAKReceived);
                        this.StateContext.Logger.LogContent("Server rejected frame and retry exhausted.");
                    }
                }
            }            
        }
        #endregion
    }
}
