using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Acknowledgement codes compared by name, so renaming a member changes the code sent.
    /// </summary>
    public enum ORIAckTypeCode
    {
        AA, AR, AE, CA, CR, CE
    }

    /// <summary>
    /// Marked as a data contract so it can cross service boundaries.
    /// </summary>
    [DataContract]
    public enum StatusTypeCode
    {
        [EnumMember] Operation, [EnumMember] Debug, [EnumMember] Disconnected, [EnumMember] Connected, [EnumMember] Inactive, [EnumMember] Active,

        // the status kinds the connectors and information-system links report
        [EnumMember] MessageStatus, [EnumMember] Com, [EnumMember] Recoverable, [EnumMember] Received, [EnumMember] OutboundData, [EnumMember] Ok, [EnumMember] Diagnostics, [EnumMember] Connecting, [EnumMember] Disconnect, [EnumMember] Connect_Error
    }

    public enum OBSRoleCode
    {
        OBS, TRN
    }

    /// <summary>
    /// The numbers are part of the message format: 1xx are content errors and 2xx are processing
    /// errors.
    /// </summary>
    public enum ORIErrorDetailCode
    {
        MessageAccepted = 0,
        SegmentSequenceError = 100,
        RequiredFieldMissing = 101,
        DataTypeError = 102,
        TableValueNotFound = 103,
        UnsupportedMessageType = 200,
        UnsupportedEventCode = 201,
        UnsupportedProcessingId = 202,
        UnsupportedVersionId = 203,
        UnknownKeyIdentifier = 204,
        DuplicateKeyIdentifier = 205,
        ApplicationRecordLocked = 206,
        ApplicationInternalError = 207
    }

    /// <summary>
    /// Ordered from least to most severe, except that Warning comes before Information.
    /// </summary>
    public enum ORISeverityCode
    {
        Warning,
        Information,
        Error,
        FatalError
    }

    /// <summary>
    /// Result status codes used by name; renaming a member changes the code sent.
    /// </summary>
    public enum ResultStatus
    {
        QCC,
        URS,
        DRS,
        PRM,
        PRA,
        FRM,
        FRA,
        ARS,
        RRS,

        // the statuses the drivers and persisters set, compare and store by name: each its own
        // member, so that ToString gives the name written
        ACCEPTED, Accepted, ACC_OVERRIDE, ERROR, Error, EXCEPTION, F, FAILED, Failed, Fail, FAILED_OVERRIDE,
        FAILEDCALIBRATION, FAILEDCONTROL, HARDWAREERROR, Incomplete, NORESPONSE, NoResponse, NOTAPPLICABLE,
        NotApplicable, Normal, OPERATOR_REJECTED, OperatorRejected, PASSED, PASSED_OVERRIDE, PROCESSING,
        REJECTED, Rejected, RESULT_INVALID, UserRejected, UserRejectAfterScanningBegin, UserRejectBeforeScanningBegin
    }

    /// <summary>
    /// Single-letter decision codes matched by name.
    /// </summary>
    public enum ResultStatusDecision
    {
        M,
        A,
        X,

        // the decisions the reports and persisters name
        Auto, Automatic, Manual, Normal, Override
    }

    public enum TestResultType
    {
        PATIENT,
        CONTROL,
        PROFICIENCY,
        CALVER_CONTROL,
        EQC,
        TRAINING,
        UNKNOWN,

        // the result types the drivers, translators and persisters use, switched on and keyed
        // by: each its own value
        P, TR, QC, Q, IQC,
        AQC, CQC, ManualQC, CALVER, CalVer, PROF, ProficiencyTest,
        LiquidQC, ElectronicQC, External,
        TTResult, NormalTest, OverRangeTest, Unknown, UnknownResult,

        // read back for any role code other than the known ones
        MaxValue,

        // a patient test as the Dragonfly translator (PTResult) and PersistMgr (Patient) name it:
        // the value DFTestRecordPersister stores as PATIENT
        Patient = PATIENT, PTResult = PATIENT,

        // a QC test as the Dragonfly translator (LQCResult, CVResult, PFResult, EQCResult),
        // PersistMgr (Control and CheckBattery, which get a QC definition, Verify, Simulation),
        // DFTestRecordPersister (QC_*) and DFFailedQCTestPersister name it: the value
        // DFQCTestPersister stores under the test type of that name
        Control = CONTROL, LQCResult = CONTROL, QUALITY_CONTROL = CONTROL, QC_BUTTON = CONTROL,
        CheckBattery = CALVER_CONTROL, CVResult = CALVER_CONTROL, CAL_VERF = CALVER_CONTROL, QC_TEMPERATURE = CALVER_CONTROL,
        Verify = PROFICIENCY, PFResult = PROFICIENCY, QC_TOTAL_HGB = PROFICIENCY,
        Simulation = EQC, EQCResult = EQC, EXTERNAL_QC = EQC, QC_EQ = EQC
    }

    /// <summary>
    /// Values match calendar month numbers, so a member casts directly to a DateTime month.
    /// </summary>
    public enum Month
    {
        Jan = 1,
        Feb = 2,
        Mar = 3,
        Apr = 4,
        May = 5,
        Jun = 6,
        Jul = 7,
        Aug = 8,
        Sep = 9,
        Oct = 10,
        Nov = 11,
        Dec = 12
    }

    /// <summary>
    /// Event names matched as strings; receivers must use the same text.
    /// </summary>
    public static class SystemEventName
    {
        public const string OnServiceCommError = "OnServiceCommError";
        public const string OnServiceClientCommError = "OnServiceClientCommError";
        public const string OnRegisterRequest = "OnRegisterRequest";
    }
}
