namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Archive Disk Full Lockout Result
    /// </summary>
    /// <seealso cref="Cytebex.POC.Framework.Communicator_Messaging.Lockout.BadLockoutResult" />
    public class ArchiveDiskFullLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is hard lock.
        /// </summary>
        /// <value><c>true</c> if this instance is hard lock; otherwise, <c>false</c>.</value>
        public bool IsHardLock { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [drive not found].
        /// </summary>
        /// <value><c>true</c> if [drive not found]; otherwise, <c>false</c>.</value>
        public bool DriveNotFound { get; set; }

        /// <summary>
        /// Amount of disk space remaining in GB
        /// </summary>
        /// <value>The disk space remaining.</value>
        public double DiskSpaceRemaining { get; set; }

        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // Here this is typed ArchiveDiskFullLockoutResult, so the detailed handler gets
            // IsHardLock, DriveNotFound and DiskSpaceRemaining with it. Its summary gives
            // DiskSpaceRemaining in GB.
            resultHandler.HandleResult(this);
        }
    }
}
