namespace Cytebex.POC.Framework.CommunicatorMessaging.DeviceFaultedState
{
    /// <summary>
    /// Command to put the device in faulted state
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.CommunicatorMessaging.DeviceFaultedState.PutDeviceInFaultedStateCommand"/>
    public class PutDeviceInFaultedStateCommand
    {
        #region Public Properties

        /// <summary>
        /// Error code
        /// </summary>
        /// <value>The error code.</value>
        public string ErrorCode { get; set; }
        /// <summary>
        /// Message resource ID
        /// </summary>
        /// <value>The msg resource ID.</value>
        public string MsgResourceID { get; set; }
        /// <summary>
        /// Detailed message
        /// </summary>
        /// <value>The detailed MSG.</value>
        public string DetailedMsg { get; set; }

        #endregion Public Properties
    }
}
