using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// The numbers are implicit, but the EnumMember values spell the same sequence, so insert no
    /// member in the middle.
    /// </summary>
    public enum ServiceRoleCodeValue { [EnumMember(Value = "0")] Unknown, [EnumMember(Value = "1")] Observation, [EnumMember(Value = "2")] LiquidQC, [EnumMember(Value = "3")] ElectronicQC,
        [EnumMember(Value = "4")] CalibrationVerification, [EnumMember(Value = "5")] Calibration, [EnumMember(Value = "6")] Proficiency }

    public enum ServiceReasonCodeValue     { [EnumMember(Value = "0")] New, [EnumMember(Value = "1")] Resend, [EnumMember(Value = "2")] Edit }

    public enum ServiceStatusCodeValue     { [EnumMember(Value = "0")] Normal, [EnumMember(Value = "1")] Override, [EnumMember(Value = "2")] Unknown }

    public enum TerminateReason            { [EnumMember(Value = "0")] Normal, [EnumMember(Value = "1")] Abnormal, [EnumMember(Value = "2")] User, [EnumMember(Value = "3")] Unknown,
        // the names the POCT1 connectors use; the two host reasons have no POCT1 code of their own
        NormalShutdown = Normal, UserAbort = User, BadTiming = Abnormal, host_is_shutting_down = 4, host_is_turning_off = 5 }

    public enum RequestCode                { [EnumMember(Value = "0")] Observations, [EnumMember(Value = "1")] Events,
        // the names the POCT1 connectors use: a request for observations (ROBS) or for device events (RDEV)
        Observation = Observations, OBSERVATION = Observations, OBS = Observations, RequestObservation = Observations, SendObservation = Observations, TestRecord = Observations,
        Event = Events, EVENT = Events, EVS = Events, RequestDeviceStatus = Events, SendError = Events }

    /// <summary>
    /// The spelling of Operartors is part of the member name as it stands, so correcting it changes
    /// the name seen by any code that relies on it.
    /// </summary>
    public enum Topic                      { [EnumMember(Value = "0")] None, [EnumMember(Value = "1")] Events, [EnumMember(Value = "2")] Directives, [EnumMember(Value = "3")] Operartors, [EnumMember(Value = "4")] OperatorUpdates,
        [EnumMember(Value = "5")] Patients, [EnumMember(Value = "6")] PatientUpdates, [EnumMember(Value = "7")] TorrelixReagentLotList, [EnumMember(Value = "8")] TorrelixDataFormEntry, [EnumMember(Value = "9")] Observations,
        Operators = Operartors,
        // the names the POCT1 connectors use for the same topics
        DeviceEvents = Events, DeviceCommands = Directives, Results = Observations, OperatorsImmutable = OperatorUpdates, CertificationUpdate = OperatorUpdates,
        PatientsImmutable = PatientUpdates, PatientUpdate = PatientUpdates, TORRELIXLot = TorrelixReagentLotList, VendorSpecificOSM2RCM = TorrelixReagentLotList,
        TORRELIXDeployment = TorrelixDataFormEntry, Unknown = None }

    public enum AckTypeCode                { [EnumMember(Value = "0")] Accepted, [EnumMember(Value = "1")] Error,
        // the names the POCT1 connectors use for the same two answers (AA and AE)
        ACK = Accepted, Ack = Accepted, Accept = Accepted, Positive = Accepted, SUCCESS = Accepted, Commit = Accepted,
        ERR = Error, ERROR_CODE = Error, NAK = Error, Nak = Error, Negative = Error, Reject = Error }

    /// <summary>
    /// Codes are grouped by hundreds: 0 is accepted, the 100s are message and field errors, the
    /// 200s are support and internal errors; implicit values continue within each group, for
    /// example 101 to 103.
    /// </summary>
    public enum ErrorDetailCode            { [EnumMember(Value = "0")] MessageAccepted, [EnumMember(Value = "100")] ObjectSequenceError = 100, [EnumMember(Value = "101")] RequiredFieldMissing, [EnumMember(Value = "102")] DataTypeError, [EnumMember(Value = "103")] CodeValueNotFound,
        /// <summary>
        /// The 200 resets the numbering so that UnsupportedVersionId is 201 and
        /// ApplicationInternalError is 202.
        /// </summary>
        [EnumMember(Value = "200")] UnsupportedFieldValue = 200, [EnumMember(Value = "201")] UnsupportedVersionId, [EnumMember(Value = "202")] ApplicationInternalError,
        // the names the POCT1 connectors use, each with the code it goes out as
        RejectNone = MessageAccepted, NoError = MessageAccepted, Success = MessageAccepted,
        RejectRetryMessageSyntaxError = ObjectSequenceError, SchemaFailure = ObjectSequenceError, ErrorMessageSchema = ObjectSequenceError, SchemaValidation = ObjectSequenceError,
        ErrorMessageParseErrors = ObjectSequenceError, GENERIC_TRANSLATION_PROBLEM = ObjectSequenceError, OtherErrorUnableToInteprettheMessage = ObjectSequenceError,
        RejectRetryUnrecognizedMessageType = RequiredFieldMissing, UnrecognizedProtocol = RequiredFieldMissing, InvalidDataMissed = RequiredFieldMissing,
        RejectRetrySegmentSequenceError = DataTypeError, InvalidDataFormat = DataTypeError, DataCorrupted_Minor = DataTypeError,
        RejectRetrySegmentOutOfPrologEpilog = CodeValueNotFound, ValueOutOfRange = CodeValueNotFound, ILLEGALVALUE = CodeValueNotFound, InvalidEntryInUploadData_Major = CodeValueNotFound,
        RejectTerminationTopicError = UnsupportedFieldValue, RejectTerminationSourceOutOfTopic = UnsupportedVersionId,
        RejectTerminationNotAuthenticated = ApplicationInternalError, DigitalSignatureValidationFailure = ApplicationInternalError, APPLICATION_INTERNAL_ERROR = ApplicationInternalError,
        APP_ERROR = ApplicationInternalError, ServerInternalError = ApplicationInternalError, DEVICE_INTERNAL_ERROR = ApplicationInternalError, UserDefinedDeviceError = ApplicationInternalError,
        SendFailure = ApplicationInternalError, TIMEOUT = ApplicationInternalError, PersistenceFailure = ApplicationInternalError, DBOperationFailed = ApplicationInternalError,
        DatabaseLayerError = ApplicationInternalError, DMLInternalError = ApplicationInternalError, InternalError = ApplicationInternalError,
        InvalidInternalProcedureError = ApplicationInternalError, ISUnadvertisedError = ApplicationInternalError, Unknown = ApplicationInternalError, Undefined = ApplicationInternalError }

    public enum TopicEscapeDetailCode      { [EnumMember(Value = "0")] OtherReason, [EnumMember(Value = "1")] UnsupportedTopic, [EnumMember(Value = "2")] CannotCompleteTopicatThisTime,
        // the names the POCT1 connectors use (OTH, TOP, CNC); content and format faults go out as other reasons
        Other = OtherReason, SourceNotTopicController = UnsupportedTopic, SourceNotInControl = CannotCompleteTopicatThisTime,
        CNF = OtherReason, InvalidMessageFormat = OtherReason, ContentError = OtherReason, InvalidRequestType = OtherReason, InvalidResponseMessage = OtherReason }

    /// <summary>
    /// The implicit values run 0 to 13 in order and must match the EnumMember strings; insert
    /// nothing in the middle.
    /// </summary>
    public enum InterpretationCode         { [EnumMember(Value = "0")] BelowLowNormal, [EnumMember(Value = "1")] AboveHighNormal, [EnumMember(Value = "2")] BelowLowerPanicLimits, [EnumMember(Value = "3")] AboveUpperPanicLimits,
        [EnumMember(Value = "4")] BelowAbsoluteLowOffInstrumentScale, [EnumMember(Value = "5")] AboveAbsoluteHighOffInstrumentScale, [EnumMember(Value = "6")] Normal, [EnumMember(Value = "7")] Abnormal, [EnumMember(Value = "8")] VeryAbnormal,
        [EnumMember(Value = "9")] NoRange, [EnumMember(Value = "10")] SignificantChangeUp, [EnumMember(Value = "11")] SignificantChangeDown, [EnumMember(Value = "12")] Better, [EnumMember(Value = "13")] Worse }

    public enum ObservationStatusCode      { [EnumMember(Value = "0")] Accepted, [EnumMember(Value = "1")] Discarded, [EnumMember(Value = "2")] Unknown, [EnumMember(Value = "3")] Rejected,
        // the statuses the POCT1 translator names; it compares their names with a test item's status
        [EnumMember(Value = "4")] Discard, [EnumMember(Value = "5")] Uninterpretable, [EnumMember(Value = "6")] DefinitiveCodeNotAvailable, [EnumMember(Value = "7")] CouldNotPerform,
        [EnumMember(Value = "8")] InRange, [EnumMember(Value = "9")] OutOfRange }

    public enum ListUpdateAction           { [EnumMember(Value = "0")] UpdateAll, [EnumMember(Value = "1")] Insert, [EnumMember(Value = "2")] Delete,
        // the names the POCT1 connectors and devices use: a whole list, an incremental insert, a delete
        UpdateList = UpdateAll, ReplaceAll = UpdateAll, Replace = UpdateAll, Delta = Insert, Incremental = Insert, Initial = Insert, clear = Delete }

    /// <summary>
    /// The order differs from InterpretationCode, so the two enums cannot be converted by casting
    /// their numbers.
    /// </summary>
    public enum ObservationQualitativeValue  { [EnumMember(Value = "0")] Low, [EnumMember(Value = "1")] High, [EnumMember(Value = "2")] VeryLow, [EnumMember(Value = "3")] VeryHigh, [EnumMember(Value = "4")] Normal,
        [EnumMember(Value = "5")] Abnormal, [EnumMember(Value = "6")] VeryAbnormal, [EnumMember(Value = "7")] SignificantChangeUp, [EnumMember(Value = "8")] SignificantChangeDown, [EnumMember(Value = "9")] Better, [EnumMember(Value = "10")] Worse,
        // the names the POCT1 translator maps to L, H, LL, HH and N, and the flags it maps to U, D, B and W
        OutOfRangeLowLimits = Low, OutOfRangeHighLimits = High, OutOfRangeCriticalLowLimits = VeryLow, OutOfRangeCriticalHighLimits = VeryHigh, NormalServiceMode = Normal,
        [EnumMember(Value = "11")] SystemError = 11, [EnumMember(Value = "12")] ControlShiftDetected, [EnumMember(Value = "13")] ReagentLotFailedDetected, [EnumMember(Value = "14")] SampleWrongType }

    public enum ObservationMethodCode      { [EnumMember(Value = "0")] Calculated, [EnumMember(Value = "1")] Default, [EnumMember(Value = "2")] Estimated, [EnumMember(Value = "3")] Input, [EnumMember(Value = "4")] Measured, [EnumMember(Value = "5")] Unknown,
        // the names the POCT1 translator uses for the same C, D, E, I, M and U codes
        ControlMaterialCalibration = Calculated, BarcodeDataCarrier = Default, SpecimenFieldRead = Estimated, BarcodeDataCarrierInput = Input,
        OperatorDeviceManualInput = Measured, OperatorDeviceUnspecifiedInput = Unknown }

    /// <summary>
    /// The EnumMember strings mirror the implicit positions 0 to 5; append new commands at the end.
    /// </summary>
    public enum DeviceCommands             { [EnumMember(Value = "0")] SetDeviceTime, [EnumMember(Value = "1")] Lockout, [EnumMember(Value = "2")] ReleaseLockout, [EnumMember(Value = "3")] SetStandby, [EnumMember(Value = "4")] SetReady, [EnumMember(Value = "5")] StartContinuous,
        // the names the POCT1 connectors use for the same commands
        LockDeviceLocally = Lockout, UnlockDevice = ReleaseLockout, SetTime = SetDeviceTime, TimeSyncronize = SetDeviceTime, GotoStandbyMode = SetStandby,
        GotoReadyMode = SetReady, Continuous = StartContinuous }
}
