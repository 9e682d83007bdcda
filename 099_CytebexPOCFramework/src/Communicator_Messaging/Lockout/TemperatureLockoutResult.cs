namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Bad lockout result for temperature sensor
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class TemperatureLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed TemperatureLockoutResult, so the detailed handler's overload for
            // that type is called.
            resultHandler.HandleResult(this);
        }
    }
}
