namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Idle, message received: an ENQ from the instrument is answered with ACK and starts a
    /// receive; anything else is ignored.
    /// </summary>
    internal class IdleMessageReceivedProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.MessageReceived].Reset();

            string message = this.StateContext.ReceivedMessage ?? string.Empty;

            if (message.Length == 1 && message[0] == (char)ControlCharValue.ENQ)
            {
                // A new transfer: its first frame is numbered 1.
                this.StateContext.ReceivedMessages.Clear();
                this.StateContext.ReceivedFrames = string.Empty;
                this.StateContext.ExpectedFrameNumber = ASTMConstants.NewFrameNumber;

                this.StateContext.SendControlCharacter((char)ControlCharValue.ACK);
                this.StateContext.CurrentState = LowLevelStates.Receive;
                // Restarted after every frame, so it limits the gap between frames.
                this.StateContext.ResetTimeoutTimer(ASTMConstants.ReceiveTimeout);
            }
            else
            {
                this.StateContext.Logger.LogContent("Unexpected message received in Idle state ignored.");
            }
        }
        #endregion
    }
}
