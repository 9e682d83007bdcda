/*
 * Holds the shared names, codes and display labels for test records, their flags, result and
 * transfer statuses, reagent tracking and device types, plus a few lookups between them. Values
 * declared const are compiled into every caller as literals, while the static string fields are
 * computed once, when the type is first used, from GlobalMgr.Localize or from enum member names.
 * Static fields are initialized in the order they appear, so a static that reads another static
 * (not a const) must come after it. Each lookup method reads a private dictionary and returns null
 * when the key is absent, and GetFlagResourceName falls back to a generic alert label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public class TestRecordConstants
    {
        public const string FollowUp = "FollowUp";
        // UI display element types
        public const string ElementType_Checkbox = "checkbox";
        public const string ElementType_Textbox = "textbox";

        public const string Param_TestTime = "TestTime";

        // Test Record form user commands
        public const string UsrCmd_InitialLoad = "InitialLoad";
        public const string UsrCmd_LoadDetail = "LoadDetail";
        public const string UsrCmd_SaveControlConfig = "SaveControlConfig";
        public const string UsrCmd_Acknowledge = "Acknowledge";
        public const string UsrCmd_LoadCannedCommentsList = "LoadCannedCommentsList";
        public const string UsrCmd_UpdateInsertCannedComment = "UpdateInsertCannedComment";
        public const string UsrCmd_LoadCommentsList = "LoadCommentsList";
        public const string UsrCmd_LoadComboFilterConfig = "LoadComboFilterConfig";
        public const string UsrCmd_ApplyComboFilter = "ApplyComboFilter";
        public const string UsrCmd_SaveComboFilter = "SaveComboFilter";
        public const string UsrCmd_ApplySavedComboFilter = "ApplySavedComboFilter";
        public const string UsrCmd_DeleteSavedComboFilter = "DeleteSavedComboFilter";
        public const string UsrCmd_Export = "Export";
        public const string UsrCmd_UpdateOrderNum = "UpdateOrderNum";
        public const string UsrCmd_UpdatePatientID = "UpdatePatientID";
        public const string UsrCmd_SendToLIS = "SendToLIS";
        public const string UsrCmd_ResendToLIS = "ResendToLIS";
        public const string UsrCmd_ExlusionInclusion = "ExlusionInclusion";
        public const string UsrCmd_GetExclusionStatus = "GetExclusionStatus";
        public const string UsrCmd_GetLeveyJenningsDTO = "GetLeveyJenningsDTO";
        public const string UsrCmd_GetLeveyJenningsDTOByAlert = "GetLeveyJenningsDTOByAlert";
        public const string UsrCmd_SetLJNewReferenceData = "SetLJNewReferenceData";
        // Test Record Constants
        public const string RepeatTest_Keyword = "RepeatTestKeyword";

        // Display text used when exporting to CSV
        public const string TestMsg_ExportTests = "Msg_ExportTests";
        public const string TestMsg_InstallExcel = "Msg_InstallExcel";

        /// <summary>
        /// The literal text "NULL" is a four-letter string, not a null reference, so a null check
        /// will not match it and a string comparison will not match a real null.
        /// </summary>
        public const string TestResultValue_NULL = "NULL";
        public const string TestStatus_Multiple = "multiple_flags";
        /// <summary>
        /// Holds the same literal as FlagName_LISPending, so code comparing against either constant
        /// matches the same stored values.
        /// </summary>
        public const string TestStatus_FailedLIS = "LIS-SEND_FAILED";
        public const string TestStatus_RepeatTest = "repeatTest";
        public const string TestStatus_InvalidCert = "invalidCert";
        public const string FlagType_General = "General_Flags";
        /// <summary>
        /// Unlike FlagType_General, this value and the QC one contain a space rather than an
        /// underscore, and comparisons against them must match exactly.
        /// </summary>
        public const string FlagType_OutOfRange = "Range Flags";
        public const string FlagType_QCFlag = "QC Flags";
        public const string FlagType_DeviceLockoutQCTests = "DeviceLockoutQCTests";
        /// <summary>
        /// These two share their literals with FlagName_OutOfNormalRange and
        /// FlagName_OutOfCriticalRange below, and GetFlagResourceName's "OutOfCriticalRange" case
        /// matches the critical one.
        /// </summary>
        public const string FlagOutOfRange_CriticalRange = "OutOfCriticalRange";
        public const string FlagOutOfRange_NormalRange = "OutOfNormalRange";

        public const string FlagName_InvalidPID = "INVALID_PATIENTID";
        public const string FlagName_OutOfRange = "OutOfRange";
        public const string FlagName_OutOfNormalRange = "OutOfNormalRange";
        public const string FlagName_OutOfCriticalRange = "OutOfCriticalRange";
        public const string FlagName_RepeatTest = "REPEATED_TEST";
        public const string FlagName_LISPending = "LIS-SEND_FAILED";
        public const string FlagName_UserRejected = "UserRejected";
        public const string FlagName_PatientIDNotConfirmed = "PatientIDNotConfirmed";
        public const string FlagName_OperatorIDNotConfirmed = "OperatorIDNotConfirmed";
        public const string FlagName_Low = "LOW";
        public const string FlagName_High = "HIGH";
        public const string FlagName_CriticalLow = "CRITICALLOW";
        public const string FlagName_CriticalHigh = "CRITICALHIGH";
        public const string FlagName_QCFailed = "QCFAILED";
        public const string FlagName_InvalidOperatorID = "INVALID_OPERATORID";
        public const string FlagName_OperatorCertExpired = "OPERATOR_CERT_EXPIRED";
        public const string FlagName_CartridgeExpired = "CARTRIDGEEXPIRED";
        public const string FlagName_MeasuableLow = "MEASURABLELOW";
        public const string FlagName_MeasuableHigh = "MEASURABLEHIGH";

        /// <summary>
        /// Each of these labels is resolved once, at type initialization, so they carry whatever
        /// text GlobalMgr.Localize returned at that moment.
        /// </summary>
        public static string TestStatus_OutOfRange = GlobalMgr.Localize("OutOfRange");
        public static string TestStatus_OutOfCriticalRange = GlobalMgr.Localize("CriticalRangeAlert");
        public static string TestStatus_InvalidPatient = GlobalMgr.Localize("InvalidPatientID");
        public static string TestStatus_RejectedResultsLIS = GlobalMgr.Localize("RejectedResultsLIS");
        public static string TestStatus_RejectedResultsUser = GlobalMgr.Localize("UserRejectedResults");
        public static string TestStatus_PatientIDNotConfirmed = GlobalMgr.Localize("PatientIDNotConfirmed");
        public static string TestStatus_OperatorIDNotConfirmed = GlobalMgr.Localize("OperatorIDNotConfirmed");
        /// <summary>
        /// The stored value for an unacknowledged flag is the word "New", not "Unacknowledged", so
        /// status checks must compare against this constant.
        /// </summary>
        public const string FlagStatus_Unacknowledged = "New";
        public const string FlagStatus_Acknowledged = "Acknowledged";
        /// <summary>
        /// ToString on a named enum value returns the member name, so these two hold the same text
        /// as TestTransferStatus_LISRejected and TestTransferStatus_LISNoResPonse below. Because
        /// they are static rather than const, they cannot be switch case labels.
        /// </summary>
        public static string FlagName_LISRejected = TransferStatusFlag.Rejected.ToString();
        public static string FlagName_LISNoResponse = TransferStatusFlag.NoResponse.ToString();
        public static string FlagName_QCFailed_Label = GlobalMgr.Localize("FailedQC");

        public const string Alert_Key = "Alert";
        public const string Alert_Yes = "Yes";
        public const string Alert_No = "No";
        public const string Excluded_Yes = "Yes";
        public const string Excluded_No = "No";
        public const string Excluded_Key = "Excluded";

        /// <summary>
        /// These IDs are enum member names, while the matching ...Label fields further down hold
        /// the localized text shown for them.
        /// </summary>
        public static string TestTransferStatus_LISNotSent = TransferStatusFlag.NotSent.ToString();
        public static string TestTransferStatus_LISSent = TransferStatusFlag.Sent.ToString();
        public static string TestTransferStatus_LISRejected = TransferStatusFlag.Rejected.ToString();
        public static string TestTransferStatus_LISNoResPonse = TransferStatusFlag.NoResponse.ToString();
        public static string TestTransferStatus_LISNoResPonse_Label = GlobalMgr.Localize("RSK_NoResponseFromHost");
        /// <summary>
        /// These two are plain literals rather than enum names, so they do not come from
        /// TransferStatusFlag.
        /// </summary>
        public static string TestTransferStatus_LISCommTimedout = "Communication Timeout";
        public static string TestTransferStatus_LISAppTimedout = "Application Timeout";
        public static string TestTransferStatus_LISSentFailed = TransferStatusFlag.SentFailed.ToString();
        public static string TestTransferStatus_NotSelectedToSendToLIS = TransferStatusFlag.NotSelectedToSendToLIS.ToString();
        public static string TestTransferStatus_LISPending = TransferStatusFlag.LISPending.ToString();
        public static string TestTransferStatus_DeviceRejected = TransferStatusFlag.DeviceRejected.ToString();
        public static string TestTransferStatus_LabToRepeat = TransferStatusFlag.TestLabToRepeat.ToString();
        public static string TestTransferStatus_Queued = TransferStatusFlag.Queued.ToString();
        public static string TestTransferStatus_AwaitingResponse = TransferStatusFlag.AwaitingResponse.ToString();
        public static string TestTransferStatus_LISWaitForResponse = TransferStatusFlag.WaitForResponse.ToString();
        public static string TestTransferStatus_LISInterfaceRejected = GlobalMgr.Localize("InterfaceRejected");
        public static string TransferStatusType_LIS = TransferStatusType.LIS.ToString();
        public static string TestTransferStatus_LISNotSentLabel = GlobalMgr.Localize("NotSent");
        public static string TestTransferStatus_LISSentLabel = GlobalMgr.Localize("Sent");
        public static string TestTransferStatus_LISRejectedLabel = GlobalMgr.Localize("Rejected");
        public static string TestTransferStatus_NotSelectedToSendToLISLabel = GlobalMgr.Localize("Discarded");
        public static string TestTransferStatus_LISPendingLabel = GlobalMgr.Localize("LISPending");
        public static string TestTransferStatus_DeviceRejectedLabel = GlobalMgr.Localize("DeviceRejected");
        public static string TestTransferStatus_QueuedLabel = GlobalMgr.Localize("Queued");
        public static string TestTransferStatus_AwaitingResponseLabel = GlobalMgr.Localize("AwaitingResponse");
        /// <summary>
        /// Pairs each stored transfer-status ID with its localized label. It reads the static
        /// fields declared above, which is why it must stay below them, or its IDs and labels would
        /// be null. It holds six entries: NotSent, Sent, Rejected, LISPending, AwaitingResponse and
        /// NotSelectedToSendToLIS. Statuses such as Queued or DeviceRejected have labels above but
        /// are not part of it.
        /// </summary>
        public static DataElement[] TestTransferStatus =
        {
            new DataElement{ID=TestTransferStatus_LISNotSent, Label=TestTransferStatus_LISNotSentLabel},
            new DataElement{ID=TestTransferStatus_LISSent, Label=TestTransferStatus_LISSentLabel},
            new DataElement{ID=TestTransferStatus_LISRejected, Label=TestTransferStatus_LISRejectedLabel},
            new DataElement{ID=TestTransferStatus_LISPending, Label=TestTransferStatus_LISPendingLabel},
            new DataElement{ID=TestTransferStatus_AwaitingResponse, Label=TestTransferStatus_AwaitingResponseLabel},
            new DataElement{ID=TestTransferStatus_NotSelectedToSendToLIS, Label=TestTransferStatus_NotSelectedToSendToLISLabel}
        };

        /// <summary>
        /// TestType_Control and QCSpecimenType_Control share "CONTROL", and both proficiency
        /// constants share "PROFICIENCY". The calibration-verification pair differs:
        /// "CALVER_CONTROL" as a test type but "CALVER" as a specimen type.
        /// </summary>
        public const string TestType_Patient = "PATIENT";
        public const string TestType_Control = "CONTROL";
        public const string TestType_CalVer = "CALVER_CONTROL";
        public const string QCSpecimenType_Control = "CONTROL";
        public const string QCSpecimenType_Calver = "CALVER";
        public const string QCSpecimenType_Proficiency = "PROFICIENCY";
        public const string TestType_Linearity = "LINEARITY_CONTROL";
        public const string TestType_Proficiency = "PROFICIENCY";
        public const string TestType_EQC = "EQC";
        public const string TestType_TRAINING = "TRAINING";
        public const string TestType_WholeBlood = "WHOLE_BLOOD_CONTROL";
        public const string TestType_UNKNOWN = "UNKNOWN";

        public const string TestMethod_iSTAT = "i-STAT";

        public const string AnalyteGroupTitle_MeasuredAt37 = "MeasuredAt37";
        public const string AnalyteGroupTitle_CalculatedAtPT = "CalculatedAtPT";

        public const string TestError_QualityCheckCode = "QUALITYCHECKCODE";

        public const int TestRecordHistoryMax = 3;

        // Acknowledge status for QC results
        public static string Failed_Status_Label = GlobalMgr.Localize("Failed");
        public static string Passed_Status_Label = GlobalMgr.Localize("Passed");
        /// <summary>
        /// These are static rather than const, so they are assigned during type initialization.
        /// LocalizeableResultStatus reads Failed_Status, which works only because it is declared
        /// above that dictionary.
        /// </summary>
        public static string Failed_Status = "Failed";
        public static string Passed_Status = "Passed";

        public const string QCResultStatus_Passed = "Passed";
        public const string QCResultStatus_Failed = "Failed";
        /// <summary>
        /// Both unassessed and undetermined results use the same "--" text, so a stored "--" cannot
        /// tell them apart.
        /// </summary>
        public const string QCResultStatus_Value_Unassessed = "--";
        public const string QCResultStatus_Undetermined = "--";
        /// <summary>
        /// "NA" and "N/A" are distinct strings, and LocalizeableResultStatus maps the slashed form
        /// onto "NA".
        /// </summary>
        public const string QCResultStatus_NA = "NA";
        public const string QCResultStatus_NSlashA = "N/A";

        /// <summary>
        /// Maps a stored result status to the key used for its localized text. Every entry maps to
        /// itself except "N/A", which maps to "NA". Its seven keys must stay distinct, because a
        /// duplicate in a collection initializer throws during type initialization and makes the
        /// whole class unusable. For example, adding QCResultStatus_Failed would repeat "Failed",
        /// which is already present through Failed_Status. The PatientResultStatus constants it
        /// uses are declared later, but as consts they are already set.
        /// </summary>
        public static IDictionary<string, string> LocalizeableResultStatus = new Dictionary<string, string>() 
        { 
            { QCResultStatus_Passed, QCResultStatus_Passed }, { Failed_Status, Failed_Status }, 
            { QCResultStatus_NSlashA, QCResultStatus_NA }, { PatientResultStatus_NoApplicable, PatientResultStatus_NoApplicable },
            { PatientResultStatus_Accepted, PatientResultStatus_Accepted }, { PatientResultStatus_Rejected, PatientResultStatus_Rejected },
            { PatientResultStatus_NoResponse, PatientResultStatus_NoResponse }
        };

        // Patient ID in utility page
        public const string PatientResultStatus_Accepted = "Accepted";
        public const string PatientResultStatus_Rejected = "Rejected";
        public const string PatientResultStatus_NoResponse = "NoResponse";
        /// <summary>
        /// The stored text is "NotApplicable", although the field name reads differently.
        /// </summary>
        public const string PatientResultStatus_NoApplicable = "NotApplicable";

        // Values for iSTAT Analyzer
        public static string iSTAT_Passed_Status = "PASS";
        /// <summary>
        /// The analyzer reports "PASS" and "FAIL", which do not equal the "Passed" and "Failed"
        /// statuses above under an exact comparison.
        /// </summary>
        public static string iSTAT_Failed_Status = "FAIL";

        public static string TestRecord_OperatorInputType_Scanned = "Scanned";
        public static string TestRecord_OperatorInputType_Manual = "Manual";

        public const string AnalyteRange_Normal = "Normal";
        public const string AnalyteRange_Action = "Action";
        public const string AnalyteRange_Critical = "Critical";
        public const string AnalyteRange_Measurable = "Measurable";
        public const string QCLevel_L = "L";
        public const string QCLevel_N = "N";
        public const string QCLevel_H = "H";

        #region Cartridge/Device Setting type
        /// <summary>
        /// Several cartridge names contain '+' or '/' characters, which are part of the value and
        /// must be matched literally.
        /// </summary>
        public const string CartridgeType_CBC = "CBC+";
        public const string CartridgeType_G3 = "G3+";
        public const string CartridgeType_Six = "6+";
        public const string CartridgeType_PT = "PT/INR";
        public const string CartridgeType_Crea = "Crea";
        public const string CartridgeType_CG8 = "CG8+";
        public const string CartridgeType_Simulator = "Simulator";
        public const string CartridgeType_Simulator_PanelCode = "0F";
        public const string CartridgeType_CytebexGluStrip = "CytebexGluStrip";
        public const string CartridgeType_CytebexKetoneStrip = "CytebexKetoneStrip";
        public const string QCC_CartridgeHandling = "CartridgeHandling";
        public const string QCC_InsufficientSample = "InsufficientSample";
        public const string QCC_OverfilledCartridge = "OverfilledCartridge";
        public const string QCC_UnabletoPositionSample = "UnabletoPositionSample";
        public const string QCC_UnderfilledCartridge = "UnderfilledCartridge";
        public const string QCC_Environment = "Environment";
        public const string QCC_Other = "Other";
        public const string QCC_ThermalContact = "ThermalContact";
        #endregion

        #region RCM status validation result
        public const string QCC_F = "F";
        public const string QCC_N = "N";

        // RCM Information Screen  
        // Undefined/Quaratined/Rejected - No testing is permitted
        // Accepted - Ability to do initial acceptance procedure or Periodic QC
        // Received - Ability to do initial acceptance procedure or Periodic QC
        public const string RCMStatus_Undefined = "Undefined";
        /// <summary>
        /// "Reject" and "Rejected" are two separate status values, so a check against one does not
        /// catch the other.
        /// </summary>
        public const string RCMStatus_Quarantined = "Quarantined";
        public const string RCMStatus_Reject = "Reject";
        public const string RCMStatus_Rejected = "Rejected";
        // Accepted - Shipment is available for testing.  Calibration verification and device checks 
        // can be performed without limitation.  Patient samples can be run
        public const string RCMStatus_Accepted = "Accepted";
        // Received - Shipment is available for testing, however patient samples cannot be run until after 
        // the initial QC testing within grace period is completed.  Quality Control and device checks can
        // be completed within grace period without limitations.
        public const string RCMStatus_Received = "Received";

        // Excluded - Test was excluded from reports
        public const string RCMStatus_Excluded = "EXCLUDE";

        // QCO - Only QC tests can be performed 
        public const string RCMStatus_QCO = "QCO";
        // RejectedDueToInitialQCFailure - return to DAS/Compliance
        public const string RCMStatus_REJ = "REJ";
        /// <summary>
        /// Likewise "QCO" and "QCOnly" are distinct values for the QC-only state.
        /// </summary>
        public const string RCMStatus_QCOnly = "QCOnly";
        public const string RCMStatus_PendingAcceptance = "PendingAcceptance";
        public const string RCMStatus_Expired = "Expired";

        // Initial Acceptance Procedure
        public const string RCMPhase_Initial = "Initial";
        public const string RCMPhase_Periodic = "Periodic";

        // RCM Tracking Screen
        public const string RCMTrackStatus_Received = "Received";
        public const string RCMTrackStatus_InitProgress = "InitProgress";
        public const string RCMTrackStatus_InitQCOnly = "InitQCOnly";
        public const string RCMTrackStatus_AcceptancePending = "AcceptancePending";
        public const string RCMTrackStatus_Accepted = "Accepted";

        public const string RCMTrackStatus_PeriodicVerifyQC = "PeriodicVerifyQC";

        // Grace Period  RCM status occur upon initial acceptance
        // There are 3 Grace Period 
        public const string RCMTrackStatus_GracePeriodQCVerify = "GracePeriodQCVerify";
        public const string RCMTrackStatus_GracePeriodQCOnly = "GracePeriodQCOnly";
        public const string RCMTrackStatus_RMTempExpQCOnly = "RMTempExpQCOnly";

        public const string RCMTrackStatus_ManufExpired = "ManufExpired";

        // Quarantined
        public const string RCMTrackStatus_Quarantine = "Quarantine";
        public const string RCMTrackStatus_Rejected = "Rejected";
        #endregion

        /// <summary>
        /// These labels are constant literals rather than localized text, unlike most other labels
        /// in this class.
        /// </summary>
        public const string RCMTemperature_Pass_Label = "Pass";
        public const string RCMTemperature_Fail_Label = "Fail";
        public const string RCMTemperature_NA_Label = "N/A";
        public const string RCMTemperature_Unknown_Label = "Unknown";
        public const string RCMTemperature_Undefined = "Undefined";

        /// <summary>
        /// The temperature option IDs are numeric strings "1" through "4", paired one to one with
        /// the labels above in RCMTemperatureOptions.
        /// </summary>
        public const string RCMTemperature_Pass_ID = "1";
        public const string RCMTemperature_Fail_ID = "2";
        public const string RCMTemperature_NA_ID = "3";
        public const string RCMTemperature_Unknown_ID = "4";

        /// <summary>
        /// Builds the temperature choices in the order Pass, Fail, N/A, Unknown, with Unknown alone
        /// marked IsDefault. Because it uses only consts, its position in the file does not affect
        /// its values.
        /// </summary>
        public static DataElement[] RCMTemperatureOptions =
        {
            new DataElement{ID=RCMTemperature_Pass_ID, Label = RCMTemperature_Pass_Label},
            new DataElement{ID=RCMTemperature_Fail_ID, Label = RCMTemperature_Fail_Label},
            new DataElement{ID=RCMTemperature_NA_ID, Label = RCMTemperature_NA_Label},
            new DataElement{ID=RCMTemperature_Unknown_ID, Label = RCMTemperature_Unknown_Label, IsDefault=true},
        };

        /// <summary>
        /// Tab labels are localized once at type initialization, like the other static labels.
        /// </summary>
        public static string TestResultsTab_Label = GlobalMgr.Localize("TestResults");
        public static string DetailsTab_Label = GlobalMgr.Localize("Details");
        public static string StatNotesTab_Label = GlobalMgr.Localize("StatNote");
        public static string ExtraDataTab_Label = GlobalMgr.Localize("ExtraData");
        public static string AuditTrailTab_Label = GlobalMgr.Localize("AuditTrail");
        public static string CommentsTab_Label = GlobalMgr.Localize("Comments");
        public static string ResultNotesTab_Label = GlobalMgr.Localize("ResultNotes");
        public static string NotesTab_Label = GlobalMgr.Localize("Notes");
        public static string CriticalCallbackTab_Label = GlobalMgr.Localize("CriticalCallback");
        public static string EnvTab_Label = GlobalMgr.Localize("Env");
        public static string InternalSimTab_Label = GlobalMgr.Localize("InternalSimulator");
        public static string QCResultsTab_Label = GlobalMgr.Localize("ControlResults");
        public static string QualityCodeTab_Label = GlobalMgr.Localize("QualityCode");
        public static string ThermalProbeCheckTab_Label = GlobalMgr.Localize("ThermalProbeCheck");

        public static string Analyte_Title = GlobalMgr.Localize("Analyte_Title");
        public static string Value_Title = GlobalMgr.Localize("Value_Title");
        public static string Unit_Title = GlobalMgr.Localize("Unit_Title");
        public static string Range_Title = GlobalMgr.Localize("Range_Title");
        public static string Flag_Title = GlobalMgr.Localize("Flag_Title");

        public static string ControlLotNum_label = GlobalMgr.Localize("Control");
        public static string CalVerKitNum_Label = GlobalMgr.Localize("CalverKitNum");
        public static string ProficiencyID_Label = GlobalMgr.Localize("ProficiencyID");
        public static string SimulatorID_Label = GlobalMgr.Localize("SimulatorID");
        public static string ExcludeFromReports_Label = GlobalMgr.Localize("ExcludeFromReports");
        public static string TestType_CalVer_Label = GlobalMgr.Localize("CalVer");

        /// <summary>
        /// Turns a flag name as stored into localized alert text. A name equal to
        /// FlagName_LISNoResponse is handled by an if before the switch, because that field is not
        /// a constant and cannot be a case label. The switch then matches exact, case-sensitive
        /// literals. Anything else, including null or names such as "LOW" or "OutOfNormalRange",
        /// falls to the default and yields the "UndefinedAlert" text. For example,
        /// "OutOfCriticalRange" yields the "CriticalRangeAlert" text, and "INVALID_PATIENTID"
        /// yields "InvalidPIDAlert".
        /// </summary>
        public static string GetFlagResourceName(string dbFlagName)
        {
            string internalResName = "";

            if (dbFlagName == FlagName_LISNoResponse)
            {
                return GlobalMgr.Localize("NoResponseFromHost");
            }

            switch (dbFlagName)
            {
                // The literal "Rejected" also equals the LIS rejected flag name, the patient
                // status and the RCM rejected status, so any of those values reaches this case.
                case "Rejected":
                    internalResName = GlobalMgr.Localize("RejectedByLISAlert");
                    break;
                case FlagName_InvalidPID:
                    internalResName = GlobalMgr.Localize("InvalidPIDAlert");
                    break;
                case FlagName_OutOfRange:
                    internalResName = GlobalMgr.Localize("OutOfRangeAlert");
                    break;
                // This literal gives the same result as the early return above, so a flag stored
                // under either name gets the no-response text.
                case "NoResponseFromHost":
                    internalResName = GlobalMgr.Localize("NoResponseFromHost");
                    break;
                case FlagName_UserRejected:
                    internalResName = GlobalMgr.Localize("UserRejectedResults");
                    break;
                case "OutOfCriticalRange":
                    internalResName = GlobalMgr.Localize("CriticalRangeAlert");
                    break;
                case FlagName_QCFailed:
                    internalResName = GlobalMgr.Localize("QCFAILEDAlert");
                    break;
                default:
                    internalResName = GlobalMgr.Localize("UndefinedAlert");
                    break;
            }
            return internalResName;
        }

        public static string AnalyteName_PRDLT = "PRDLT";
        public static string AnalyteName_TBIinterp = "TBI-interp";
        /// <summary>
        /// Keys are the raw analyte codes, and values are their localized display names, resolved
        /// once at type initialization.
        /// </summary>
        private static IDictionary<string, string> _AnalyteName2LocalizedDisplayName = new Dictionary<string, string>() 
        {
            { AnalyteName_PRDLT, GlobalMgr.Localize("ProbeDelta") },
            { AnalyteName_TBIinterp, GlobalMgr.Localize("TBI_Interpretation") },
        };
        /// <summary>
        /// Checks the key first and then indexes the dictionary, so an unknown name returns null
        /// instead of throwing. The match uses the default comparer, which is exact and
        /// case-sensitive: "PRDLT" gives the localized probe-delta name, while "prdlt" gives null.
        /// A null name reaches the dictionary's key lookup, which rejects null keys with an
        /// exception.
        /// </summary>
        public static string LookupLocalizedDisplayNameByAnalyteName(string analyteName)
        {
            if (_AnalyteName2LocalizedDisplayName.Keys.Contains(analyteName))
            {
                return _AnalyteName2LocalizedDisplayName[analyteName];
            }
            return null;
        }

        // Hardcoded values for TBI analytes
        public static string AnalyteVal_TBIElevated = "(+)";
        /// <summary>
        /// The values include the parentheses, and the "not elevated" value includes a space
        /// between them, so result text must match these characters exactly to be translated by
        /// LookupLocalizedValByAnalyteVal.
        /// </summary>
        public static string AnalyteVal_TBINotElevated = "( )";
        /// <summary>
        /// These critical-callback field labels are localized once at type initialization.
        /// </summary>
        public static string CriticalNote_NotifiedCaregiver = GlobalMgr.Localize("CaregiverID");
        public static string CriticalNote_ReadBack = GlobalMgr.Localize("ReadBackConfirm");
        public static string CriticalNote_NotifiedDateTime = GlobalMgr.Localize("DateTimeofCallback");
        public static string CriticalNote_Comment = GlobalMgr.Localize("NotificationComment");

        public static string CriticalNote_PatientName = GlobalMgr.Localize("PatientName");

        /// <summary>
        /// Maps the two literal TBI result values to their localized wording.
        /// </summary>
        private static IDictionary<string, string> _AnalyteVal2LocalizedVal = new Dictionary<string, string>()
        {
            { AnalyteVal_TBIElevated, GlobalMgr.Localize("TBI_Elevated") },
            { AnalyteVal_TBINotElevated, GlobalMgr.Localize("TBI_NotElevaated") }
        };
        /// <summary>
        /// Returns the localized wording for a known TBI value and null for any other value, so
        /// callers must keep the raw value when null comes back. For example, "(+)" maps to the
        /// elevated text, while "(+ )" returns null.
        /// </summary>
        public static string LookupLocalizedValByAnalyteVal(string analyteVal)
        {
            if (_AnalyteVal2LocalizedVal.Keys.Contains(analyteVal))
            {
                return _AnalyteVal2LocalizedVal[analyteVal];
            }
            return null;
        }

        // Values for test annoation type
        public const string TestAnnotationType_Reivew = "REVIEW";
        /// <summary>
        /// Annotation type codes mix casing and abbreviations, such as "Device", "DSN" and "CMT",
        /// and are compared as exact strings.
        /// </summary>
        public const string TestAnnotationType_Device = "Device";
        public const string TestAnnotationType_HIS = "HIS";
        public const string TestAnnotationType_STATNote = "STATNote";
        public const string TestAnnotationType_DECustom = "DECustom";
        public const string TestAnnotationType_AMRFlag = "AMRFlag";
        public const string TestAnnotationType_DeviceSerialNo = "DSN";
        public const string TestAnnotationType_ResultNotes = "ResultNote";
        public const string TestAnnotationType_CriticalNotes = "CriticalNote";
        public const string TestAnnotationType_Notes = "CMT";
        public const string TestAnnotationType_Env = "ENV";

        public const string TestAnnotationType_InternalSim = "InternalSIM";
        public const string TestAnnotationType_Other = "Other";
        public const string TestAnnotationType_QCC = "QCC";
        public const string TestAnnotationType_QCCExtraData = "QCCExtraData";
        public const string TestAnnotationType_TIMESTAMP = "TIMESTAMP";    

        public const string TestAnnotationDescType_PanelNotes = "PanelNotes";
        public const string TestAnnotationDescType_AnalyteNotes = "AnalyteNotes";

        // OOR flags: result_ind
        // Normal [N], Less [L], Greater [H], Critical low [LL], Critical high [HH]
        // Measurable Range Low [<] / High [>], Clinical Range Low [<=] or High [>=]
        public const string OORCode_N = "N";
        public const string OORCode_L = "L";
        public const string OORCode_H = "H";
        public const string OORCode_LL = "LL";
        public const string OORCode_HH = "HH";

        /// <summary>
        /// These symbolic codes sit alongside the letter codes above for the measurable and
        /// clinical range boundaries.
        /// </summary>
        public const string OORCode_Less = "<";
        public const string OORCode_Greater = ">";
        public const string OORCode_LessEqual = "<=";
        public const string OORCode_GreaterEqual = ">=";

        // Suppliment data type for Env... 
        public const string Env_Temperature = "Temperature";
        /// <summary>
        /// Names for the supplementary environment values attached to a test.
        /// </summary>
        public const string Env_Pressure = "Pressure";
        public const string Env_Voltage = "Voltage";
        public const string Env_CLEW_Name = "CLEW_Name";
        public const string Env_PrefName = "PrefName";
        public const string Env_PrefGuid = "PrefGuid";
        public const string Env_mmAppName = "mmAppName";
        public const string Env_CoreSftName = "CoreSftName";
        public const string Env_FluidCode = "FluidCode";
        public const string Env_SensorCode = "SensorCode";

        public const string EVAS = "EVAS";

        public const string EVASNAME = "EVASNAME";

        public const string Software = "Software";
        public const string Sex = "Sex";

        // Result Notes type PTM
        public const string ResultNote_PTM = "PTM";
        // Values for processing service notes
        public const string ServiceNotes_ResultID = "ResultID";
        public const string ServiceNotes_UniqueAPOCID = "APOCID";

        // Values for processing test items notes
        public const string TestItemsNotes_Note = "Note";

        public const string ManufacturerID = "ManufacturerID";
        public const string ProductID = "ProductID";
        public const string BiologicalSex = "Biological Sex";

        /// <summary>
        /// The codes that test types convert to through LookupAccuCheckTestTypeByDMTestType.
        /// </summary>
        public const string AccuChekTestType_Patient = "PG";
        public const string AccuChekTestType_Control = "CG";
        public const string AccuChekTestType_CalVer = "CL";
        public const string AccuChekTestType_Proficiency = "CP";
        /// <summary>
        /// The default reagent lot limits are stored as strings, so callers must parse them. They
        /// form a low window of 20 to 50 and a high window of 250 to 340.
        /// </summary>
        public const string ReagentLotDefaultLowStartLimit = "20";
        public const string ReagentLotDefaultLowEndlimit = "50";
        public const string ReagentLotDefaultHighStartLimit = "250";
        public const string ReagentLotDefaultHignEndLimit = "340";

        /// <summary>
        /// The reagent type codes are numeric strings used as dictionary values, not as integers.
        /// </summary>
        public const string AccuChekReagentType_Patient = "2";
        public const string AccuChekReagentType_Control = "3";
        public const string AccuChekReagentType_CalVer = "4";

        /// <summary>
        /// Maps four test types to their test-type codes. Because TestType_Control and
        /// QCSpecimenType_Control share "CONTROL", either one maps to "CG". QCSpecimenType_Calver
        /// ("CALVER") does not equal TestType_CalVer ("CALVER_CONTROL"), so it finds no entry.
        /// </summary>
        private static IDictionary<string, string> _DMTestType2AccuChekTestType = new Dictionary<string, string>()
        {
            { TestType_Patient, AccuChekTestType_Patient },
            { TestType_Control, AccuChekTestType_Control },
            { TestType_CalVer, AccuChekTestType_CalVer },
            { TestType_Proficiency, AccuChekTestType_Proficiency }
        };
        /// <summary>
        /// Holds only three entries; proficiency has a test-type code but no reagent-type code
        /// here.
        /// </summary>
        private static IDictionary<string, string> _DMTestType2AccuChekReagentType = new Dictionary<string, string>()
        {
            { TestType_Patient, AccuChekReagentType_Patient },
            { TestType_Control, AccuChekReagentType_Control },
            { TestType_CalVer, AccuChekReagentType_CalVer },
        };

        /// <summary>
        /// Returns null for any type outside the map, such as "TRAINING" or "EQC". For example,
        /// "PROFICIENCY" returns "CP".
        /// </summary>
        public static string LookupAccuCheckTestTypeByDMTestType(string type)
        {
            if (_DMTestType2AccuChekTestType.Keys.Contains(type))
            {
                return _DMTestType2AccuChekTestType[type];
            }
            return null;
        }
        /// <summary>
        /// Returns null for types outside the three entries. For example, "PROFICIENCY" returns
        /// null here, even though the test-type lookup returns "CP" for it, so callers must handle
        /// the two results independently.
        /// </summary>
        public static string LookupAccuCheckReagentTypeByDMTestType(string type)
        {
            if (_DMTestType2AccuChekReagentType.Keys.Contains(type))
            {
                return _DMTestType2AccuChekReagentType[type];
            }
            return null;
        }
        /// <summary>
        /// These are the inclusive-looking bounds 2 and 600 for a repeat interval; the check that
        /// enforces them is made by the code that reads these constants.
        /// </summary>
        public const int RepeatIntervalMinValue = 2;
        public const int RepeatIntervalMaxValue = 600;
    }
}
