/*
 * Full-disk lockout result holding hard-lock, missing-drive and remaining-space values.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    public class DiskFullLockoutResult : BadLockoutResult
    {
        public bool IsHardLock { get; set; }
        public bool DriveNotFound { get; set; }
        public double DiskSpaceRemaining { get; set; }

        /// <summary>
        /// Passes itself typed as DiskFullLockoutResult, so the handler's matching overload is
        /// chosen.
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            resultHandler.HandleResult(this);
        }
    }
}
