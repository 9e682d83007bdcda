/*
 * Declares one HandleResult overload for each of fourteen result types, so an implementer must
 * handle every one of them. C# picks the overload at compile time from the argument's static type,
 * so a caller needs the concrete result type in hand to reach the matching handler.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    public interface IDetailedQCResultHandler
    {
        void HandleResult(GoodLockoutResult result);

        void HandleResult(LockoutUserResult result);

        void HandleResult(OverrideLockoutResult result);

        void HandleResult(ReminderResult result);

        void HandleResult(ManualLockoutResult result);

        void HandleResult(DiskFullLockoutResult result);

        void HandleResult(ArchiveDiskFullLockoutResult result);

        void HandleResult(ArchiveFailureLockoutResult result);

        void HandleResult(AirFilterLockoutResult result);

        void HandleResult(TemperatureLockoutResult result);

        void HandleResult(UnrecoverableErrorLockoutResult result);

        void HandleResult(BarcodeInitializationErrorLockoutResult result);

        void HandleResult(VibrationLockoutResult result);

        void HandleResult(InvalidAdjustmentOrPerformanceTestLockoutResult result);
    }
}
