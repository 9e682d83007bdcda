namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Sent wait reply Timed out processor
    /// </summary>
    internal class SentWaitReplyTimedoutProcessor : IStateProcessor
    {
        #region IStateProcessor Members

        public StateContext StateContext { get; set; }

        /// <summary>
        /// Runs when no reply came within the wait time; it ends the exchange with EOT and reports
        /// TimedOut.
        /// </summary>
        public void Enter()
        {
            // Reset first so the same timeout does not run this processor a second time.
            this.StateContext.TriggeringEventDictionary[StateEvents.Timedout].Reset();

            // EOT - the host timed out
            this.StateContext.SendControlCharacter((char)ControlCharValue.EOT);                

            // go to idle state
            this.StateContext.CurrentState = LowLevelStates.Idle;
            this.StateContext.Logger.LogContent("Wait for host reply timed out.");
            this.StateContext.RaiseMessageSentEvent(ASTMSendStatus.TimedOut);
        }
        #endregion
    }
}
