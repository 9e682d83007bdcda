namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Send, start send: sends the next frame and waits for its reply, or ends the transfer with
    /// EOT once every record has gone.
    /// </summary>
    internal class SendStartSendProcessor : IStateProcessor
    {
        /// <summary>
        /// Most text one frame carries, the frame overhead left out.
        /// </summary>
        private const int _MaxFrameText = ASTMConstants.MaxFrameSize - ASTMConstants.FrameOverhead;

        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.StartSend].Reset();

            string text;
            if (this.StateContext.PendingSubFrames.Count > 0)
            {
                // The rest of a record that was too long for one frame.
                text = this.StateContext.PendingSubFrames[0];
                this.StateContext.PendingSubFrames.RemoveAt(0);
            }
            else if (this.StateContext.PendingMessageIndex < this.StateContext.PendingMessages.Count - 1)
            {
                this.StateContext.PendingMessageIndex++;
                text = this.StateContext.PendingMessages[this.StateContext.PendingMessageIndex];

                // A record longer than a frame goes in several frames: ETB ends all but the last.
                if (text.Length > _MaxFrameText)
                {
                    for (int start = _MaxFrameText; start < text.Length; start += _MaxFrameText)
                    {
                        this.StateContext.PendingSubFrames.Add(text.Substring(start, System.Math.Min(_MaxFrameText, text.Length - start)));
                    }

                    text = text.Substring(0, _MaxFrameText);
                }
            }
            else
            {
                // Every record was acknowledged.
                this.StateContext.SendControlCharacter((char)ControlCharValue.EOT);
                this.StateContext.CurrentState = LowLevelStates.Idle;
                this.StateContext.Logger.LogContent("ASTM channel sent all frames.");
                this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.Success);
                return;
            }

            this.StateContext.ResendCount = 0;
            this.StateContext.PendingFrame = this.StateContext.BuildFrame(text, this.StateContext.PendingSubFrames.Count == 0);
            this.StateContext.SendChannelMessage(this.StateContext.PendingFrame);
            this.StateContext.CurrentState = LowLevelStates.SentWaitReply;
            this.StateContext.ResetTimeoutTimer(ASTMConstants.SentReplyTimeout);
        }
        #endregion
    }
}
