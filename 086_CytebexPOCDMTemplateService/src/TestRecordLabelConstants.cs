/*
 * Provides the captions for displaying patient and QC test records. Most are translated strings
 * fetched from GlobalMgr.Localize once at type initialization. The rest are raw validation keys
 * held as consts and ready-made HTML icon snippets for ID and lot-number validation results. The
 * consts and the snippets share key text: the const ValidationConfirmed and the tooltip of
 * ValidationCode_Pass both come from "PassedIDValidation". Several fields read the same key and
 * therefore hold identical text.
 */
using System;

using Cytebex.POC.DM.GlobalServerManagement;


namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Every member is static or const; field initializers run in declaration order, and a throw
    /// from Localize for any key makes every later use of the class fail with
    /// TypeInitializationException.
    /// </summary>
    public class TestRecordLabelConstants
    {
        /// <summary>
        /// In most entries the key literal matches the field name, but renaming a field leaves its
        /// lookup key unchanged unless the string literal is edited too.
        /// </summary>
        public static string PatientID = GlobalMgr.Localize("PatientID");
        public static string PatientName = GlobalMgr.Localize("PatientName");
        public static string DateBirth = GlobalMgr.Localize("DateBirth");
        public static string Gender = GlobalMgr.Localize("Gender");
        public static string Unacknowledged = GlobalMgr.Localize("Unacknowledged");
        public static string Acknowledged = GlobalMgr.Localize("Acknowledged");
        /// <summary>
        /// Status_ fields read shorter keys: Status_Passed localizes "Passed", and
        /// Status_NoResponse and Status_NotApplicable use the same keys as NoResponse and
        /// NotApplicable further down, so each pair holds equal text.
        /// </summary>
        public static string Status_Passed = GlobalMgr.Localize("Passed");
        public static string Status_Failed = GlobalMgr.Localize("Failed");
        public static string Status_NoResponse = GlobalMgr.Localize("NoResponse");
        public static string Status_NotApplicable = GlobalMgr.Localize("NotApplicable");
        /// <summary>
        /// The keys are "Auto" and "Manual", without the DecisionMethod_ prefix.
        /// </summary>
        public static string DecisionMethod_Auto = GlobalMgr.Localize("Auto");
        public static string DecisionMethod_Manual = GlobalMgr.Localize("Manual");
        public static string ReadBackObtained = GlobalMgr.Localize("ReadBackObtained");
        public static string CriticalCallback = GlobalMgr.Localize("CriticalCallback");
        public static string NotificationTime = GlobalMgr.Localize("NotificationTime");
        public static string NotificationCaregiver = GlobalMgr.Localize("NotificationCaregiver");
        public static string NotificationComment = GlobalMgr.Localize("NotificationComment");
        public static string AmbientTemperature = GlobalMgr.Localize("AmbientTemperature");
        public static string AmbientPressure = GlobalMgr.Localize("AmbientPressure");
        public static string CLEWVersion = GlobalMgr.Localize("CLEWVersion");
        public static string BatteryCharge = GlobalMgr.Localize("BatteryCharge");
        public static string ProfileName = GlobalMgr.Localize("ProfileName");
        public static string ProfileID = GlobalMgr.Localize("ProfileID");
        public static string MMAplication = GlobalMgr.Localize("MMAplication");
        public static string OverallInstalledApplication = GlobalMgr.Localize("OverallInstalledApplication");
        public static string FluidCode = GlobalMgr.Localize("FluidCode");
        public static string SensorCode = GlobalMgr.Localize("SensorCode");
        public static string UseCount = GlobalMgr.Localize("UseCount");
        public static string ManufacturerID = GlobalMgr.Localize("ManufacturerID");
        public static string ProductID = GlobalMgr.Localize("ProductID");
        public static string TestTime = GlobalMgr.Localize("TestTime");
        /// <summary>
        /// Keyed "Location", unlike ReportLabelConstants.Location, which uses "Loc", so record
        /// views and reports may label location differently.
        /// </summary>
        public static string Location = GlobalMgr.Localize("Location");
        public static string TransmissionLocation = GlobalMgr.Localize("TransmissionLocation");
        public static string Alert = GlobalMgr.Localize("Alert");
        public static string QualityCode = GlobalMgr.Localize("QualityCode");
        public static string CauseAction = GlobalMgr.Localize("CauseAction");
        public static string Description = GlobalMgr.Localize("Description");
        /// <summary>
        /// OperatorLabelConst.OperatorID reads the same key, so both classes give the same text for
        /// it.
        /// </summary>
        public static string OperatorID = GlobalMgr.Localize("OperatorID");
        public static string OperatorName = GlobalMgr.Localize("OperatorName");
        public static string Device = GlobalMgr.Localize("Device");
        public static string CartridgeExpiration = GlobalMgr.Localize("CartridgeExpiration");
        public static string QCType = GlobalMgr.Localize("QCType");
        public static string ControlLevel = GlobalMgr.Localize("ControlLevel");
        public static string ResultStatus = GlobalMgr.Localize("ResultStatus");
        public static string DeviceComments = GlobalMgr.Localize("DeviceComments");
        public static string FluidName = GlobalMgr.Localize("FluidName");
        public static string CalVer = GlobalMgr.Localize("CalVer");
        public static string ProductCode = GlobalMgr.Localize("ProductCode");
        public static string LiquidControl = GlobalMgr.Localize("LiquidControl");
        public static string Level = GlobalMgr.Localize("Level");
        public static string LotNo = GlobalMgr.Localize("LotNo");
        public static string LIS = GlobalMgr.Localize("LIS");
        public static string UploadTime = GlobalMgr.Localize("UploadTime");
        public static string Operator = GlobalMgr.Localize("Operator");
        public static string HomeDepartment = GlobalMgr.Localize("HomeDepartment");
        public static string AssignedLocation = GlobalMgr.Localize("AssignedLocation");
        public static string TransmissionIPAddress = GlobalMgr.Localize("TransmissionIPAddress");
        public static string Cartridge = GlobalMgr.Localize("Cartridge");
        public static string ReagentType = GlobalMgr.Localize("ReagentType");
        public static string CartridgeType = GlobalMgr.Localize("CartridgeType");
        public static string StripLotNo = GlobalMgr.Localize("StripLotNo");
        public static string CartridgeLot = GlobalMgr.Localize("CartridgeLot");
        public static string ManufacturerExpirationDate = GlobalMgr.Localize("ManufacturerExpirationDate");
        public static string RoomTemperatureExpirationDate = GlobalMgr.Localize("RoomTemperatureExpirationDate");
        /// <summary>
        /// Alerts (key "Alerts") and Alert (key "Alert") above are distinct keys and may translate
        /// differently.
        /// </summary>
        public static string Alerts = GlobalMgr.Localize("Alerts");
        public static string Patient = GlobalMgr.Localize("Patient");
        public static string PatientLocation = GlobalMgr.Localize("PatientLocation");
        public static string SampleType = GlobalMgr.Localize("SampleType");
        public static string OrderNoAccessionNo = GlobalMgr.Localize("OrderNoAccessionNo");
        public static string Accepted = GlobalMgr.Localize("Accepted");
        public static string Rejected = GlobalMgr.Localize("Rejected");
        public static string NoResponse = GlobalMgr.Localize("NoResponse");
        public static string NotApplicable = GlobalMgr.Localize("NotApplicable");
        public static string UserAcceptReject = GlobalMgr.Localize("UserAcceptReject");
        public static string Other = GlobalMgr.Localize("Other");
        public static string ID = GlobalMgr.Localize("ID");
        public static string Proficiency = GlobalMgr.Localize("Proficiency");
        public static string Simulator = GlobalMgr.Localize("Simulator");
        public static string ErrorType = GlobalMgr.Localize("ErrorType");
        public static string TrainingModePatient = GlobalMgr.Localize("TrainingModePatient");
        public static string Environment = GlobalMgr.Localize("Environment");
        public static string DeviceStatus = GlobalMgr.Localize("DeviceStatus");
        public static string eVASName = GlobalMgr.Localize("eVASName");
        public static string ResultID = GlobalMgr.Localize("ResultID");
        public static string STATNotes = GlobalMgr.Localize("STATNotes");
        public static string ResultNotes = GlobalMgr.Localize("ResultNotes");
        public static string ResendToLISNotAllowedIfInProcess = GlobalMgr.Localize("ResendToLISNotAllowedIfInProcess");
        public static string ControlLotNum = GlobalMgr.Localize("ControlLotNum");
        public static string OperatorIDInputType = GlobalMgr.Localize("OperatorIDInputType");
        public static string ReagentScanned = GlobalMgr.Localize("ReagentScanned");
        public static string ReagentValidated = GlobalMgr.Localize("ReagentValidated");
        public static string LinearityScanned = GlobalMgr.Localize("LinearityScanned");
        public static string MeterTempRange = GlobalMgr.Localize("MeterTempRange");
        public static string StripLotTempRange = GlobalMgr.Localize("StripLotTempRange");
        public static string ControlLotScanned = GlobalMgr.Localize("ControlLotScanned");
        public static string PatientIDVerified = GlobalMgr.Localize("PatientIDVerified");
        public static string PatientIDScanned = GlobalMgr.Localize("PatientIDScanned");
        public static string SampleIDScanned = GlobalMgr.Localize("SampleIDScanned");
        /// <summary>
        /// InRange and OutsideRange are fixed captions only; no range check happens here.
        /// </summary>
        public static string InRange = GlobalMgr.Localize("InRange");
        public static string OutsideRange = GlobalMgr.Localize("OutsideRange");


        /// <summary>
        /// These consts are bare resource keys, not translated text, and each equals the key that
        /// the matching snippet below translates for its tooltip; for example,
        /// ValidationConfirmed_Cartridge and ValidationCode_Pass_Cartridge both use
        /// "PassedLotNumValidation".
        /// </summary>
        public const string ValidationConfirmed_Cartridge = "PassedLotNumValidation";
        public const string ValidationNotConfirmed_Cartridge = "FailedLotNumValidation";

        public const string ValidationConfirmed = "PassedIDValidation";
        public const string ValidationNotConfirmed = "FailedIDValidation";
        /// <summary>
        /// Pairs with ValidationCode_NotApplicable, whose tooltip translates this same key.
        /// </summary>
        public const string ValidationNotApplied = "NoValidationApplied";

        /// <summary>
        /// Each snippet is a non-breaking space entity followed by an img tag with a relative src
        /// and the translated text as its title. If "PassedIDValidation" translates to X, the
        /// result is &amp;nbsp;&lt;img src="images/dmicons/D-Pass.png" title="X"&gt;. The string is
        /// built once, so the tooltip keeps the language active at type initialization.
        /// </summary>
        public static string ValidationCode_Pass = "&nbsp;<img src=\"images/dmicons/D-Pass.png\" title=\"" + GlobalMgr.Localize("PassedIDValidation") + "\">";
        public static string ValidationCode_Fail = "&nbsp;<img src=\"images/dmicons/D-Fail.png\" title=\"" + GlobalMgr.Localize("FailedIDValidation") + "\">";
        public static string ValidationCode_NotApplicable = "&nbsp;<img src=\"images/dmicons/D-NA.png\" title=\"" + GlobalMgr.Localize("NoValidationApplied") + "\">";


        /// <summary>
        /// Uses the same icons as the ID validation snippets; only the tooltip key changes to the
        /// lot-number validation keys.
        /// </summary>
        public static string ValidationCode_Pass_Cartridge = "&nbsp;<img src=\"images/dmicons/D-Pass.png\" title=\"" + GlobalMgr.Localize("PassedLotNumValidation") + "\">";
        /// <summary>
        /// Built the same way as ValidationCode_Fail, with the D-Fail icon and the
        /// "FailedLotNumValidation" tooltip.
        /// </summary>
        public static string ValidationCode_Fail_Cartridge = "&nbsp;<img src=\"images/dmicons/D-Fail.png\" title=\"" + GlobalMgr.Localize("FailedLotNumValidation") + "\">";
       


        public static string Msg_QCFileMissing = GlobalMgr.Localize("Msg_QCFileMissing");
        public static string Msg_QCRangeMissing = GlobalMgr.Localize("Msg_QCRangeMissing");
        public static string Msg_NoRecordsavailabeGraph = GlobalMgr.Localize("Msg_QCRangeMissing");

        public static string QCTestRun = GlobalMgr.Localize("QCTestRun");
        /// <summary>
        /// Excluded_Yes and Excluded_No read the generic keys "Yes" and "No", so they show the same
        /// text as any other label that uses those keys.
        /// </summary>
        public static string Excluded_Yes = GlobalMgr.Localize("Yes");
        public static string Excluded_No = GlobalMgr.Localize("No");
        public static string NoInfoToDisplay = GlobalMgr.Localize("NoInfoToDisplay");

        /// <summary>
        /// Keyed separately from Gender above, so the two captions are translated independently.
        /// </summary>
        public static string BiologicalSex = GlobalMgr.Localize("BiologicalSex");
    }
}
