/*
 * Integer code sets for DML messages: service roles, reasons and statuses, termination reasons,
 * request codes, topics, acknowledgements, error and topic-escape details, observation
 * interpretation, status, qualitative-value and method codes, list update actions and device
 * commands. Wherever a member carries an EnumMember attribute, its string spells that member's own
 * number. Members written as Name = Other carry no attribute and only add a second name for an
 * existing value, so the two names compare equal and ToString on that value may return either one.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Unknown sits at 0 here, so a defaulted ServiceRoleCodeValue reads as Unknown rather than
    /// Observation.
    /// </summary>
    public enum ServiceRoleCodeValue { [EnumMember(Value = "0")] Unknown, [EnumMember(Value = "1")] Observation, [EnumMember(Value = "2")] LiquidQC, [EnumMember(Value = "3")] ElectronicQC,
        [EnumMember(Value = "4")] CalibrationVerification, [EnumMember(Value = "5")] Calibration, [EnumMember(Value = "6")] Proficiency }

    public enum ServiceReasonCodeValue     { [EnumMember(Value = "0")] New, [EnumMember(Value = "1")] Resend, [EnumMember(Value = "2")] Edit }

    /// <summary>
    /// Unknown is the last status, 2, unlike ServiceRoleCodeValue where it is 0; a defaulted status
    /// reads as Normal.
    /// </summary>
    public enum ServiceStatusCodeValue     { [EnumMember(Value = "0")] Normal, [EnumMember(Value = "1")] Override, [EnumMember(Value = "2")] Unknown }

    // BadTiming, the reason 032 ends a newly registered device's session with, is an abnormal end (ABN)
    public enum TerminateReason            { [EnumMember(Value = "0")] Normal, [EnumMember(Value = "1")] Abnormal, [EnumMember(Value = "2")] User, [EnumMember(Value = "3")] Unknown,
        /// <summary>
        /// BadTiming shares 1 with Abnormal. host_is_shutting_down is pinned to 7 because, left
        /// implicit, it would follow BadTiming and become 2, the same as User; no member has 6, and
        /// host_is_turning_off follows as 8.
        /// </summary>
        [EnumMember(Value = "4")] UserAbort, [EnumMember(Value = "5")] NormalShutdown, BadTiming = Abnormal, [EnumMember(Value = "7")] host_is_shutting_down = 7, [EnumMember(Value = "8")] host_is_turning_off }

    // OBS, the request 013's continuous connector asks a device's results with, is the one sent as ROBS
    public enum RequestCode                { [EnumMember(Value = "0")] Observations, [EnumMember(Value = "1")] Events,
        /// <summary>
        /// OBS refers forward to RequestObservation and so is 11. The explicit EVS = 3 is what
        /// allows this: an implicit EVS would be OBS + 1, making RequestObservation depend on OBS
        /// and OBS on itself, which C# rejects as circular. No member has 2. Observation (4) and
        /// OBSERVATION (5), Event (6) and EVENT (7) differ only in case but are separate values.
        /// </summary>
        OBS = RequestObservation, [EnumMember(Value = "3")] EVS = 3, [EnumMember(Value = "4")] Observation, [EnumMember(Value = "5")] OBSERVATION, [EnumMember(Value = "6")] Event,
        [EnumMember(Value = "7")] EVENT, [EnumMember(Value = "8")] TestRecord, [EnumMember(Value = "9")] SendObservation, [EnumMember(Value = "10")] SendError, [EnumMember(Value = "11")] RequestObservation,
        [EnumMember(Value = "12")] RequestDeviceStatus }

    public enum Topic                      { [EnumMember(Value = "0")] None, [EnumMember(Value = "1")] Events, [EnumMember(Value = "2")] Directives, [EnumMember(Value = "3")] Operartors, [EnumMember(Value = "4")] OperatorUpdates,
        [EnumMember(Value = "5")] Patients, [EnumMember(Value = "6")] PatientUpdates, [EnumMember(Value = "7")] TorrelixReagentLotList, [EnumMember(Value = "8")] TorrelixDataFormEntry, [EnumMember(Value = "9")] Observations,
        /// <summary>
        /// Operators shares 3 with Operartors. DeviceEvents is pinned to 10 because an implicit
        /// value after Operators would be 4, colliding with OperatorUpdates.
        /// </summary>
        Operators = Operartors,
        // the topics the POCT1 and Bulldog connectors key their topic tables by: each its own value
        [EnumMember(Value = "10")] DeviceEvents = 10, [EnumMember(Value = "11")] DeviceCommands, [EnumMember(Value = "12")] Results, [EnumMember(Value = "13")] OperatorsImmutable, [EnumMember(Value = "14")] PatientsImmutable,
        [EnumMember(Value = "15")] TORRELIXLot, [EnumMember(Value = "16")] TORRELIXDeployment, [EnumMember(Value = "17")] CertificationUpdate, [EnumMember(Value = "18")] PatientUpdate, [EnumMember(Value = "19")] VendorSpecificOSM2RCM,
        /// <summary>
        /// Unknown closes the set at 20, while a defaulted Topic is None (0); PatientUpdate (18) is
        /// a different value from PatientUpdates (6).
        /// </summary>
        [EnumMember(Value = "20")] Unknown }

    /// <summary>
    /// Only two codes exist, Accepted 0 and Error 1; the twelve aliases each resolve to one of
    /// them, so casting any other int gives a value no member names.
    /// </summary>
    public enum AckTypeCode                { [EnumMember(Value = "0")] Accepted, [EnumMember(Value = "1")] Error,
        // the connectors set an acknowledgement under one of these names and read it under
        // another (the translator sets ACK, the connectors look for Accept, Positive or SUCCESS),
        // so each stands for the accepted or the error code
        ACK = Accepted, Ack = Accepted, Accept = Accepted, Positive = Accepted, SUCCESS = Accepted, Commit = Accepted,
        /// <summary>
        /// ERROR_CODE ends the enum as an alias of Error, so a member appended after it would take
        /// Error + 1, which is 2.
        /// </summary>
        ERR = Error, NAK = Error, Nak = Error, Negative = Error, Reject = Error, ERROR_CODE = Error }

    /// <summary>
    /// The explicit 100 and 200 place the codes at 0, 100 to 103 and 200 to 202; numbers between
    /// those bands name no member.
    /// </summary>
    public enum ErrorDetailCode            { [EnumMember(Value = "0")] MessageAccepted, [EnumMember(Value = "100")] ObjectSequenceError = 100, [EnumMember(Value = "101")] RequiredFieldMissing, [EnumMember(Value = "102")] DataTypeError, [EnumMember(Value = "103")] CodeValueNotFound,
        [EnumMember(Value = "200")] UnsupportedFieldValue = 200, [EnumMember(Value = "201")] UnsupportedVersionId, [EnumMember(Value = "202")] ApplicationInternalError,
        // the names the POCT1 connectors use, each with the code it goes out as
        RejectNone = MessageAccepted, NoError = MessageAccepted, Success = MessageAccepted,
        /// <summary>
        /// For example, RejectRetrySegmentSequenceError and DataCorrupted_Minor both resolve to
        /// DataTypeError, 102.
        /// </summary>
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
        /// <summary>
        /// Unknown and Undefined also resolve to ApplicationInternalError, so they convert to 202,
        /// not 0; as the last member, Undefined would give an appended name 203.
        /// </summary>
        InvalidInternalProcedureError = ApplicationInternalError, ISUnadvertisedError = ApplicationInternalError, Unknown = ApplicationInternalError, Undefined = ApplicationInternalError }

    /// <summary>
    /// Values run implicitly from 0 to 10; OtherReason (0) and Other (3) are separate codes.
    /// </summary>
    public enum TopicEscapeDetailCode      { [EnumMember(Value = "0")] OtherReason, [EnumMember(Value = "1")] UnsupportedTopic, [EnumMember(Value = "2")] CannotCompleteTopicatThisTime,
        [EnumMember(Value = "3")] Other, [EnumMember(Value = "4")] SourceNotTopicController, [EnumMember(Value = "5")] SourceNotInControl, [EnumMember(Value = "6")] InvalidMessageFormat, [EnumMember(Value = "7")] InvalidResponseMessage,
        [EnumMember(Value = "8")] CNF, [EnumMember(Value = "9")] ContentError, [EnumMember(Value = "10")] InvalidRequestType }

    /// <summary>
    /// Values run implicitly from 0 to 13; Normal is 6, while the default 0 is BelowLowNormal.
    /// </summary>
    public enum InterpretationCode         { [EnumMember(Value = "0")] BelowLowNormal, [EnumMember(Value = "1")] AboveHighNormal, [EnumMember(Value = "2")] BelowLowerPanicLimits, [EnumMember(Value = "3")] AboveUpperPanicLimits,
        [EnumMember(Value = "4")] BelowAbsoluteLowOffInstrumentScale, [EnumMember(Value = "5")] AboveAbsoluteHighOffInstrumentScale, [EnumMember(Value = "6")] Normal, [EnumMember(Value = "7")] Abnormal, [EnumMember(Value = "8")] VeryAbnormal,
        [EnumMember(Value = "9")] NoRange, [EnumMember(Value = "10")] SignificantChangeUp, [EnumMember(Value = "11")] SignificantChangeDown, [EnumMember(Value = "12")] Better, [EnumMember(Value = "13")] Worse }

    /// <summary>
    /// Discarded (1) and Discard (4) are distinct codes; a defaulted status reads as Accepted.
    /// </summary>
    public enum ObservationStatusCode      { [EnumMember(Value = "0")] Accepted, [EnumMember(Value = "1")] Discarded, [EnumMember(Value = "2")] Unknown, [EnumMember(Value = "3")] Rejected,
        [EnumMember(Value = "4")] Discard, [EnumMember(Value = "5")] Uninterpretable, [EnumMember(Value = "6")] DefinitiveCodeNotAvailable, [EnumMember(Value = "7")] InRange, [EnumMember(Value = "8")] OutOfRange,
        [EnumMember(Value = "9")] CouldNotPerform }

    /// <summary>
    /// UpdateAll is 0 and so the default action; Update (5), ReplaceAll (7) and UpdateList (8) are
    /// separate codes, and clear, in lower case, is 3.
    /// </summary>
    public enum ListUpdateAction           { [EnumMember(Value = "0")] UpdateAll, [EnumMember(Value = "1")] Insert, [EnumMember(Value = "2")] Delete,
        // the list actions the device connectors send and test: each its own value
        [EnumMember(Value = "3")] clear, [EnumMember(Value = "4")] Add, [EnumMember(Value = "5")] Update, [EnumMember(Value = "6")] Replace, [EnumMember(Value = "7")] ReplaceAll,
        [EnumMember(Value = "8")] UpdateList, [EnumMember(Value = "9")] Initial, [EnumMember(Value = "10")] Incremental, [EnumMember(Value = "11")] Delta }

    /// <summary>
    /// These share names with InterpretationCode but not numbers: Normal is 4 here and 6 there,
    /// Abnormal 5 against 7. Converting between the two enums must therefore go by name, not by
    /// casting the int.
    /// </summary>
    public enum ObservationQualitativeValue  { [EnumMember(Value = "0")] Low, [EnumMember(Value = "1")] High, [EnumMember(Value = "2")] VeryLow, [EnumMember(Value = "3")] VeryHigh, [EnumMember(Value = "4")] Normal,
        [EnumMember(Value = "5")] Abnormal, [EnumMember(Value = "6")] VeryAbnormal, [EnumMember(Value = "7")] SignificantChangeUp, [EnumMember(Value = "8")] SignificantChangeDown, [EnumMember(Value = "9")] Better, [EnumMember(Value = "10")] Worse,
        // the values the POCT1 translator keys its qualitative-value table by
        [EnumMember(Value = "11")] OutOfRangeLowLimits, [EnumMember(Value = "12")] OutOfRangeHighLimits, [EnumMember(Value = "13")] OutOfRangeCriticalLowLimits,
        [EnumMember(Value = "14")] OutOfRangeCriticalHighLimits, [EnumMember(Value = "15")] NormalServiceMode, [EnumMember(Value = "16")] SystemError,
        [EnumMember(Value = "17")] ControlShiftDetected, [EnumMember(Value = "18")] ReagentLotFailedDetected, [EnumMember(Value = "19")] SampleWrongType }

    public enum ObservationMethodCode      { [EnumMember(Value = "0")] Calculated, [EnumMember(Value = "1")] Default, [EnumMember(Value = "2")] Estimated, [EnumMember(Value = "3")] Input, [EnumMember(Value = "4")] Measured, [EnumMember(Value = "5")] Unknown,
        // the one-letter codes (Measured, Calculated, Input) the device translators compare, and
        // the methods the POCT1 translator keys its method table by: each its own value
        [EnumMember(Value = "6")] M, [EnumMember(Value = "7")] C, [EnumMember(Value = "8")] I,
        [EnumMember(Value = "9")] ControlMaterialCalibration, [EnumMember(Value = "10")] BarcodeDataCarrier, [EnumMember(Value = "11")] SpecimenFieldRead,
        [EnumMember(Value = "12")] BarcodeDataCarrierInput, [EnumMember(Value = "13")] OperatorDeviceManualInput, [EnumMember(Value = "14")] OperatorDeviceUnspecifiedInput }

    /// <summary>
    /// Six commands numbered 0 to 5; for example, SetTime, UpdateDateTime and TimeSyncronize all
    /// equal SetDeviceTime, 0.
    /// </summary>
    public enum DeviceCommands             { [EnumMember(Value = "0")] SetDeviceTime, [EnumMember(Value = "1")] Lockout, [EnumMember(Value = "2")] ReleaseLockout, [EnumMember(Value = "3")] SetStandby, [EnumMember(Value = "4")] SetReady, [EnumMember(Value = "5")] StartContinuous,
        // the names the connectivity manager sends a command under and the POCT1 and Bulldog
        // connectors read it under: each stands for the command above it does
        SetTime = SetDeviceTime, UpdateDateTime = SetDeviceTime, TimeSyncronize = SetDeviceTime,
        LockDeviceLocally = Lockout, LockDevice = Lockout, UnlockDevice = ReleaseLockout, UnLockDevice = ReleaseLockout,
        /// <summary>
        /// Continuous, an alias of StartContinuous (5), is the last member, so a member appended
        /// after it would take 6.
        /// </summary>
        GotoStandbyMode = SetStandby, GotoReadyMode = SetReady, Continuous = StartContinuous }
}
