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
        Operation, Debug, Disconnected, Connected, Inactive, Active,

        // the names the POCT1 device classes give their operation status messages
        OutboundData = Operation, Recoverable = Operation, Com = Operation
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
        // the names the test result persisters and QC managers compare and store (by name)
        ACCEPTED, ACC_OVERRIDE, Accepted, ERROR, EXCEPTION, F, FAILED, FAILEDCALIBRATION, FAILEDCONTROL, FAILED_OVERRIDE, Fail, Failed, HARDWAREERROR, NORESPONSE, NOTAPPLICABLE, NoResponse, NotApplicable, OPERATOR_REJECTED, OperatorRejected, PASSED, PASSED_OVERRIDE, PROCESSING, REJECTED, RESULT_INVALID, Rejected, UserRejectAfterScanningBegin, UserRejectBeforeScanningBegin, UserRejected
    }

    /// <summary>
    /// Single-letter decision codes matched by name.
    /// </summary>
    public enum ResultStatusDecision
    {
        M,
        A,
        X,
        // the names the test result persisters and QC managers compare and store (by name)
        Normal, Override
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
        // the names the test result persisters and QC managers compare and store (by name)
        AQC, CALVER, CAL_VERF, CQC, CheckBattery, Control, EXTERNAL_QC, External, ManualQC, P, PROF, Patient, Q, QC, QC_BUTTON, QC_EQ, QC_TEMPERATURE, QC_TOTAL_HGB, QUALITY_CONTROL, Simulation, TR, Unknown, Verify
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
