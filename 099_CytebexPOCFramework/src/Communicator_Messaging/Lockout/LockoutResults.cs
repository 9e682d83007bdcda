namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Result of a manual lockout
    /// </summary>
    public class ManualLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // The handler overload is picked by the static type of this, so the handler receives
            // this concrete subtype rather than the base result.
            resultHandler.HandleResult(this);
        }
    }

    /// <summary>
    /// Result indicating the instrument is not locked out
    /// </summary>
    public class GoodLockoutResult : BaseLockoutResult
    {
        /// <summary>
        /// Create a good lockout result
        /// </summary>
        public GoodLockoutResult()
        {
            // int.MaxValue is stored in a long property to stand for no scheduled change; the
            // value 2147483647 is far below what the property can hold.
            IntervalUntillNextQCStatusChange = int.MaxValue;
        }

        /// <summary>
        /// The interval until the next QC status change
        /// </summary>
        public long IntervalUntillNextQCStatusChange { get; set; }

        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(ILockoutResultHandler resultHandler)
        {
            // This type also forwards itself to the plain lockout handler, which the other result
            // types do not override here.
            resultHandler.HandleResult(this);
        }

        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            resultHandler.HandleResult(this);
        }
    }

    /// <summary>
    /// Result indicating the user is locked out
    /// </summary>
    public class LockoutUserResult : BadLockoutResult
    {
        /// <summary>
        /// Indicates a hard lock
        /// </summary>
        public bool IsHardLock { get; set; }

        /// <summary>
        /// Indicates a QC failure
        /// </summary>
        public bool IsQCFailure { get; set; }

        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // The same forwarding pattern lets the handler tell a hard lock or QC failure apart by
            // type, without casting.
            resultHandler.HandleResult(this);
        }
    }

    /// <summary>
    /// Result indicating the lockout is overridden
    /// </summary>
    public class OverrideLockoutResult : BadLockoutResult
    {
        /// <summary>
        /// The tests remaining
        /// </summary>
        public int TestsRemaining { get; set; }

        /// <summary>
        /// The time remaining
        /// </summary>
        public long TimeRemaining { get; set; }

        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // TestsRemaining and TimeRemaining are only carried along with the result and are
            // never checked here.
            resultHandler.HandleResult(this);
        }
    }

    /// <summary>
    /// Result carrying a lockout reminder
    /// </summary>
    public class ReminderResult : BadLockoutResult
    {
        /// <summary>
        /// The time left
        /// </summary>
        public long TimeLeft { get; set; }

        /// <summary>
        /// The tests left
        /// </summary>
        public long TestsLeft { get; set; }

        /// <summary>
        /// The disk space left
        /// </summary>
        public double DiskSpaceLeft { get; set; }

        /// <summary>
        /// Passes this result to the handler
        /// </summary>
        public override void HandleResult(IDetailedQCResultHandler resultHandler)
        {
            // DiskSpaceLeft is a double while the time and test counts are longs, so they cannot
            // be compared without converting.
            resultHandler.HandleResult(this);
        }
    }
}
