/*
 * Sixteen profiles numbered implicitly from DataManager at 0; the second group continues the
 * count, ArchiveDiskFull at 8 through InvalidAdjustmentOrPerformanceTest at 15.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    public enum LockoutProfileType
    {
        DataManager = 0,
        Device,
        DiskFull,
        LiquidQC,
        LinVer,
        CalVer,
        IntSim,
        ExtSim,

        ArchiveDiskFull,
        ArchiveFailure,
        AirFilterRemoved,
        DeviceTemperatureOutOfRange,
        DeviceFatalErrorOccurred,
        Vibration,
        BarcodeInitialization,
        InvalidAdjustmentOrPerformanceTest
    }
}
