namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Receive, message received: a good frame in sequence is kept and acknowledged, a bad one
    /// gets NAK so the instrument sends it again, and EOT ends the transfer and hands the records
    /// on.
    /// </summary>
    internal class ReceiveMessageReceivedProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.MessageReceived].Reset();

            string message = this.StateContext.ReceivedMessage ?? string.Empty;

            if (message.Length == 1 && message[0] == (char)ControlCharValue.EOT)
            {
                this.StateContext.StopTimeoutTimer();
                this.StateContext.CurrentState = LowLevelStates.Idle;
                this.StateContext.Logger.LogContent(string.Format("ASTM channel received {0} records.", this.StateContext.ReceivedMessages.Count));
                this.StateContext.RaiseMessageReceivedEvent(true);
                return;
            }

            byte frameNumber;
            string text;
            bool lastFrame;

            if (StateContext.VerifyFrame(message, out frameNumber, out text, out lastFrame)
                && frameNumber == this.StateContext.ExpectedFrameNumber)
            {
                this.StateContext.AddReceivedText(text);
                this.StateContext.ExpectedFrameNumber = (byte)((frameNumber + 1) % (ASTMConstants.LastFrameNumber + 1));
                this.StateContext.SendControlCharacter((char)ControlCharValue.ACK);
            }
            else if (frameNumber == (this.StateContext.ExpectedFrameNumber + ASTMConstants.LastFrameNumber) % (ASTMConstants.LastFrameNumber + 1))
            {
                // The frame before again (its ACK was lost): acknowledged, and not kept twice.
                this.StateContext.SendControlCharacter((char)ControlCharValue.ACK);
            }
            else
            {
                this.StateContext.Logger.LogContent("ASTM channel rejected a frame (checksum, format or sequence).");
                this.StateContext.SendControlCharacter((char)ControlCharValue.NAK);
            }

            this.StateContext.ResetTimeoutTimer(ASTMConstants.ReceiveTimeout);
        }
        #endregion
    }
}
