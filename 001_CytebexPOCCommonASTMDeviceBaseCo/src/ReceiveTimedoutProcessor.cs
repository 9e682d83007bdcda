namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Receive, timed out: the instrument stopped sending; what arrived is handed on as
    /// incomplete and the link goes back to Idle.
    /// </summary>
    internal class ReceiveTimedoutProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        public void Enter()
        {
            this.StateContext.TriggeringEventDictionary[StateEvents.Timedout].Reset();

            if (this.StateContext.ReceivedFrames.Length > 0)
            {
                this.StateContext.ReceivedMessages.Add(this.StateContext.ReceivedFrames);
                this.StateContext.ReceivedFrames = string.Empty;
            }

            this.StateContext.CurrentState = LowLevelStates.Idle;
            this.StateContext.Logger.LogContent("Instrument failed to send a frame within the receive timeout.");
            this.StateContext.RaiseMessageReceivedEvent(false);
        }
        #endregion
    }
}
