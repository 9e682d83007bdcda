namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Lockout result for invalid adjustment or performance test
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class InvalidAdjustmentOrPerformanceTestLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed InvalidAdjustmentOrPerformanceTestLockoutResult, so the detailed
            // handler's overload for that exact type is called.
            resultHandler.HandleResult(this);
        }
    }
}
