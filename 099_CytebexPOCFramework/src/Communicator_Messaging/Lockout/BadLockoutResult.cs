namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Bad lockout result
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BaseLockoutResult" />
    public class BadLockoutResult : BaseLockoutResult
    {
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(ILockoutResultHandler resultHandler)
        {
            // Passing this picks the handler overload for BadLockoutResult at compile time.
            // Subclasses inherit this method, so an ILockoutResultHandler sees every one of them
            // as a BadLockoutResult.
            resultHandler.HandleResult(this);
        }

        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {

        }
    }
}
