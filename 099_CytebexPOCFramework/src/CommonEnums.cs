using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// NONE means the analyte carries no standard code.
    /// </summary>
    public enum AnalyteEncodingType
    {
        LOINC,
        SNOMED,
        NONE,

        // the names the callers use for the same encodings
        EnabledWithLoinc = LOINC, EnabledWithSnomed = SNOMED, NotEnabled = NONE
    }

    /// <summary>
    /// The values are explicit and part of stored or transmitted data; UNKNOWN is 15, not the next
    /// value after 5.
    /// </summary>
    [Serializable]
    public enum BDTestType
    {
        CONTROL = 0,
        LINEARITY_CONTROL = 1,
        WHOLE_BLOOD_CONTROL = 2,
        PROFICIENCY = 3,
        PATIENT = 4,
        CALVER_CONTROL = 5,
        UNKNOWN = 15
    }

    /// <summary>
    /// Explicit values start at 1, so a default of 0 is not a valid member.
    /// </summary>
    public enum CertificationMethod
    {
        // the method the operator manager hands the competency tracker for a first certification
        Initial = 4,
        Manual = 1,
        AutoEnabled = 2,
        // the name the filters and the competency tracker use; stored by name
        Automatic = 3
    }

    /// <summary>
    /// Starts at 1; 0 is not a member.
    /// </summary>
    public enum CertificationPhase
    {
        InitialCertification = 1,
        Recertification = 2,
        // the names the filters and the competency tracker store (by name)
        Initial = 3,
        ReCertification = 4
    }

    /// <summary>
    /// Starts at 1; 0 is not a member.
    /// </summary>
    public enum CriteriaSubCatGroup
    {
        NameVersion = 1,
        QCTest = 2,
        TrainingMode = 3
    }

    /// <summary>
    /// Chooses which component a log file belongs to.
    /// </summary>
    public enum DMLoggerType
    {
        ConnectorSession,
        ConnectivityApp,
        ConnectivityWS,

        // the names the loggers and their callers use for the same kinds
        Log = ConnectorSession, Device = ConnectorSession, DMConsole = ConnectorSession, DF_CONNECTIVITY_LOGGER = ConnectorSession,
        AppLog = ConnectivityApp, SrvcApplication = ConnectivityApp, FileLogger = ConnectivityApp, SingleContentFromBeginning = ConnectivityApp,
        WSLog = ConnectivityWS, CSVFile = ConnectivityWS
    }

    /// <summary>
    /// Tells the data layer what a request loads or changes.
    /// </summary>
    public enum DataRequestType
    {
        Header,
        Detail,
        // the detail loads of the test record managers (081's detail search reads them)
        QueryTestRecord,
        PATIENT_RECORD_DETAIL_WITH_HISTORY,
        HeaderAndDetail,
        DetailWithHistory,
        Delete,
        Update,
        ModelFilter
    }

    public enum DetailFunctionType
    {
        TestItem,
        Annotation,
        CriticalNote,
        InternalSIM,
        ExtraItem,
        RecordFlag,
        RecordTransfer,
        RepeatSet,
        AudiTrail,
        History,
        // the detail kinds the function type definitions name
        AuditEvent,
        RepetSet
    }

    [Serializable]
    public enum DeviceCondition
    {
        Busy,
        Locked,
        PartialLock,
        Ready,
        Standby,
        Processing,
        Service,

        // the names the POCT1 translators use for a locked (L) and a ready (R) device
        LockLocal = Locked, Sleeping = Locked, Waking = Ready
    }

    /// <summary>
    /// 1 means a full download and 2 an incremental one; 0 is not valid.
    /// </summary>
    public enum DownloadMode
    {
        Full = 1,
        Incr = 2,

        // the names the callers use for the same modes
        FULL = Full, FullDownload = Full, FullList = Full, FullMode = Full,
        INCREMENTAL = Incr, Incremental = Incr, IncrDownload = Incr, IncrementalDownload = Incr, IncrementalList = Incr, IncrementalMode = Incr
    }

    public enum FunctionType
    {
        Data,
        Header
    }

    [Serializable]
    public enum NotificationType
    {
        Event,
        Error,
        Warning,
        Information
    }

    /// <summary>
    /// Where an item is kept: in the database or only in memory.
    /// </summary>
    [Serializable]
    public enum PersistenceLevel
    {
        Database,
        Memory
    }

    /// <summary>
    /// Status codes matched by name when sent.
    /// </summary>
    public enum RCMStatus
    {
        // the cartridge lot QC states the RCM manager and the QC persister use (by name)
        Undefined, InProgress, Active, BEPOverdue, Enabled, Exclude, PENDINGQC,
        USE,
        REJ,
        QCO,
        QCV,
        // the cartridge lot status options of the filters, whose IDs are these names
        Use,
        VerifyQC,
        QCOnly,
        Reject,
        // the lot codes and tracking states the inventory manager stores by name
        ACC,
        RCV,
        Untested,
        Due,
        Failed
    }

    public enum ReasonCode
    {
        NEW,
        RES,
        // the names the test result persisters and QC managers compare and store (by name)
        R, REP, REPEAT, RETEST, Repeat, USERREPEAT
    }

    /// <summary>
    /// Disabled is last, so it is not the default value 0; a zero-initialized field means Record.
    /// </summary>
    public enum RecordPlaybackMode
    {
        Record,
        Playback,
        Disabled,

        // the names the callers use for the same mode
        Disable = Disabled, Off = Disabled, Normal = Disabled
    }

    /// <summary>
    /// Separates an unknown command from one that ran and failed.
    /// </summary>
    public enum SpBkEndCommandExecutionStatus
    {
        UnRecognizedCommand,
        ExecutionSucceeded,
        ExecutionFailed
    }

    public enum TestType
    {
        HGB,
        WCB,
        PLT,
        MOH,
        Lymphocyte
    }
}
