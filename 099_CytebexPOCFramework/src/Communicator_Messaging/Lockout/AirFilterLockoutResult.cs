namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Air filter is missing lockout result
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class AirFilterLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed AirFilterLockoutResult, so the detailed handler's overload for
            // that type is called.
            resultHandler.HandleResult(this);
        }
    }
}
