/*
 * Converts between internal DML message objects and POCT1 message objects, in both directions.
 * Each constructor sets the text encoding (and, from a connector configuration, LOINC and SNOMED
 * flags), then fills lookup tables that map DML enums and strings to POCT1 codes.
 * ConvertISMessageToPOCT1Message checks the runtime type of the outgoing message and hands it to
 * one mapper per message type. The ACK mappers shown copy the header through the shared header
 * helpers and fill the body from these tables. If they throw, they log the exception, raise
 * WorkerThreadExceptionEvent with a ConnectivityErrorInfo, and return whatever object they had
 * built so far.
 */
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;

#pragma warning disable 1591

namespace Cytebex.POC.Common.POCT1Connectors
{
    public partial class POCT1MessageTranslator
    {
        #region Private Members

        // Dictionaries to map DML elements to POCT1 elements
        private IDictionary<ErrorDetailCode, string> _errorDetailDictionary;
        /// <summary>
        /// Maps each device command to its POCT1 command code string; the StartContinuous entry
        /// holds the same literal that CreateStartContinuousMessage writes directly.
        /// </summary>
        private IDictionary<DeviceCommands, string> _deviceCommandDictionary;
        /// <summary>
        /// Protected rather than private, so derived classes can read or extend the device
        /// condition codes; every value is a single letter.
        /// </summary>
        protected IDictionary<DeviceCondition, string> _deviceConditionDictionary;
        private IDictionary<TerminateReason, string> _terminationReasonDictionary;
        /// <summary>
        /// Topic-end codes; shares the Topic key type with _supportedTopicsDictionary but uses
        /// different strings, e.g. Topic.Results gives "OBS" here while Topic.TORRELIXLot gives
        /// "RGL".
        /// </summary>
        private IDictionary<Topic, string> _endOfTopicDictionary;
        private IDictionary<TopicEscapeDetailCode, string> _topicEscapeDictionary;
        /// <summary>
        /// Maps each DML topic to its POCT1 topic name; a topic with no entry here has no POCT1
        /// name in this table.
        /// </summary>
        private IDictionary<Topic, string> _supportedTopicsDictionary;
        private Dictionary<ObservationStatusCode, string> _observationStatusCodeDictionary;
        /// <summary>
        /// String-keyed status table; two keys share the value "A", so a reverse lookup from "A"
        /// cannot identify a single key.
        /// </summary>
        private Dictionary<string, string> _testItemStatusCodeDictionary;
        private IDictionary<ObservationMethodCode, string> _observationMethodCodeDictionary;
        private IDictionary<ObservationQualitativeValue, string> _observationQualitativeValueDictionary;
        private IDictionary<string, string> _serviceRoleCodeDictionary;
        private IDictionary<string, string> _serviceStatusCodeDictionary;
        /// <summary>
        /// Like the other string-keyed tables this uses the default case-sensitive comparer, so a
        /// caller's key must match the stored spelling exactly, e.g. "NotSent" rather than
        /// "NOTSENT".
        /// </summary>
        private IDictionary<string, string> _serviceReasonCodeDictionary;
        private IDictionary<string, string> _interpretationCodeDictionary;
        private IDictionary<string, string> _permissionLevelCodeDirectionary;
        /// <summary>
        /// Keys here are mixed case ("Manual", "Scanned"), unlike the uppercase keys of the
        /// neighbouring tables.
        /// </summary>
        private IDictionary<string, string> _torrelixIdEntryMethodCodeDirectionary;

        //List of critical and non critical states that Result Passthrough may generate in result flags.
        private List<string> _criticalOutOfRangeFlags;
        /// <summary>
        /// Together with _criticalOutOfRangeFlags, these flags are a subset of the values in
        /// _interpretationCodeDictionary: "HH", "LL", "&lt;" and "&gt;" count as critical, while
        /// "H" and "L" count as non-critical.
        /// </summary>
        private List<string> _nonCriticalOutOfRangeFlags;

        private const char NOTE_DELIMITER = '^'; //DE2D DE992

