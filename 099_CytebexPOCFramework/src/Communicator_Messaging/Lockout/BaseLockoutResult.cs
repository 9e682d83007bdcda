using System.Xml.Serialization;
using System.Xml.Schema;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Base class lockout result
    /// </summary>
    [XmlInclude(typeof(BadLockoutResult))]
    [XmlInclude(typeof(LockoutUserResult))]
    [XmlInclude(typeof(InvalidAdjustmentOrPerformanceTestLockoutResult))]
    [XmlInclude(typeof(OverrideLockoutResult))]
    [XmlInclude(typeof(ReminderResult))]
    [XmlInclude(typeof(VibrationLockoutResult))]
    [XmlInclude(typeof(GoodLockoutResult))]
    [XmlInclude(typeof(ArchiveDiskFullLockoutResult))]
    [XmlInclude(typeof(ArchiveFailureLockoutResult))]
    [XmlInclude(typeof(BarcodeInitializationErrorLockoutResult))]
    [XmlInclude(typeof(DiskFullLockoutResult))]
    [XmlInclude(typeof(AirFilterLockoutResult))]
    [XmlInclude(typeof(UnrecoverableErrorLockoutResult))]
    [XmlInclude(typeof(ManualLockoutResult))]
    [XmlInclude(typeof(TemperatureLockoutResult))]
    public class BaseLockoutResult
    {
        /// <summary>
        /// Gets or sets the type of the lockout profile.
        /// </summary>
        /// <value>The type of the lockout profile.</value>
        public LockoutProfileType LockoutProfileType { get; set; }

        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public virtual void HandleResult(ILockoutResultHandler resultHandler)
        {

        }
        /// <summary>
        /// Handles the result.
        /// </summary>
        /// <param name="resultHandler">The result handler.</param>
        public virtual void HandleResult(IDetailedQCResultHandler resultHandler)
        {

        }
    }
}
