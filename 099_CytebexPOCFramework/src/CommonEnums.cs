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
        NONE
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
        Manual = 1,
        AutoEnabled = 2,

        // the methods stored by name (CertMethod) and handed out as reference ids
        Automatic,
        AutoCreate,
        Auto,
        ManualCertified,
        Initial
    }

    /// <summary>
    /// Starts at 1; 0 is not a member.
    /// </summary>
    public enum CertificationPhase
    {
        InitialCertification = 1,
        Recertification = 2,

        // the phases stored and compared by name (CertPhase)
        QualificationAssessment,
        APC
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
        HeaderAndDetail,
        DetailWithHistory,
        Delete,
        Update,

        // the requests the data layer and the reports name
        QueryTestRecord,
        Search,
        GetRecords,
        PATIENT_RECORD_DETAIL_WITH_HISTORY,
        TestRecordDetail,
        ModelFilter,
        ByRetrievedFunctions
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

        // the functions the reports and templates name
        TestAnnotation,
        TestRecordDetail,
        AuditEvent,
        RepetSet,
        READ
    }

    [Serializable]
    public enum DeviceCondition
    {
        Busy,
        Locked,
        PartialLock,
        Ready,
        Standby,

        // the conditions the POCT1 connectors report; keys of the condition code table
        LockLocal,
        Processing,
        Service,
        Sleeping,
        Waking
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
        USE,
        REJ,
        QCO,
        QCV,

        // the statuses other callers store, send and compare by name
        Undefined,
        Use,
        ACC,
        RCV,
        Reject,
        Untested,
        Due,
        InProgress,
        Active,
        Enabled,
        Failed,
        QCOnly,
        VerifyQC,
        Ready,
        Questionable,
        ActionRequired,
        OutOfControl,
        BEPOverdue,
        PENDINGQC,
        NOTSTARTED,
        PASSED,
        FAILED,
        EXEMPT,
        Exclude
    }

    public enum ReasonCode
    {
        NEW,
        RES,

        // the reasons the result persisters store by name
        Repeat,
        REPEAT,
        REP,
        R,
        RETEST,
        USERREPEAT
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
        Disable = Disabled, Off = Disabled, Normal = Disabled,

        // the connectivity configuration sets RECORD and the i-STAT DE connector records on Record
        RECORD = Record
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
