/*
 * Defines the serializable messages that an analyzer module exchanges. Commands request an action
 * or data, responses report the outcome, and events announce progress, state changes and finished
 * work. Every class is a plain data holder marked [DataContract], and only properties tagged
 * [DataMember] take part in data-contract serialization, each under its own property name, so
 * renaming a property changes the message shape. Most responses pair a Success flag with an Error
 * string, and several types create their lists in the constructor so that code building them with
 * new can add entries at once. No class here validates input, checks ranges or keeps state between
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    /// <summary>
    /// Response for <see cref="StartTestCommand"/>
    /// </summary>
    [DataContract]
    public class StartTestCommandResponse
    {
        /// <summary>
        /// Success is false on a newly built response, so a sender reporting success must set it;
        /// Error stays null unless assigned.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Event Raised while test scan is in Progress
    /// </summary>
    [DataContract]
    public class TestScanProgressEvent
    {
        /// <summary>
        /// A plain string that ties this scan progress to a test record; nothing here checks its
        /// format or whether the record exists.
        /// </summary>
        [DataMember]
        public string TestRecordPKID { get; set; }

        [DataMember]
        public string CartridgeSerialNumber { get; set; }

        /// <summary>
        /// Progress and FrameNum are plain ints with no range enforced here; both default to 0, and
        /// a receiver gets whatever the sender set.
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        [DataMember]
        public int FrameNum { get; set; }
    }

    /// <summary>
    /// Event Raised while test is in Progress
    /// </summary>
    [DataContract]
    public class TestProgressEvent
    {
        [DataMember]
        public string TestRecordPKID { get; set; }

        [DataMember]
        public int Progress { get; set; }
        /// <summary>
        /// Nullable, so null means the sender left the test type unset rather than choosing the
        /// enum's default member.
        /// </summary>
        [DataMember]
        public BDTestType? TestType { get; set; }
    }

    /// <summary>
    /// Event Raised When Whole test workflow is done.
    /// </summary>
    [DataContract]
    public class TestProcessedEvent
    {
        /// <summary>
        /// Creating the four lists up front lets code that builds the event with new call Add on
        /// Analytes, CBCFlags, HazardScores and AbnormalFlags without null checks. The setters are
        /// public, so a caller can still replace any list, including with null.
        /// </summary>
        public TestProcessedEvent()
        {
            Analytes = new List<Analyte>();
            CBCFlags = new List<CBCFlag>();
            HazardScores = new List<HazardScore>();
            AbnormalFlags = new List<AbnormalFlag>();
        }
        [DataMember]
        public string TestRecordPKID { get; set; }

        [DataMember]
        public string CartridgeSerialNumber { get; set; }

        [DataMember]
        public string CartridgeLotNumber { get; set; }

        [DataMember]
        public string QCTestRecordPKID { get; set; }

        [DataMember]
        public string LiquidType { get; set; }

        /// <summary>
        /// The property shares its name with its type, which C# allows; the value keeps whatever
        /// DateTimeKind the sender gave it.
        /// </summary>
        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public List<Analyte> Analytes { get; set; }


        [DataMember]
        public List<CBCFlag> CBCFlags { get; set; }

        [DataMember]
        public List<AbnormalFlag> AbnormalFlags { get; set; }

        /// <summary>
        /// Gets or sets the Hazard Scores
        /// </summary>
        [DataMember]
        public List<HazardScore> HazardScores { get; set; }

        /// <summary>
        /// Travels as a separate string next to TestRecordPKID; nothing in this class computes it
        /// or checks it against that ID.
        /// </summary>
        [DataMember]
        public string TestRecordPKIDHashString { get; set; }

        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string ServiceId { get; set; }

        /// <summary>
        /// Passed and IsProcessed default to false, so an event built without setting them reads as
        /// not passed and not processed.
        /// </summary>
        [DataMember]
        public bool Passed { get; set; }

        [DataMember]
        public string Level { get; set; }

        /// <summary>
        /// Nullable as on the progress events: null means no test type was given.
        /// </summary>
        [DataMember]
        public BDTestType? TestType { get; set; }

        [DataMember]
        public bool IsProcessed { get; set; }

    }

    /// <summary>
    /// Response for <see cref="GetTestResultCommand"/>
    /// </summary>
    [DataContract]
    public class GetTestResultCommandResponse
    {
        /// <summary>
        /// Same up-front list creation as TestProcessedEvent, in a different order, which has no
        /// effect on the result.
        /// </summary>
        public GetTestResultCommandResponse()
        {
            Analytes = new List<Analyte>();
            CBCFlags = new List<CBCFlag>();
            AbnormalFlags = new List<AbnormalFlag>();
            HazardScores = new List<HazardScore>();
        }
        /// <summary>
        /// Apart from Success and Error, this type repeats a subset of TestProcessedEvent's fields
        /// under the same names; it has no CartridgeLotNumber, TestRecordPKIDHashString or
        /// IsProcessed.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string TestRecordPKID { get; set; }
        [DataMember]
        public string QCTestRecordPKID { get; set; }
        [DataMember]
        public string CartridgeSerialNumber { get; set; }
        [DataMember]
        public DateTime DateTime { get; set; }
        [DataMember]
        public List<Analyte> Analytes { get; set; }
        [DataMember]
        public List<CBCFlag> CBCFlags { get; set; }
        [DataMember]
        public List<AbnormalFlag> AbnormalFlags { get; set; }
        [DataMember]
        public List<HazardScore> HazardScores { get; set; }
        [DataMember]
        public string LiquidType { get; set; }
        [DataMember]
        public bool Passed { get; set; }
        [DataMember]
        public string Level { get; set; }
        [DataMember]
        public BDTestType? TestType { get; set; }
        [DataMember]
        public string ErrorId { get; set; }
        [DataMember]
        public string ServiceId { get; set; }

    }

    /// <summary>
    /// Carries only a nullable test type and no record ID, so null sends a request with no
    /// parameters at all.
    /// </summary>
    [DataContract]
    public class GetTestResultCommand
    {
        [DataMember]
        public BDTestType? TestType { get; set; }
    }

    /// <summary>
    /// Has no constructor, so Analytes stays null until the sender assigns a list, unlike the
    /// result types that create theirs.
    /// </summary>
    [DataContract]
    public class StartTestCommand
    {
        [DataMember]
        public string TestRecordPKID { get; set; }
        [DataMember]
        public string QCTestRecordPKID { get; set; }
        [DataMember]
        public List<Analyte> Analytes { get; set; }
        [DataMember]
        public string Level { get; set; }
        [DataMember]
        public string LiquidType { get; set; }

        [DataMember]
        public BDTestType? TestType { get; set; }

        [DataMember]
        public string CartridgeSerialNumber { get; set; }

        [DataMember]
        public string OperatorID { get; set; }

        /// <summary>
        /// A double with no unit or range stated or checked here; it defaults to 0.0 when not set.
        /// </summary>
        [DataMember]
        public double ChamberHeight { get; set; }

        [DataMember]
        public string NoteText { get; set; }

    }

    /// <summary>
    /// TrayPosition Changed.
    /// </summary>
    [DataContract]
    public class TrayPositionChangedEvent
    {
        /// <summary>
        /// The whole payload is one TrayPosition value, the same type MoveTrayCommand uses to
        /// request a position.
        /// </summary>
        [DataMember]
        public TrayPosition Position { get; set; }
    }

    [DataContract]
    public class MoveTrayCommand
    {
        [DataMember]
        public TrayPosition Position { get; set; }
    }

    [DataContract]
    public class MoveTrayCommandResponse
    {
        /// <summary>
        /// The response does not echo the position that was requested; only the outcome and an
        /// error text come back.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StopCurrentBackendOperationCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// Has no members: the message type alone names the request, so it serializes with no data.
    /// </summary>
    [DataContract]
    public class StopCurrentBackendOperationCommand
    {

    }

    [DataContract]
    public class StartBackendInitializationCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StartBackendInitializationCommand
    {

    }


    /// <summary>
    /// Unlike several other list-returning responses, this one has no constructor, so Calibrations
    /// is null until set, and a receiver cannot assume an empty list.
    /// </summary>
    [DataContract]
    public class GetCalibrationsCommandResponse
    {

        [DataMember]

        public bool Success { get; set; }
        [DataMember]
        public List<string> Calibrations { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class GetCalibrationsCommand
    {

    }

    [DataContract]
    public class CLMDoorPositionChangedEvent
    {
        /// <summary>
        /// Reports the door state as a CLMDoorPosition, the same enum SwitchCLMDoorPositionCommand
        /// uses to request a change.
        /// </summary>
        [DataMember]
        public CLMDoorPosition Position { get; set; }
    }

    /// <summary>
    /// Carries no details; receiving this type is the whole signal.
    /// </summary>
    [DataContract]
    public class FatalSystemErrorEvent
    {

    }

    [DataContract]
    public class BackendConnectionStatusEvent
    {
        /// <summary>
        /// The parameterless constructor leaves IsConnected false; the second overload sets the
        /// state in one step.
        /// </summary>
        public BackendConnectionStatusEvent()
        {

        }

        /// <summary>
        /// For example, new BackendConnectionStatusEvent(true) yields an event with IsConnected set
        /// to true and nothing else.
        /// </summary>
        public BackendConnectionStatusEvent(bool isConnected)
        {
            IsConnected = isConnected;
        }

        [DataMember]
        public bool IsConnected { get; set; }
    }


    [DataContract]
    public class GetBackendConnectionStatusCommandResponse
    {
        public GetBackendConnectionStatusCommandResponse()
        {
        }

        /// <summary>
        /// Same convenience overload as on BackendConnectionStatusEvent; this response has no
        /// Success or Error, only the connection flag.
        /// </summary>
        public GetBackendConnectionStatusCommandResponse(bool isConnected)
        {
            IsConnected = isConnected;
        }

        [DataMember]
        public bool IsConnected { get; set; }
    }

    [DataContract]
    public class GetBackendConnectionStatusCommand
    {
    }

    [DataContract]
    public class GetDiagnosticInfoCommand
    {

        /// <summary>
        /// Selects the diagnostic by a free string; nothing here checks it against the names in
        /// GetDiagnosticsCommandResponse.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class GetDiagnosticInfoCommandResponse
    {
        /// <summary>
        /// Both lists start empty, so a handler can add data points and error texts without null
        /// checks.
        /// </summary>
        public GetDiagnosticInfoCommandResponse()
        {
            Data = new List<Datum>();
            Errors = new List<string>();
        }

        /// <summary>
        /// Sets only Name, ExecutionDate and Status. Success stays false and Error null, so a
        /// caller reporting success must set Success afterwards; both lists are still created, as
        /// in the parameterless constructor.
        /// </summary>
        public GetDiagnosticInfoCommandResponse(string name, DateTime executionDate, string status)
        {
            Name = name;
            ExecutionDate = executionDate;
            Status = status;
            Data = new List<Datum>();
            Errors = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime ExecutionDate { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public List<Datum> Data { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }

    /// <summary>
    /// A name/value pair whose value is always text, with TypeCode stating which schema type that
    /// text holds. For example, new Datum("Count", XmlTypeCode.Int, "42") sends the number 42 as
    /// the string "42", tagged as an int.
    /// </summary>
    [DataContract]
    public class Datum
    {
        public Datum()
        {
        }

        public Datum(string name, System.Xml.Schema.XmlTypeCode typeCode, string value)
        {
            Name = name;
            TypeCode = typeCode;
            Value = value;
        }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Uses the XmlTypeCode enum from System.Xml.Schema; nothing here checks that Value
        /// actually parses as the stated type.
        /// </summary>
        [DataMember]
        public System.Xml.Schema.XmlTypeCode TypeCode { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class DiagnosticDoneEvent
    {
        /// <summary>
        /// Both lists start empty so results and errors can be appended as the diagnostic finishes.
        /// </summary>
        public DiagnosticDoneEvent()
        {
            Errors = new List<string>();
            Data = new List<Datum>();
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime DateTime { get; set; }
        /// <summary>
        /// StatusVal is a Status enum, not the string Status used by the info responses, so copying
        /// between the two needs a conversion.
        /// </summary>
        [DataMember]
        public Status StatusVal { get; set; }
        [DataMember]
        public List<Datum> Data { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }

    [DataContract]
    public class DiagnosticProgressEvent
    {
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Progress is keyed by diagnostic Name, and no range is enforced on the int.
        /// </summary>
        [DataMember]
        public int Progress { get; set; }
    }

    [DataContract]
    public class GetMfgCalibrationsCommand
    {

    }

    [DataContract]
    public class GetMfgCalibrationsCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        /// <summary>
        /// No constructor, so Calibrations is null until assigned, the same as in
        /// GetCalibrationsCommandResponse.
        /// </summary>
        [DataMember]
        public List<string> Calibrations { get; set; }
        [DataMember]
        public string Error { get; set; }
    }


    [DataContract]
    public class GetDiagnosticsCommand
    {

    }

    [DataContract]
    public class GetDiagnosticsCommandResponse
    {
        /// <summary>
        /// Diagnostics starts empty, so an instance built with new reports an empty list rather
        /// than null when nothing is added.
        /// </summary>
        public GetDiagnosticsCommandResponse()
        {
            Diagnostics = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public List<string> Diagnostics { get; set; }
    }

    [DataContract]
    public class GetCalibrationInfoCommand
    {

        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class GetCalibrationInfoCommandResponse
    {
        public GetCalibrationInfoCommandResponse()
        {
            Errors = new List<string>();
        }
        /// <summary>
        /// Does not set Name, so Name stays null, Success false and Error null until assigned; the
        /// Errors list is still created.
        /// </summary>
        public GetCalibrationInfoCommandResponse(DateTime executionDate, string status, DateTime expirationDate)
        {
            ExecutionDate = executionDate;
            Status = status;
            ExpirationDate = expirationDate;
            Errors = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime ExecutionDate { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public DateTime ExpirationDate { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }


    [DataContract]
    public class GetPerformanceTestInfoCommand
    {
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class GetPerformanceTestInfoCommandResponse
    {
        public GetPerformanceTestInfoCommandResponse()
        {
            Data = new List<Datum>();
            Errors = new List<string>();
        }

        /// <summary>
        /// Matches the calibration info overload but also creates Data; Name is likewise left
        /// unset.
        /// </summary>
        public GetPerformanceTestInfoCommandResponse(DateTime executionDate, string status, DateTime expirationDate)
        {
            ExecutionDate = executionDate;
            Status = status;
            ExpirationDate = expirationDate;
            Data = new List<Datum>();
            Errors = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime ExecutionDate { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public DateTime ExpirationDate { get; set; }
        [DataMember]
        public List<Datum> Data { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }

    [DataContract]
    public class GetPerformanceTestsCommand
    {

    }

    [DataContract]
    public class GetPerformanceTestsCommandResponse
    {
        /// <summary>
        /// PerformanceTests starts empty for the same reason as Diagnostics above.
        /// </summary>
        public GetPerformanceTestsCommandResponse()
        {
            PerformanceTests = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public List<string> PerformanceTests { get; set; }
    }

    [DataContract]
    public class PerformanceTestDoneEvent
    {
        public PerformanceTestDoneEvent()
        {
            Errors = new List<string>();
            Data = new List<Datum>();
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Uses the Status enum, like DiagnosticDoneEvent, rather than the string Status of
        /// GetPerformanceTestInfoCommandResponse.
        /// </summary>
        [DataMember]
        public Status StatusVal { get; set; }
        [DataMember]
        public List<Datum> Data { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }

    [DataContract]
    public class PerformanceTestProgressEvent
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Progress { get; set; }
    }

    [DataContract]
    public class StartCalibrationCommand
    {
        /// <summary>
        /// Data starts empty so input values can be added as Datum entries before the command is
        /// sent.
        /// </summary>
        public StartCalibrationCommand()
        {
            Data = new List<Datum>();
        }

        [DataMember]
        public string CalibrationName { get; set; }

        [DataMember]
        public List<Datum> Data { get; set; }
    }

    [DataContract]
    public class StartCalibrationCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

    [DataContract]
    public class StartDiagnosticCommand
    {

        /// <summary>
        /// The diagnostic to start is named by a free string, with no check against a list of known
        /// diagnostics.
        /// </summary>
        [DataMember]
        public string Diagnostic { get; set; }

    }

    [DataContract]
    public class StartDiagnosticCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }


    [DataContract]
    public class StartPerformanceTestCommand
    {

        /// <summary>
        /// The performance test to start is named by a free string, as in StartDiagnosticCommand.
        /// </summary>
        [DataMember]
        public string PerformanceTest { get; set; }

    }

    [DataContract]
    public class StartPerformanceTestCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }



    [DataContract]
    public class SwitchCLMDoorPositionCommand
    {
        /// <summary>
        /// The requested door position; the response reports only success or an error text.
        /// </summary>
        [DataMember]
        public CLMDoorPosition Position { get; set; }
    }

    [DataContract]
    public class SwitchCLMDoorPositionCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }

}