        /// <summary>
        /// Created and string encoding as defined in configuration.
        /// </summary>
        protected string _textEncoding;

        /// <summary>
        /// Indicates if LOINC support is to be used.
        /// </summary>
        protected bool _loincSupport;

        /// <summary>
        /// Indicates if SNOMED support is to be used.
        /// </summary>
        protected bool _snomedSupport;

        #endregion

        /// <summary>
        /// Event to which message translation errors are routed to.
        /// </summary>
        public virtual event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        #region Constructors
        public POCT1MessageTranslator()
        {
            // The parameterless constructor always uses UTF-8 and leaves LOINC and SNOMED support
            // at false.
            _textEncoding = "UTF-8";
            _InitializeDictionaries();
        }

        /// <summary>
        /// Initializes a new instance of the POCT1MessageTranslator with the specified text encoding.
        /// </summary>
        /// <param name="encoding">Type of text encoding. (i.e. UTF-8, etc...)</param>
        public POCT1MessageTranslator(string encoding)
        {
            // Whenever the IsNullOrEmpty check passes, the encoding falls back to UTF-8; any other
            // string is stored exactly as given, without validation.
            if (encoding.IsNullOrEmpty())
            {
                _textEncoding = "UTF-8";
            }
            else
            {
                _textEncoding = encoding;
            }
            _InitializeDictionaries();
        }

