/*
 * Defines the state sets that device components report, one serializable enum per component or
 * condition. Every set but CPUState starts with Unknown, so a field that was never assigned reads
 * as Unknown rather than as a real state. Members take their numbers from their position, so
 * adding one in the middle renumbers every member after it, and a state kept or sent as a number
 * would then read back as a different member.
 */
using System;

namespace Cytebex.POC.Framework
{
    [Serializable]
    public enum AcquisitionSimulatorStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum AirFilterStates
    {
        Unknown,
        Present,
        Removed
    }

    [Serializable]
    public enum AnalyzerModuleStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    /// <summary>
    /// Ready is 1 and the four error members follow as 2 to 5; this set has no general Faulted
    /// member.
    /// </summary>
    [Serializable]
    public enum ArchiveStates
    {
        Unknown,
        Ready,
        RemoteArchiveFileMissing,
        ImagePathInDBMissing,
        UnknownError,
        RemoteDiskSpaceError
    }

    [Serializable]
    public enum BDHelpStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum BDUIStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    /// <summary>
    /// Idle is 2 and Faulted is 15, with the twelve Busy members in between numbered 3 to 14.
    /// </summary>
    [Serializable]
    public enum BackendStates
    {
        Unknown,
        NotReady,
        Idle,
        BusyCBC,
        BusyRecovery,
        BusyInit,
        BusyTrayMove,
        BusyCalibration,
        BusyPerformanceTest,
        BusyDiagnostic,
        BusyCompactPool,
        BusySequenceExecution,
        BusyMoveToSafePosition,
        BusyMoveToShippingPosition,
        BusyPending,
        Faulted
    }

    [Serializable]
    public enum BackupManagerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    /// <summary>
    /// Idle (1) stands where the other sets have Ready, and each later member names one operation
    /// in progress.
    /// </summary>
    [Serializable]
    public enum BackupStates
    {
        Unknown,
        Idle,
        BackupInProgress,
        RestoreInProgress,
        ManualArchiveInProgress,
        AutoArchiveInProgress
    }

    [Serializable]
    public enum BarcodeScanningStates
    {
        Unknown,
        PresentationModeOn,
        PresentationModeOff
    }

    [Serializable]
    public enum BluetoothAdapterStates
    {
        Unknown,
        Present,
        Removed
    }

    /// <summary>
    /// This set has no Unknown member, so its default value 0 is Busy, and an unassigned field
    /// reads as Busy.
    /// </summary>
    [Serializable]
    public enum CPUState
    {
        Busy,
        Idle
    }

    /// <summary>
    /// Holds the same two conditions as CPUState but in another order after Unknown, so the numbers
    /// differ: 1 is Idle in both, but Busy is 0 there and 2 here. A numeric cast of CPUState.Busy
    /// (0) to this type gives Unknown.
    /// </summary>
    [Serializable]
    public enum CPUStates
    {
        Unknown,
        Idle,
        Busy
    }

    [Serializable]
    public enum CalibrationsAndPerformanceTestsStates
    {
        Unknown,
        Valid,
        Invalid
    }

    [Serializable]
    public enum CommunicatorStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum ConnectivityManagerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum DMConnectivityStates
    {
        Unknown,
        DMConnected,
        DMDisconnected
    }

    /// <summary>
    /// Unknown is 0 and the rest follow in order, so Ready is 3, Busy is 5, Faulted is 6 and
    /// Shutdown is 9.
    /// </summary>
    [Serializable]
    public enum DeviceStates
    {
        Unknown,
        NotReady,
        Startup,
        Ready,
        TestingLockout,
        Busy,
        Faulted,
        Reboot,
        Sleep,
        Shutdown
    }

    [Serializable]
    public enum ExternalScannerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum HISConnectivityStates
    {
        Unknown,
        HISConnected,
        HISDisconnected
    }

    /// <summary>
    /// This set has no Ready member, and Connected (4) and NotPaired (5) come after Faulted (3), so
    /// Faulted is not the last value.
    /// </summary>
    [Serializable]
    public enum HandheldAdapterSubstates
    {
        Unknown,
        NoAdapter,
        NotReady,
        Faulted,
        Connected,
        NotPaired
    }

    [Serializable]
    public enum HandheldManagerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum InstrumentManagerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum InternalScannerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum LISConnectivityStates
    {
        Unknown,
        LISConnected,
        LISDisconnected
    }

    /// <summary>
    /// NoLockout is 1. Four lockouts have a warning member just before them, such as
    /// LiquidQCLockoutWarning (2) before LiquidQCLockout (3) and DiskFullLockoutWarning (11) before
    /// DiskFullLockout (12). The rest, such as FatalHWErrorLockout (13), have no warning member.
    /// </summary>
    [Serializable]
    public enum LockoutStates
    {
        Unknown,
        NoLockout,
        LiquidQCLockoutWarning,
        LiquidQCLockout,
        LinVerLockoutWarning,
        LinVerLockout,
        CalVerLockoutWarning,
        CalVerLockout,
        ArchiveFailureLockout,
        ArchiveDiskFullLockout,
        DMLockout,
        DiskFullLockoutWarning,
        DiskFullLockout,
        FatalHWErrorLockout,
        FatalConfigurationErrorLockout,
        DeviceCalibrationLockout,
        UnclosedAirFilterLockout,
        TemperatureAbnormalLockout,
        InvalidCalibrationPerformanceTestLockout,
        VibrationLockout,
        BarcodeScannerLockout
    }

    /// <summary>
    /// OutofPaper (3) takes the place that Faulted has in the other component sets.
    /// </summary>
    [Serializable]
    public enum PrinterStates
    {
        Unknown,
        NotReady,
        Ready,
        OutofPaper
    }

    [Serializable]
    public enum RFIDScannerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted,
        NotPresent
    }

    [Serializable]
    public enum SPConnectivityStates
    {
        Unknown,
        SPConnected,
        SPDisconnected
    }

    [Serializable]
    public enum ScanManagerStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum ServiceAgentStates
    {
        Unknown,
        NotReady,
        Ready,
        Faulted
    }

    [Serializable]
    public enum ServiceInProgressStates
    {
        Unknown,
        Idle,
        SPPRemoteDesktopInProgress,
        DMRemoteDesktopInProgress,
        SoftwareUpgradeInProgress
    }

    [Serializable]
    public enum SystemManagerStates
    {
        Unknown,
        NotReady,
        Startup,
        Shutdown,
        Ready,
        Faulted
    }

    [Serializable]
    public enum TemperatureStates
    {
        Unknown,
        Normal,
        BelowNormal,
        AboveNormal
    }

    [Serializable]
    public enum TrayCloseStates
    {
        Unknown,
        CartridgeInside,
        NoCartridgeInside
    }

    /// <summary>
    /// UnKnownCartridgeLoaded (5) is its own member, separate from Unknown (0), and the two compare
    /// unequal.
    /// </summary>
    [Serializable]
    public enum TrayOpenStates
    {
        Unknown,
        PatientCartridgeLoaded,
        ODCartridgeLoaded,
        FLCartridgeLoaded,
        TiltCartridgeLoaded,
        UnKnownCartridgeLoaded,
        NoCartridgeLoaded
    }
}
