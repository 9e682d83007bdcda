namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Idle, start send: bids for the line with ENQ and waits for the reply.
    /// </summary>
    internal class IdleStartSendProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Reset();

            // Each send begins with the first record, and its first frame is numbered 1.
            this.StateContext.PendingMessageIndex = -1;
            this.StateContext.PendingSubFrames.Clear();
            this.StateContext.PendingFrame = string.Empty;
            this.StateContext.FrameNumber = ASTMConstants.InitialFrameNumber;
            this.StateContext.ResendCount = 0;

            this.StateContext.SendControlCharacter((char)ControlCharValue.ENQ);
            this.StateContext.CurrentState = LowLevelStates.LineBid;
            this.StateContext.ResetTimeoutTimer(ASTMConstants.SentReplyTimeout);
        }
        #endregion
    }
}