        /// <summary>
        /// Initializes a new instance of the POCT1MessageTranslator with the specified POCT1 Connector Configuration object.
        /// </summary>
        /// <param name="configDO">POCT1 Connector Configuration definition.</param>
        public POCT1MessageTranslator(POCT1ConnectorConfigDO configDO)
        {
            // configDO must not be null, because its properties are read directly.
            if (configDO.TextEncoding.IsNullOrEmpty())
            {
                _textEncoding = "UTF-8";
            }
            else
            {
                _textEncoding = configDO.TextEncoding;
            }

            if (configDO.Loinc.IsNullOrEmpty())
            {
                _loincSupport = false;
            }
            else
            {
                // ToUpper makes the check case-insensitive, so "true", "True" and "TRUE" enable
                // LOINC; any other text, such as "yes" or "1", leaves it disabled.
                _loincSupport = configDO.Loinc.ToUpper() == "TRUE";
            }

            if (configDO.Snomed.IsNullOrEmpty())
            {
                _snomedSupport = false;
            }
            else
            {
                // Parsed the same way as the LOINC flag: only a case-insensitive "true" enables
                // SNOMED.
                _snomedSupport = configDO.Snomed.ToUpper() == "TRUE";
            }
            // Every constructor fills the lookup tables last, and the mappers index them without
            // null checks.
            _InitializeDictionaries();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Dispatches on runtime type with "as" casts tried in a fixed order, so a type deriving
        /// from an earlier-listed type is taken by the earlier branch; reordering the branches can
        /// change which mapper runs. Any unlisted type, and a null argument (every cast of null
        /// yields null), returns null.
        /// </summary>
        public virtual POCT1Message ConvertISMessageToPOCT1Message(BaseISMessageDO dmlMessage)
        {
            // Stays null unless a branch matches; a matching mapper can also return null, e.g.
            // when its own type check fails.
            POCT1Message messageOut = null;   //Expecting to find none of below or errors
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: ConvertISMessageToPOCT1Message");
            if ((dmlMessage as AckDMLDO) != null)   // ACKR01 = Common message
            {
                messageOut = _MapAckDMLToACKR01Message(dmlMessage);
            }
            else if ((dmlMessage as DeviceStatusDMLDO) != null)    //DSTR01 = Device status or report msg.
            {
                messageOut = _MapDeviceStatusDMLToDSTR01Message(dmlMessage);
            }
            else if ((dmlMessage as DeviceCommandDMLDO) != null)   //DTVR01 = device command or query command
            {
                messageOut = _MapDeviceCommandDMLToDTVR01Message(dmlMessage);
            }
            else if ((dmlMessage as TimeSyncDeviceCommandDMLDO) != null)   //DTVR02 = time sync
            {
                messageOut = _MapTimeSyncDMLToDTVR02Message(dmlMessage);
            }
            else if ((dmlMessage as TerminateDMLDO) != null)   //ENDR01 = Message end msg, alt. terminate msg
            {
                messageOut = _MapTerminateDMLToENDR01Message(dmlMessage);
            }
            else if ((dmlMessage as TopicEndDMLDO) != null)   //EOTR01 = Topic end msg
            {
                messageOut = _MapTopicEndDMLToEOTR01Message(dmlMessage);
            }
            else if ((dmlMessage as TopicEscapeDMLDO) != null)   //ESCR01 = Topic escape msg
            {
                messageOut = _MapEscapeDMLToESCR01Message(dmlMessage);
            }
            else if ((dmlMessage as EventsISMessageDO) != null)   //EVSR01 = Device event msg
            {
                messageOut = _MapEventsDMLToEVSR01Message(dmlMessage);
            }
            else if ((dmlMessage as HelloDMLDO) != null)   //HELR01 = initiate, alt. Hello
            {
                messageOut = _MapHelloDMLToHELR01Message(dmlMessage);
            }
            else if ((dmlMessage as PingDMLDO) != null)   //KPAR01 = Ping message
            {
                messageOut = _MapPingDMLToKPAR01Message(dmlMessage);
            }
            else if ((dmlMessage as TestRecordsISMessageDO) != null)   //OBSR01 = Observation msg - Patient result
            {
                messageOut = _MapTestRecordDMLToOBSR01Message(dmlMessage);
            }
            else if ((dmlMessage as QCRecordsISMessageDO) != null)   //OBSR02 = Observation msg - QC result
            {
                messageOut = _MapQCRecordDMLToOBSR02MEssage(dmlMessage);
            }

            else if ((dmlMessage as OperatorsDMLDO) != null)   //OPLR01 = Operators msg
            {
                messageOut = _MapOperatorsDMLToOPLMessage(dmlMessage);
            }
            else if ((dmlMessage as PatientsDMLDO) != null)   //PTLR01 = Patients msg
            {
                messageOut = _MapPatientsDMLToPTLMessage(dmlMessage);
            }
            else if ((dmlMessage as RequestDMLDO) != null)   //REQR01 = Topic request msg
            {
                messageOut = _MapRequestDMLToREQR01Message(dmlMessage);
            }
            else
            {
                messageOut = null;
            }
            return messageOut;
        }
        /// <summary>
        /// Builds a start-continuous device command without going through a DML message or the
        /// command table.
        /// </summary>
        public DTVR01Message CreateStartContinuousMessage()
        {
            DTVR01Message commandMessage = new DTVR01Message();
            // DateTime.Now stamps local time, not UTC.
            commandMessage.Header.CreationTime.V = System.DateTime.Now;
            // A fresh GUID string gives each command its own control ID, which a reply's
            // AckControlId can be matched against.
            commandMessage.Header.ControlId.V = Guid.NewGuid().ToString();
            commandMessage.Directive.CommandCode.V = "START_CONTINUOUS";
            return commandMessage;
        }
        #endregion

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each key may appear only
        /// once per table. Every constructor calls this method, so each instance builds and owns
        /// its own tables.
        /// </summary>
        private void _InitializeDictionaries()
        {
            _errorDetailDictionary = new Dictionary<ErrorDetailCode, string>();
            // RejectNone maps to "0"; the outbound ACK mapper skips RejectNone, while the inbound
            // one looks up whatever code the ACK carries by its value.
            _errorDetailDictionary.Add(ErrorDetailCode.RejectNone, "0");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectRetryMessageSyntaxError, "100");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectRetryUnrecognizedMessageType, "101");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectRetrySegmentSequenceError, "102");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectRetrySegmentOutOfPrologEpilog, "103");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectTerminationTopicError, "200");
            _errorDetailDictionary.Add(ErrorDetailCode.RejectTerminationSourceOutOfTopic, "201");
            // Codes in the 100 range are retry rejections and those in the 200 range are
            // termination rejections, matching the enum names.
            _errorDetailDictionary.Add(ErrorDetailCode.RejectTerminationNotAuthenticated, "202");

            // Map DML device command enums to POCT1 strings
            _deviceCommandDictionary = new Dictionary<DeviceCommands, string>();
            _deviceCommandDictionary.Add(DeviceCommands.LockDeviceLocally, "LOCK");
            _deviceCommandDictionary.Add(DeviceCommands.UnlockDevice, "UNLOCK");
            _deviceCommandDictionary.Add(DeviceCommands.SetTime, "SET_TIME");
            _deviceCommandDictionary.Add(DeviceCommands.GotoStandbyMode, "GOTO_STANDBY");
            _deviceCommandDictionary.Add(DeviceCommands.GotoReadyMode, "GOTO_READY");
            _deviceCommandDictionary.Add(DeviceCommands.StartContinuous, "START_CONTINUOUS");

            // Map DML DeviceCondition enums to POCT1 strings
            _deviceConditionDictionary = new Dictionary<DeviceCondition, string>();
            _deviceConditionDictionary.Add(DeviceCondition.Busy, "B");
            _deviceConditionDictionary.Add(DeviceCondition.LockLocal, "L");
            _deviceConditionDictionary.Add(DeviceCondition.Processing, "P");
            _deviceConditionDictionary.Add(DeviceCondition.Ready, "R");
            _deviceConditionDictionary.Add(DeviceCondition.Service, "S");

            // Termination reasons map to three-letter POCT1 codes, e.g. UserAbort becomes "USR".
            _terminationReasonDictionary = new Dictionary<TerminateReason, string>();
            _terminationReasonDictionary.Add(TerminateReason.Normal, "NRM");
            _terminationReasonDictionary.Add(TerminateReason.Abnormal, "ABN");
            _terminationReasonDictionary.Add(TerminateReason.UserAbort, "USR");
            _terminationReasonDictionary.Add(TerminateReason.Unknown, "UNK");

            _endOfTopicDictionary = new Dictionary<Topic, string>();
            _endOfTopicDictionary.Add(Topic.DeviceEvents, "EVS");
            _endOfTopicDictionary.Add(Topic.Results, "OBS");
            _endOfTopicDictionary.Add(Topic.Operators, "OPL");
            _endOfTopicDictionary.Add(Topic.Patients, "PTL");
            _endOfTopicDictionary.Add(Topic.TORRELIXLot, "RGL");


            // Escape detail codes are three-letter strings; Other maps to "OTH".
            _topicEscapeDictionary = new Dictionary<TopicEscapeDetailCode, string>();
            _topicEscapeDictionary.Add(TopicEscapeDetailCode.Other, "OTH");
            _topicEscapeDictionary.Add(TopicEscapeDetailCode.SourceNotTopicController, "TOP");
            _topicEscapeDictionary.Add(TopicEscapeDetailCode.SourceNotInControl, "CNC");

            //DE821
            // Supported topics go in this dictionary in the format <DML Topic name (Topic)> <mapped POCT1 topic name> 
            _supportedTopicsDictionary = new  Dictionary<Topic, string>();
            _supportedTopicsDictionary.Add(Topic.DeviceEvents, "D_EV");
            _supportedTopicsDictionary.Add(Topic.DeviceCommands, "DTV");
            _supportedTopicsDictionary.Add(Topic.Operators, "OP_LST");
            _supportedTopicsDictionary.Add(Topic.OperatorsImmutable, "OP_LST_I");
            _supportedTopicsDictionary.Add(Topic.Patients, "PT_LST");
            _supportedTopicsDictionary.Add(Topic.PatientsImmutable, "PT_LST_I");
            _supportedTopicsDictionary.Add(Topic.TORRELIXLot, "TORRELIX_LST");
            _supportedTopicsDictionary.Add(Topic.TORRELIXDeployment, "TORRELIX_DFE");

            // Observation status enums map to single-letter POCT1 codes.
            _observationStatusCodeDictionary = new Dictionary<ObservationStatusCode, string>();
            _observationStatusCodeDictionary.Add(ObservationStatusCode.Accepted, "A");
            _observationStatusCodeDictionary.Add(ObservationStatusCode.Discard, "D");
            _observationStatusCodeDictionary.Add(ObservationStatusCode.Uninterpretable, "U");
            _observationStatusCodeDictionary.Add(ObservationStatusCode.DefinitiveCodeNotAvailable, "X");

            _testItemStatusCodeDictionary = new Dictionary<string, string>();
            _testItemStatusCodeDictionary.Add("IN RANGE", "A");
            _testItemStatusCodeDictionary.Add("OUT OF RANGE", "A");
            _testItemStatusCodeDictionary.Add("DISCARD", "D");

            // Map DML Observation Methods enums to POCT1 strings
            _observationMethodCodeDictionary = new Dictionary<ObservationMethodCode, string>();
            // Each observation method maps to a distinct single letter, so a reverse lookup by
            // value finds at most one key.
            _observationMethodCodeDictionary.Add(ObservationMethodCode.ControlMaterialCalibration, "C");
            _observationMethodCodeDictionary.Add(ObservationMethodCode.BarcodeDataCarrier, "D");
            _observationMethodCodeDictionary.Add(ObservationMethodCode.SpecimenFieldRead, "E");
            _observationMethodCodeDictionary.Add(ObservationMethodCode.BarcodeDataCarrierInput, "I");
            _observationMethodCodeDictionary.Add(ObservationMethodCode.OperatorDeviceManualInput, "M");
            _observationMethodCodeDictionary.Add(ObservationMethodCode.OperatorDeviceUnspecifiedInput, "U");

            // Map DML Observation qualitative values enums to POCT1 strings
            _observationQualitativeValueDictionary = new Dictionary<ObservationQualitativeValue, string>();
            // All ten qualitative codes differ from one another, so "LL" maps back to
            // OutOfRangeCriticalLowLimits alone, even though "L" and "LL" share a first letter.
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.OutOfRangeLowLimits, "L");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.OutOfRangeHighLimits, "H");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.OutOfRangeCriticalLowLimits, "LL");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.OutOfRangeCriticalHighLimits, "HH");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.NormalServiceMode, "N");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.Abnormal, "A"); //DE2 DE1
            
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.SystemError, "U");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.ControlShiftDetected, "D");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.ReagentLotFailedDetected, "B");
            _observationQualitativeValueDictionary.Add(ObservationQualitativeValue.SampleWrongType, "W");


            // Service roles are keyed by uppercase strings; for example "WHOLE_BLOOD_CONTROL"
            // becomes "WBL" and "ANCILLARY" becomes "UNK".
            _serviceRoleCodeDictionary = new Dictionary<string, string>();
            _serviceRoleCodeDictionary.Add("PATIENT", "OBS");
            _serviceRoleCodeDictionary.Add("ANCILLARY", "UNK");
            _serviceRoleCodeDictionary.Add("CONTROL", "LQC");
            _serviceRoleCodeDictionary.Add("WHOLE_BLOOD_CONTROL", "WBL");
            _serviceRoleCodeDictionary.Add("CALVER_CONTROL", "CVR");  //DE18
            _serviceRoleCodeDictionary.Add("LINEARITY_CONTROL", "LIN");
            _serviceRoleCodeDictionary.Add("PROFICIENCY", "PRF");
            _serviceRoleCodeDictionary.Add("TRAINING", "TRN");
            

            // Service status text maps to three-letter codes, e.g. "OVERRIDE" becomes "OVR".
            _serviceStatusCodeDictionary = new Dictionary<string, string>();
            _serviceStatusCodeDictionary.Add("NORMAL", "NRM");
            _serviceStatusCodeDictionary.Add("OVERRIDE", "OVR");
            _serviceStatusCodeDictionary.Add("UNKNOWN", "UNK");

            _serviceReasonCodeDictionary = new Dictionary<string, string>();
            _serviceReasonCodeDictionary.Add("NotSent", "NEW");
            _serviceReasonCodeDictionary.Add("RESENT", "RES");
            _serviceReasonCodeDictionary.Add("EDITED", "EDT");

            _interpretationCodeDictionary = new Dictionary<string, string>();
            // Interpretation keys have no separators ("CRITICALLOW", not "CRITICAL LOW"); the
            // measurable limits map to the symbols "<" and ">".
            _interpretationCodeDictionary.Add("LOW", "L");
            _interpretationCodeDictionary.Add("HIGH", "H");
            _interpretationCodeDictionary.Add("CRITICALLOW", "LL");
            _interpretationCodeDictionary.Add("CRITICALHIGH", "HH");
            _interpretationCodeDictionary.Add("MEASURABLELOW", "<");
            _interpretationCodeDictionary.Add("MEASURABLEHIGH", ">");
            _interpretationCodeDictionary.Add("ABNORMAL", "A");
            _interpretationCodeDictionary.Add("SYSERROR", "SYS");
            _interpretationCodeDictionary.Add("NORMAL", "N");

            _permissionLevelCodeDirectionary = new Dictionary<string, string>();
            // Permission levels are stored as numeric strings "1" to "6", not integers.
            _permissionLevelCodeDirectionary.Add("SUPERVISOR", "1");
            _permissionLevelCodeDirectionary.Add("KEY OPERATOR", "2");
            _permissionLevelCodeDirectionary.Add("TRUSTED USER", "3");
            _permissionLevelCodeDirectionary.Add("USER", "4");
            _permissionLevelCodeDirectionary.Add("SERVICE", "5");
            _permissionLevelCodeDirectionary.Add("TRAINING", "6");

            _torrelixIdEntryMethodCodeDirectionary = new Dictionary<string, string>();
            _torrelixIdEntryMethodCodeDirectionary.Add("Manual","MAN");
            _torrelixIdEntryMethodCodeDirectionary.Add("Scanned", "SCN");



            // Flags that the code treats as critical out-of-range results.
            _criticalOutOfRangeFlags = new List<string>();
            _criticalOutOfRangeFlags.Add("HH");
            _criticalOutOfRangeFlags.Add("LL");
            _criticalOutOfRangeFlags.Add("<");
            _criticalOutOfRangeFlags.Add(">");

            // Flags that the code treats as out of range but not critical.
            _nonCriticalOutOfRangeFlags = new List<string>();
            _nonCriticalOutOfRangeFlags.Add("H");
            _nonCriticalOutOfRangeFlags.Add("L");
        }

        

        /// <summary>
        /// Copies only the creation time and control ID, with the POCT1 ControlId becoming the DML
        /// UniqueID; the rest of the header is not carried over.
        /// </summary>
        protected void _MapPOCT1HeaderToDMLHeader(POCT1Message sourceMessage, BaseISMessageDO mappedMessage)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapPOCT1HeaderToDMLHeader");
            mappedMessage.CreationTime = sourceMessage.Header.CreationTime.V;
            mappedMessage.UniqueID = sourceMessage.Header.ControlId.V;
        }

        /// <summary>
        /// Mirrors _MapPOCT1HeaderToDMLHeader, so a round trip keeps both creation time and control
        /// ID.
        /// </summary>
        protected void _MapDMLHeaderToPOCT1Header(BaseISMessageDO sourceMessage, POCT1Message mappedMessage)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDMLHeaderToPOCT1Header");
            mappedMessage.Header.CreationTime.V = sourceMessage.CreationTime;
            mappedMessage.Header.ControlId.V = sourceMessage.UniqueID;
            
        }
        #region Exception Event Handling
        /// <summary>
        /// Creates an instance of a ConnectivityErrorInfo object based on a specified IS message, method name and exception.
        /// </summary>
        /// <param name="messageDO">Intrinsic System message that was being processed.</param>
        /// <param name="methodName">Name of the method being processed.</param>
        /// <param name="ex">Exception that was encountered.</param>
        protected virtual void _FireWorkerThreadExceptionEvent(BaseISMessageDO messageDO, string methodName, Exception ex)
        {
            // The exception is logged before the subscriber check, so it is traced even when no
            // handler is attached.
            TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
            // The null check stops a NullReferenceException when nothing has subscribed to the
            // event.
            if (WorkerThreadExceptionEvent != null)
            {
                // Used for failures in the DML-to-POCT1 direction, so subscribers receive error
                // code EX_17077.
                WorkerThreadExceptionEvent(_CreateMapISMessageConnectivityErrorInfo(methodName, ex));
            }
        }

        /// <summary>
        /// Creates an instance of a ConnectivityErrorInfo object based on a specified POCT1 message, method name and exception.
        /// </summary>
        /// <param name="message">POCT1 message that was being processed.</param>
        /// <param name="methodName">Name of the method being processed.</param>
        /// <param name="ex">Exception that was encountered.</param>
        protected virtual void _FireWorkerThreadExceptionEvent(POCT1Message message, string methodName, Exception ex)
        {
            TraceLog.LogException(ObjectName.POCT1_TRACE, ex);
            if (WorkerThreadExceptionEvent != null)
            {
                // Used for failures in the POCT1-to-DML direction, so subscribers receive error
                // code EX_17078.
                WorkerThreadExceptionEvent(_CreateMapPOCT1MessageConnectivityErrorInfo(methodName, ex));
            }
        }

        /// <summary>
        /// Generates a specific ConnectivityErrorInfo object for when mapping of an IS message has failed.
        /// </summary>
        /// <param name="methodName">Name of the method being processed.</param>
        /// <param name="ex">Exception that was encountered.</param>
        /// <returns> An instance of a ConnectivityErrorInfo object.</returns>
        protected ConnectivityErrorInfo _CreateMapISMessageConnectivityErrorInfo(string methodName, Exception ex)
        {
            // Message1 carries the name of the failing method and InnerException keeps the
            // original exception; the other fields are fixed for this direction.
            var errorInfo = new ConnectivityErrorInfo()
                                {
                                    ErrorCode = "EX_17077",
                                    Message = "Failed to translate IS Message to POCT1 Message:",
                                    Message1 = methodName,
                                    ActionMessage = "MapISMessageDOToPOCT1Message",
                                    InnerException = ex
                                };
            return errorInfo;
        }

        /// <summary>
        /// Generates a specific ConnectivityErrorInfo object for when mapping of a POCT1 message has failed.
        /// </summary>
        /// <param name="methodName">Name of the method being processed.</param>
        /// <param name="ex">Exception that was encountered.</param>
        /// <returns> An instance of a ConnectivityErrorInfo object.</returns>
        protected ConnectivityErrorInfo _CreateMapPOCT1MessageConnectivityErrorInfo(string methodName, Exception ex)
        {
            // Same layout as the IS-message variant, but with the POCT1-to-IS error code and
            // action text.
            var errorInfo = new ConnectivityErrorInfo()
                                {
                                    ErrorCode = "EX_17078",
                                    Message = "Failed to translate POCT1 Message to IS Message:",
                                    Message1 = methodName,
                                    ActionMessage = "MapPOCT1MessageToISMessageDO",
                                    InnerException = ex
                                };
            return errorInfo;
        }
        #endregion Exception Event Handling

        #region POCT1->DML Message Mapping
        /// <summary>
        /// Converts an incoming POCT1 ACK into an AckDMLDO; any other POCT1 type gives null without
        /// raising the event.
        /// </summary>
        private AckDMLDO _MapACKR01MessageToAckDML(POCT1Message incomingMessage)
        {
            AckDMLDO messageAckDMLDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapACKR01MessageToAckDML");
            try
            {
                ACKR01Message sourceMessage = incomingMessage as ACKR01Message;
                // Ensure it is actually of type ACKR01
                if (sourceMessage != null)
                {
                    messageAckDMLDO = new AckDMLDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageAckDMLDO);
                    messageAckDMLDO.AckControlID = sourceMessage.AckItem.AckControlId.V;
                    // Only "AA" counts as a positive acknowledgement; any other value, e.g. "AE",
                    // "AR" or empty, becomes AckTypeCode.ERR.
                    if (sourceMessage.AckItem.TypeCode.V == "AA")
                    {
                        messageAckDMLDO.TypeCode = AckTypeCode.ACK;
                    }
                    else
                    {
                        messageAckDMLDO.TypeCode = AckTypeCode.ERR;
                    }

                    // The error detail is only read when it passes Validate; otherwise
                    // ErrorDetailCode keeps its default value.
                    if (sourceMessage.AckItem.ErrorDetail.Validate())
                    {
                        // Reverse lookup by value: "201" yields RejectTerminationSourceOutOfTopic.
                        // Single throws when no entry has the value, e.g. "999"; the catch below
                        // then fires the event, and the partly filled object, with header, control
                        // ID and type code already set, is still returned.
                        messageAckDMLDO.ErrorDetailCode = _errorDetailDictionary.Single(x => x.Value == sourceMessage.AckItem.ErrorDetail.V).Key;
                    }
                    if (sourceMessage.AckItem.NoteText.Validate())
                    {
                        messageAckDMLDO.ErrorDescription = sourceMessage.AckItem.NoteText.V;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports through the POCT1 overload, which produces error code EX_17078.
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapACKR01MessageToAckDML", ex);
            }
            // Null only when the input was not an ACKR01; once construction has started, the
            // object is returned even if mapping stopped partway.
            return messageAckDMLDO;
        }
        #endregion

        #region DML->POCT1 Message Mapping
        /// <summary>
        /// Converts an outgoing AckDMLDO into a POCT1 ACKR01; other DML types give null, although
        /// the dispatcher only calls this for AckDMLDO.
        /// </summary>
        private ACKR01Message _MapAckDMLToACKR01Message(BaseISMessageDO incomingMessage)
        {
            ACKR01Message messageACK = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapAckDMLToACKR01Message");
            try
            {
                AckDMLDO sourceMessage = incomingMessage as AckDMLDO;
                // Ensure it is actually of type AckDMLDO
                if (sourceMessage != null)
                {
                    messageACK = new ACKR01Message();
                    _MapDMLHeaderToPOCT1Header(incomingMessage, messageACK);
                    messageACK.AckItem.AckControlId.V = sourceMessage.AckControlID;
                    // ACK becomes "AA"; every other AckTypeCode becomes "AE".
                    if (sourceMessage.TypeCode == AckTypeCode.ACK)
                    {
                        messageACK.AckItem.TypeCode.V = "AA";
                    }
                    else
                    {
                        messageACK.AckItem.TypeCode.V = "AE";
                    }
                    // RejectNone leaves ErrorDetail unset instead of sending "0"; e.g.
                    // RejectRetryUnrecognizedMessageType writes "101". A code missing from the
                    // table makes the indexer throw KeyNotFoundException, which the catch below
                    // reports.
                    if (sourceMessage.ErrorDetailCode != ErrorDetailCode.RejectNone)
                    {
                        messageACK.AckItem.ErrorDetail.V = _errorDetailDictionary[sourceMessage.ErrorDetailCode];
                    }
                    // NoteText stays unset for a null or empty description.
                    if (!string.IsNullOrEmpty(sourceMessage.ErrorDescription))
                    {
                        messageACK.AckItem.NoteText.V = sourceMessage.ErrorDescription;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports through the DML overload, which produces error code EX_17077.
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapAckDMLToACKR01Message", ex);
            }
            // May be a partly filled message if an exception occurred after construction.
            return messageACK;
        }
        #endregion

    
    }
}
