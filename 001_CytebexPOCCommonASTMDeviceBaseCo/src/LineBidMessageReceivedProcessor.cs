using System.Threading;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Line bid, reply received: ACK starts the frames, NAK bids again after a wait, and an ENQ
    /// from the other side wins the line, so this side gives up its send to receive.
    /// </summary>
    internal class LineBidMessageReceivedProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.MessageReceived].Reset();

            string reply = this.StateContext.ReceivedMessage ?? string.Empty;

            if (reply.Length == 1 && reply[0] == (char)ControlCharValue.ACK)
            {
                this.StateContext.LineBidRetryCount = 0;
                this.StateContext.CurrentState = LowLevelStates.Send;
                this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Set();
            }
            else if (reply.Length == 1 && reply[0] == (char)ControlCharValue.NAK)
            {
                this.StateContext.CurrentState = LowLevelStates.Idle;

                if (this.StateContext.LineBidRetryCount < ASTMConstants.MaxSendRetryCount)
                {
                    this.StateContext.LineBidRetryCount++;
                    this.StateContext.Logger.LogContent("Host is busy, bid for the line again.");
                    Thread.Sleep(ASTMConstants.LineBidNakRelinkWaitTime);
                    this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Set();
                }
                else
                {
                    this.StateContext.LineBidRetryCount = 0;
                    this.StateContext.Logger.LogContent("Host refused the line and retry exhausted.");
                    this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.NAKReceived);
                }
            }
            else if (reply.Length == 1 && reply[0] == (char)ControlCharValue.ENQ)
            {
                // Contention: the instrument side has priority, and bids again after a second,
                // which Idle then answers with ACK.
                this.StateContext.LineBidRetryCount = 0;
                this.StateContext.CurrentState = LowLevelStates.Idle;
                this.StateContext.Logger.LogContent("Host bids for the line at the same time; sending given up.");
                this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.SendFailed);
            }
            else
            {
                // Anything else is ignored; the wait for the reply goes on.
                this.StateContext.Logger.LogContent("Unexpected reply to ENQ ignored.");
                this.StateContext.ResetTimeoutTimer(ASTMConstants.SentReplyTimeout);
            }
        }
        #endregion
    }
}
