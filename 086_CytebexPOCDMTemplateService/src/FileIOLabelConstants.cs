/*
 * Provides the localized column headers, field labels and upload messages used for file input and
 * output, each stored in a public static field filled when the class is first initialized. Nearly
 * every field is a direct GlobalMgr.Localize lookup. TrueFalseExpTitle instead builds a
 * parameterized label from the true and false text in CommonLabelConstants, which makes that class
 * initialize first if it has not already. Several fields share one key, and many field names
 * differ from the key they look up, so the key string, not the field name, decides the text.
 */
using System;

using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class FileIOLabelConstants
    {
        /// <summary>
        /// The constructor is empty and public; all state is static, so instances hold nothing.
        /// </summary>
        public FileIOLabelConstants()
        {
        }

        /// <summary>
        /// The MeterConfig_ prefix exists only in the field names, not in the keys. So
        /// MeterConfig_DeviceModel and DeviceModel below both get the text for the key
        /// "DeviceModel".
        /// </summary>
        public static String MeterConfig_DeviceModel = GlobalMgr.Localize("DeviceModel");
        public static String MeterConfig_CategoryType = GlobalMgr.Localize("CategoryType");
        public static String MeterConfig_ParameterGroup = GlobalMgr.Localize("ParameterGroup");
        public static String MeterConfig_Parameters = GlobalMgr.Localize("Parameters");

        public static String DeviceSN = GlobalMgr.Localize("DeviceSN");
        public static String DeviceType = GlobalMgr.Localize("DeviceType");
        public static String CartridgeType = GlobalMgr.Localize("CartridgeType");
        public static String CartridgeLotNo = GlobalMgr.Localize("CartridgeLotNo");
        /// <summary>
        /// TestDateTime and UploadDateTime are header text only; no date formatting happens in this
        /// class.
        /// </summary>
        public static String TestDateTime = GlobalMgr.Localize("TestDateTime");
        public static String UploadDateTime = GlobalMgr.Localize("UploadDateTime");

        public static String LISDateTime = GlobalMgr.Localize("LISDateTime");
        public static String LISStatus = GlobalMgr.Localize("LISStatus");
        public static String TestType = GlobalMgr.Localize("TestType");
        public static String ResultStatus = GlobalMgr.Localize("ResultStatus");
        public static String Test = GlobalMgr.Localize("Test");
        public static String TestResult = GlobalMgr.Localize("TestResult");
        public static String Measurement = GlobalMgr.Localize("Measurement");
        public static String ResultFlag = GlobalMgr.Localize("ResultFlag");
        public static String Range = GlobalMgr.Localize("Range");
        public static String ControlName = GlobalMgr.Localize("ControlName");

        public static String ControlLevel = GlobalMgr.Localize("ControlLevel");
        public static String ControlLotNo = GlobalMgr.Localize("ControlLotNo");

        public static String Facility = GlobalMgr.Localize("Facility");
        public static String Department = GlobalMgr.Localize("Department");
        public static String Area = GlobalMgr.Localize("Area");
        public static String OperatorName = GlobalMgr.Localize("OperatorName");
        public static String SpecimenType = GlobalMgr.Localize("SpecimenType");

        public static String PatientID = GlobalMgr.Localize("PatientID");
        public static String PatientName = GlobalMgr.Localize("PatientName");
        public static String BiologicalSex = GlobalMgr.Localize("BiologicalSex");
        public static String PatientDOB = GlobalMgr.Localize("PatientDOB");

        public static String DeviceComments = GlobalMgr.Localize("DeviceComments");
        public static String PreferencesProfile = GlobalMgr.Localize("PreferencesProfile");
        public static String Temperature = GlobalMgr.Localize("Temperature");
        public static String AmbientPressure = GlobalMgr.Localize("AmbientPressure");
        public static String SoftwareCLEW = GlobalMgr.Localize("SoftwareCLEW");
        public static String BatteryVoltageCharge = GlobalMgr.Localize("BatteryVoltageCharge");
        public static String ProbeDelta = GlobalMgr.Localize("ProbeDelta");
        public static String PtTemp = GlobalMgr.Localize("PtTemp");
        public static String CPB = GlobalMgr.Localize("CPB");

        public static String FirstName = GlobalMgr.Localize("FirstName");
        public static String MiddleName = GlobalMgr.Localize("MiddleName");
        public static String LastName = GlobalMgr.Localize("LastName");
        public static String HomeDepartment = GlobalMgr.Localize("HomeDepartment");
        public static String OperatorID = GlobalMgr.Localize("OperatorID");
        public static String MgrOperatorID = GlobalMgr.Localize("MgrOperatorID");
        public static String Email = GlobalMgr.Localize("Email");
        public static String IsManager = GlobalMgr.Localize("IsManager");
        public static String WorkPhone = GlobalMgr.Localize("WorkPhone");

        /// <summary>
        /// This is a second lookup of the key "DeviceModel", already used for
        /// MeterConfig_DeviceModel. Changing one field's key does not change the other.
        /// </summary>
        public static String DeviceModel = GlobalMgr.Localize("DeviceModel");
        /// <summary>
        /// The Formatted labels use separate keys from InitialCertDate below, so the formatted and
        /// unformatted columns can carry different headers.
        /// </summary>
        public static String InitialCertDateFormatted = GlobalMgr.Localize("InitialCertDateFormatted");
        public static String StartDateFormatted = GlobalMgr.Localize("StartDateFormatted");
        public static String ExpirationDateFormatted = GlobalMgr.Localize("ExpirationDateFormatted");
        public static String Active = GlobalMgr.Localize("Active");
        public static String InitialCertDate = GlobalMgr.Localize("InitialCertDate");
        /// <summary>
        /// Evaluated once during this class's static initialization. The True and False texts read
        /// at that moment are passed as the two parameters, so the stored title keeps those words
        /// even if the CommonLabelConstants fields are reassigned later.
        /// </summary>
        public static String TrueFalseExpTitle = LabelMgr.GetParameterizedLabel("TrueFalseExpTitle", new String[] { CommonLabelConstants.True, CommonLabelConstants.False });

        /// <summary>
        /// DeviceModel_Name and DeviceModelName further down both look up the same key,
        /// "DeviceModel_Name".
        /// </summary>
        public static String DeviceModel_Name = GlobalMgr.Localize("DeviceModel_Name");
        public static String Name = GlobalMgr.Localize("Name");
        public static String SerialID = GlobalMgr.Localize("SerialID");
        public static String IPAddress = GlobalMgr.Localize("IPAddress");
        public static String Location_Name = GlobalMgr.Localize("Location_Name");

        public static String InstSerialNumber = GlobalMgr.Localize("InstSerialNumber");
        public static String InstName = GlobalMgr.Localize("InstName");
        public static String InstLocation = GlobalMgr.Localize("InstLocation");

        public static String SimulatorID = GlobalMgr.Localize("SimulatorID");
        public static String TestTime = GlobalMgr.Localize("TestTime");
        public static String Result = GlobalMgr.Localize("Result");
        public static String OpID = GlobalMgr.Localize("OpID");
        public static String OpName = GlobalMgr.Localize("OpName");
        /// <summary>
        /// Comment here is a separate lookup of the same key used by the Comment fields in
        /// DMSysLabelConstants and DeviceLabelConst.
        /// </summary>
        public static String Comment = GlobalMgr.Localize("Comment");
        public static String Uses = GlobalMgr.Localize("Uses");
        public static String Simulator_Temperature = GlobalMgr.Localize("Simulator_Temperature");
        public static String Pressure = GlobalMgr.Localize("Pressure");
        public static String Battery_Voltage = GlobalMgr.Localize("Battery_Voltage");
        public static String Software = GlobalMgr.Localize("Software");
        public static String Probe_Delta = GlobalMgr.Localize("Probe_Delta");
        public static String Panel = GlobalMgr.Localize("Panel");

        public static String PreferenceName = GlobalMgr.Localize("PreferenceName");
        public static String PreferenceRevision = GlobalMgr.Localize("PreferenceRevision");

        public static String InstQCDue = GlobalMgr.Localize("InstQCDue");
        public static String Location = GlobalMgr.Localize("Location");
        public static String WorkFacility = GlobalMgr.Localize("WorkFacility");
        public static String IsHomefacility = GlobalMgr.Localize("IsHomefacility");

        //competency tracker
        public static String UpdateDate = GlobalMgr.Localize("UpdateDate");
        /// <summary>
        /// FullName repeats the key used in DMSysLabelConstants, but this class keeps its own copy
        /// of the result.
        /// </summary>
        public static String FullName = GlobalMgr.Localize("FullName");
        public static String DeviceModelName = GlobalMgr.Localize("DeviceModel_Name");

        //error msg
        public static String Msg_DuplicateOperatorIdsfound = GlobalMgr.Localize("Msg_DuplicateOperatorIdsfoundPleaseremoveallduplicateOperatorIds");
        /// <summary>
        /// The field name lacks the "Op" that appears in its key, "Msg_OpfileuploadDataRow".
        /// </summary>
        public static String Msg_fileuploadDataRow = GlobalMgr.Localize("Msg_OpfileuploadDataRow");
        public static String Msg_FixIt = GlobalMgr.Localize("Msg_FixIt");

        // upload status
        public static String FixAllIssuesRequired = GlobalMgr.Localize("Msg_FixAllIssuesRequired");
        public static String UploadSuccess = GlobalMgr.Localize("Msg_Upload_Success");
        public static String UploadFailedPreviouslyDeleted = GlobalMgr.Localize("Msg_UploadFailedPreviouslyDeleted");
        public static String UploadFailedDuplicate = GlobalMgr.Localize("Msg_UploadFailedDuplicate");
        //partition assignments
        public static String BrokenLocationTree = GlobalMgr.Localize("Msg_BrokenLocationTree");
        public static String LocationName = GlobalMgr.Localize("LocationName");

        /// <summary>
        /// The column separator comes from localization rather than a constant, so the text placed
        /// between UI columns can differ by language.
        /// </summary>
        public static String UIColumnSeparator = GlobalMgr.Localize("UIColumnSeparator");

        public static String CompetencyTracker = GlobalMgr.Localize("CompetencyTracker");
        public static String InvalidOperatorID = GlobalMgr.Localize("InvalidOperatorID");

        /// <summary>
        /// The field name and the key differ: the key read is "Msg_UploadCDS".
        /// </summary>
        public static String UploadCDSCannotBeReimported = GlobalMgr.Localize("Msg_UploadCDS");
        public static String UploadFormatError = GlobalMgr.Localize("Msg_UploadFormatError");
        public static String ExcelFormatError = GlobalMgr.Localize("Msg_ExcelFormatError");
        public static String TemplateEmpty = GlobalMgr.Localize("Msg_TemplateEmpty");
        /// <summary>
        /// The 8- and 10-column limits appear only in these field names. No count is checked here,
        /// and the message text is whatever the Msg_CDSLessThan8Columns and
        /// Msg_CDSMoreThan10Columns keys return.
        /// </summary>
        public static String CDSLessThan8Columns = GlobalMgr.Localize("Msg_CDSLessThan8Columns");
        public static String CDSMoreThan10Columns = GlobalMgr.Localize("Msg_CDSMoreThan10Columns");
    }
}
