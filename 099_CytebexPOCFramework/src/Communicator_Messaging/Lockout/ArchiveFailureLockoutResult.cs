namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Archive Failure Lockout Result
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class ArchiveFailureLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed ArchiveFailureLockoutResult, so the detailed handler's overload
            // for that type is called.
            resultHandler.HandleResult(this);
        }
    }
}
