using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Command to manually lock or unlock the instrument
    /// </summary>
    [DataContract()]
    public class ManualLockoutCommand
    {
        /// <summary>
        /// The originator of the lockout
        /// </summary>
        [DataMember()]
        public LockoutProfileType LockoutOriginator { get; set; }

        /// <summary>
        /// Indicates whether to lock
        /// </summary>
        [DataMember()]
        public bool ShouldLock { get; set; }
    }

    /// <summary>
    /// Response to a manual lockout command
    /// </summary>
    [DataContract()]
    public class ManualLockoutCommandResponse
    {
    }

    /// <summary>
    /// Command to get the current lockout status
    /// </summary>
    [DataContract()]
    public class GetCurrentLockoutStatusCommand
    {
        /// <summary>
        /// The lockout profile type
        /// </summary>
        [DataMember()]
        public LockoutProfileType ProfileType { get; set; }
    }

    /// <summary>
    /// Response to a get current lockout status command
    /// </summary>
    [DataContract()]
    public class GetCurrentLockoutStatusCommandResponse
    {
        /// <summary>
        /// The lockout profile type
        /// </summary>
        [DataMember()]
        public LockoutProfileType ProfileType { get; set; }

        /// <summary>
        /// The current lockout result
        /// </summary>
        [DataMember()]
        public BaseLockoutResult CurrentLockoutResult { get; set; }
    }

    /// <summary>
    /// Command to set the lockout time
    /// </summary>
    public class SetLockoutTimeCommand
    {
        /// <summary>
        /// The QC time
        /// </summary>
        public DateTime QCTime { get; set; }

        /// <summary>
        /// Indicates whether to reset to the system time
        /// </summary>
        public bool ResetToSystemTime { get; set; }
    }

    /// <summary>
    /// Event raised when the lockout status has changed
    /// </summary>
    [DataContract()]
    public class LockoutStatusChangedEvent
    {
        /// <summary>
        /// The lockout profile type
        /// </summary>
        [DataMember()]
        public LockoutProfileType ProfileType { get; set; }

        /// <summary>
        /// The current lockout result
        /// </summary>
        [DataMember()]
        public BaseLockoutResult CurrentLockoutResult { get; set; }
    }
}
