namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Unrecoverable Error Lockout Result
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class UnrecoverableErrorLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed UnrecoverableErrorLockoutResult, so the detailed handler's
            // overload for that type is called.
            resultHandler.HandleResult(this);
        }
    }
}
