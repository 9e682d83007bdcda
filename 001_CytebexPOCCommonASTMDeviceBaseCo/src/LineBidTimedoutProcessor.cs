/*
 * Handles the timeout of a line bid (ENQ) that got no answer. Enter always sends EOT and returns
 * the line to Idle. It then either raises StartSend again or gives up. It shares LineBidRetryCount
 * with the rest of the StateContext, and that count is reset to 0 only when the bid gives up.
 */
using System.Threading;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Line bid, no reply in time: ends the bid with EOT and bids again after a second, until the
    /// retries run out.
    /// </summary>
    internal class LineBidTimedoutProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            // Reset first, so the timeout that brought the machine here cannot fire a second time
            // while this state runs.
            this.StateContext.TriggeringEventDictionary[StateEvents.Timedout].Reset();

            this.StateContext.SendControlCharacter((char)ControlCharValue.EOT);
            this.StateContext.CurrentState = LowLevelStates.Idle;

            // The count starts at 0, so MaxSendRetryCount rebids happen before the give-up branch
            // is taken.
            if (this.StateContext.LineBidRetryCount < ASTMConstants.MaxSendRetryCount)
            {
                this.StateContext.LineBidRetryCount++;
                this.StateContext.Logger.LogContent("Host did not answer ENQ, bid for the line again.");
                // Blocks the calling thread for the whole wait before the next bid is signalled.
                Thread.Sleep(ASTMConstants.LindBidTimeoutRelinkWaitTime);
                this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Set();
            }
            else
            {
                // Reset so the next message starts with a fresh set of retries.
                this.StateContext.LineBidRetryCount = 0;
                this.StateContext.Logger.LogContent("Host did not answer ENQ after retries.");
                this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.TimedOut);
            }
        }
        #endregion
    }
}
