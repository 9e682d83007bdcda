/*
 * Holds localized display strings for report filters, filter headers, report columns and status
 * values as public static fields. Each field is set by passing a resource key to
 * GlobalMgr.Localize when the class is first initialized. Callers read the fields directly, and
 * nothing here calls Localize again, so each field keeps the text returned at initialization
 * unless some code assigns it. The tooltip region at the end does not call Localize; it copies
 * label fields declared above it, which works only because C# runs static field initializers in
 * textual order. Several fields in different groups pass the same key, such as "FirstName",
 * "CartridgeLot", "OperatorID" and "All".
 */
using System.ServiceModel;

using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    // NOTES:
    // For LABELS used FOR REPORT like ExcelExport: 
    //    If the RPTDataElement has not been assigned with the XXX_Label since we need to put all data/label both in the SPs for performance, we could put the LANG Constant here 
    // The Format is: 
    //     xxxLabel = Cytebex.POC.DM.GlobalServerManagement.GlobalMgr.Localize(xxx);


    public class FilterLabelConstant
    {
        #region Common labels
        public static string UpdateTime = GlobalMgr.Localize("UpdateTime");  // this is for FilterDefualt Time only
        public static string AllModels_Label = GlobalMgr.Localize("AllModels");

        //======================
        // ALERT STATUS labels
        //======================
        public static string Flag_AlertStatusAll_Label = GlobalMgr.Localize("All");
        /// <summary>
        /// This field and the next carry the localized acknowledged and unacknowledged texts. The
        /// field name keeps its capital L in "FLag" as declared, so every reference must spell it
        /// exactly that way.
        /// </summary>
        public static string FLag_Acked_Label = GlobalMgr.Localize("Acknowledged");
        public static string Flag_Unacked_Label = GlobalMgr.Localize("Unacknowledged");
        // the Default Flag_AlertStatus is All 
        public static string Flag_value_allAlert_label = GlobalMgr.Localize("All_Alert_values");

        //======================
        // OPERATOR Labels
        //======================
        public static string FullName_Label = GlobalMgr.Localize("FullName");
        public static string OperatorID_Label = GlobalMgr.Localize("OperatorID");
        public static string OperatorRole_Label = GlobalMgr.Localize("OperatorRole");
        public static string OperatorName_Label = GlobalMgr.Localize("OperatorName");
        /// <summary>
        /// OperatorFirstName_Label and OperatorLastName_Label pass the same "FirstName" and
        /// "LastName" keys as FirstName_Label and LastName_Label in the filter types group, so both
        /// pairs get the same text. They are still separate fields, so assigning one does not
        /// change the other.
        /// </summary>
        public static string OperatorFirstName_Label = GlobalMgr.Localize("FirstName");
        public static string OperatorLastName_Label = GlobalMgr.Localize("LastName");

        //======================
        // FILTER INDEPENTDENT Labels
        //======================
        public static string CompetencyStatus_Label = GlobalMgr.Localize("CompetencyStatus");
        public static string OperatorCertified_Label = GlobalMgr.Localize("OperatorCertified");
        public static string DeviceModel_Label = GlobalMgr.Localize("DeviceModel");
        public static string CertStatus_Label = GlobalMgr.Localize("CertStatus");
        public static string Location_Label = GlobalMgr.Localize("Location");
        /// <summary>
        /// The key here is "AssignedFacility", not "FacilityName". The "FacilityName" key belongs
        /// to FacilityLocName_Label further down, so the two facility labels can read differently.
        /// </summary>
        public static string FacilityName_Label = GlobalMgr.Localize("AssignedFacility");
        public static string DeptName_Label = GlobalMgr.Localize("DeptName");
        public static string WorkLocation_Label = GlobalMgr.Localize("WorkLocation");

        // Device Header Labels
        public static string DeviceName_Label = GlobalMgr.Localize("DeviceName");
        public static string SerialID_Label = GlobalMgr.Localize("SerialID");
        public static string ModelName_Label = GlobalMgr.Localize("ModelName");
        public static string LastDownloadLocation_Label = GlobalMgr.Localize("LastDownloadLocation");
         
        public static string TestTime_Label = GlobalMgr.Localize("TestTime");
        public static string OprStatus_Label = GlobalMgr.Localize("OperatorStatus");
        /// <summary>
        /// Uses the "FacilityName" key. FacilityLocName_Tooltips copies this field, while
        /// AssignedFacility_Tooltips copies FacilityName_Label instead.
        /// </summary>
        public static string FacilityLocName_Label = GlobalMgr.Localize("FacilityName");
        public static string EventName_Label = GlobalMgr.Localize("EventName");
        public static string Yes_LabelVal = GlobalMgr.Localize("Yes");
        public static string No_LabelVal = GlobalMgr.Localize("No");
        public static string Both_LabelVal = GlobalMgr.Localize("Both");
        public static string Excluded_Label = GlobalMgr.Localize("Excluded");

        // Patient Test Record
        public static string Alert_Label = GlobalMgr.Localize("Alert");
        public static string AlertStatus_Label = GlobalMgr.Localize("AlertStatus");
        public static string LISStatus_Label = GlobalMgr.Localize("LISStatus");
        public static string LISMsg_Label = GlobalMgr.Localize("LISMessage");
        public static string TransferTime_Label =  GlobalMgr.Localize("TransferTime");
        /// <summary>
        /// The key is the shorter "AckTime", not one built from the field name, so renaming the
        /// field does not touch the resource entry it reads.
        /// </summary>
        public static string LISAckTime_Label = GlobalMgr.Localize("AckTime");


        //======================
        // FILTER TYPES Labels
        //====================== 
        public static string Device_Label = GlobalMgr.Localize("Device");
        public static string DeviceSerialNo_Label = GlobalMgr.Localize("DeviceSerialNo");

        public static string PatientName_Label = GlobalMgr.Localize("PatientName");
        public static string PatientGender_Label = GlobalMgr.Localize("Gender");
        public static string PatientAge_Label = GlobalMgr.Localize("Age");
        public static string PatientWeight_Label = GlobalMgr.Localize("Weight");
        public static string PatientHeight_Label = GlobalMgr.Localize("Height");
        public static string FirstName_Label = GlobalMgr.Localize("FirstName");
        public static string LastName_Label = GlobalMgr.Localize("LastName");
        public static string PatientID_Label = GlobalMgr.Localize("PatientID");
        public static string OrderNumber_Label = GlobalMgr.Localize("OrderNumber");
        public static string PatientDOB_Label = GlobalMgr.Localize("PatientDOB");
        public static string PatientComment_Label = GlobalMgr.Localize("PatientComment"); 

        public static string CartridgeType_Label = GlobalMgr.Localize("CartridgeType");
        public static string CartridgeLotNum_Label = GlobalMgr.Localize("CartridgeLotNum");
        public static string CartridgeName_Label = GlobalMgr.Localize("CartridgeName");
        /// <summary>
        /// The four cartridge keys here are passed again by the inventory group, so both groups
        /// show the same words while keeping independent fields.
        /// </summary>
        public static string CartridgeLot_Label = GlobalMgr.Localize("CartridgeLot");

        /// <summary>
        /// The field name spells "Speciment" and ends in a lower-case "label", but the key it
        /// passes is "SpecimenType". Callers must use the field name exactly as declared.
        /// </summary>
        public static string SpecimentType_label = GlobalMgr.Localize("SpecimenType");
        public static string SampleID_Label = GlobalMgr.Localize("SampleID");
        public static string PatientIDEntryMethod_Label = GlobalMgr.Localize("PatientIDEntryMethod"); 
        public static string OperatorIDEntryMethod_Label = GlobalMgr.Localize("OperatorIDEntryMethod"); 
        public static string Scanned_Label = GlobalMgr.Localize("Scanned");
        public static string Manual_Label = GlobalMgr.Localize("Manual");

        public static string CalVerKitNum_Label = GlobalMgr.Localize("CalverKitNum");
        public static string Operator_Label = GlobalMgr.Localize("Operator");
        public static string MedicalRecordID_Label = GlobalMgr.Localize("MedicalRecordID"); 
        public static string TestType_Label = GlobalMgr.Localize("TestType");
        public static string ControlType_Label = GlobalMgr.Localize("ControlType");
        public static string TestRecord_Label = GlobalMgr.Localize("TestRecord");
        public static string QCDueBefore_Label = GlobalMgr.Localize("QCDueBefore");
        public static string LotsReceivedAfter_Label = GlobalMgr.Localize("LotsReceivedAfter");
        /// <summary>
        /// LabelID_Label passes the bare key "Label", not "LabelID".
        /// </summary>
        public static string LabelID_Label = GlobalMgr.Localize("Label");
        public static string QualityCode_Label = GlobalMgr.Localize("QualityCode");
        public static string AdmissionDate_Label = GlobalMgr.Localize("AdmissionDate");
        public static string AlertID_Label = GlobalMgr.Localize("AlertID"); 
        public static string DeviceID_Label = GlobalMgr.Localize("DeviceID");
        /// <summary>
        /// The key string is the same text as LocationConstants.Location_LocationPKID and
        /// Location_WardPKID. This field uses it only as a resource key to look up a display
        /// caption.
        /// </summary>
        public static string LocationPKID_Label = GlobalMgr.Localize("LocationPKID");
        public static string ControlLotNum_Label = GlobalMgr.Localize("ControlLotNum");
        public static string SimulatorID_Label = GlobalMgr.Localize("SimulatorID");
        public static string ProficiencyID_Label = GlobalMgr.Localize("ProficiencyID");
        public static string CalVerLotNum_Label = GlobalMgr.Localize("CalVerLotNum");
        public static string WholeBloodControl_Label = GlobalMgr.Localize("WholeBloodControl");

        public static string ControlLevel_Label = GlobalMgr.Localize("ControlLevel");
        public static string ResultStatus_Label = GlobalMgr.Localize("ResultStatus");

        public static string NotSelected_Label = GlobalMgr.Localize("NotSelected");
       

        // =====================================
        // Linearity Constants
        // =====================================
        public static string LinearityKit_Label = GlobalMgr.Localize("LinearityKit");


        //=====================================
        // INVENTORY FILTER Labels
        // ====================================
        public static string ExpirationDate_Label = GlobalMgr.Localize("ExpirationDate");
        /// <summary>
        /// The inventory group repeats keys used above. "CartridgeLot", "CartridgeType" and
        /// "CartridgeLotNum" also feed CartridgeLot_Label, CartridgeType_Label and
        /// CartridgeLotNum_Label, so the inventory and test record filters share wording through
        /// separate fields.
        /// </summary>
        public static string InventoryCartridgeLot_Label = GlobalMgr.Localize("CartridgeLot");
        public static string InventoryCartridgeType_Label = GlobalMgr.Localize("CartridgeType");
        public static string InventoryCartridgeLotNum_Label = GlobalMgr.Localize("CartridgeLotNum");
        /// <summary>
        /// The lot status label takes the "RCMStatus" key rather than a key matching its field
        /// name, so a search for the field name will not find its resource entry.
        /// </summary>
        public static string InventoryCartridgeLotStatus_Label = GlobalMgr.Localize("RCMStatus");
        public static string InventoryDeviceLotStatus_Label = GlobalMgr.Localize("DeviceLotStatus");
        public static string InventoryLotQCTrackingStatus_Label = GlobalMgr.Localize("LotQCTrackingStatus");


        //=====================================
        // STATUS LABELS: These are used for PDM RPT DATA Status for FilterClasss's local methods only.
        //  The actual map values are in the DataBase
        //=====================================
        public static string QCResultStatus_Passed_Label = GlobalMgr.Localize("Passed");
        public static string QCResultStatus_Failed_Label = GlobalMgr.Localize("Failed");
        /// <summary>
        /// The unknown result status passes "--" as its key, so the displayed text is whatever the
        /// resource lookup returns for that key.
        /// </summary>
        public static string QCResultStatus_Unknown_Label = GlobalMgr.Localize("--");

        //=====================================
        // For Audit Trail Constants
        //=====================================
        public static string FunctionType_Label = GlobalMgr.Localize("FunctionType");
        public static string User_Label = GlobalMgr.Localize("User");
        public static string ViewName_Label = GlobalMgr.Localize("ViewName");

        // For Common Constants
        public static string SaveSuccessed_Label = GlobalMgr.Localize("SaveSuccessed");
        public static string SameViewNameExists_Label = GlobalMgr.Localize("SameViewNameExists");
        public static string Search_option_Label = GlobalMgr.Localize("Search");
        public static string FilterApplied_Label = GlobalMgr.Localize("FilterApplied");
         

        /// <summary>
        /// Passes the same "All" key as Flag_AlertStatusAll_Label, giving a general copy of that
        /// text outside the alert status group.
        /// </summary>
        public static string All = GlobalMgr.Localize("All");

        /// <summary>
        /// The key names the accepted inputs as first name, last name or full name. Unlike the
        /// tooltip region below, this tooltip is localized from its own key instead of copying a
        /// label field.
        /// </summary>
        public static string TestRecordFilterPatientName_Tooltips = GlobalMgr.Localize("FirstName_LastName_orFullName");

        /// <summary>
        /// From here several fields drop the _Label suffix. ProfileName passes the same
        /// "ProfileName" key as OCM_CompetencyProfile_Name in the OCM group.
        /// </summary>
        public static string Status = GlobalMgr.Localize("Status");
        public static string CategoryName = GlobalMgr.Localize("CategoryName");
        public static string ProfileName = GlobalMgr.Localize("ProfileName");
        public static string Assigned = GlobalMgr.Localize("Assigned");
        public static string CategoryType = GlobalMgr.Localize("CategoryType");
        public static string DeviceTypeConfigItem = GlobalMgr.Localize("DeviceTypeConfigItem");


        //=========================
        // OCM Related Labels
        //=========================

        public static string OCM_CompetencyCriteria_Category = GlobalMgr.Localize("Category");
        public static string OCM_CompetencyCriteria_SubCategory = GlobalMgr.Localize("SubCategory");
        public static string OCM_CompetencyCriteria_Name = GlobalMgr.Localize("CriteriaName");

        public static string OCM_CompetencyProfile_Name = GlobalMgr.Localize("ProfileName");
        public static string OCM_CompetencyProfile_CertPhase = GlobalMgr.Localize("CertificationPhase");
        public static string OCM_CompetencyProfile_CertInterval = GlobalMgr.Localize("CertificationInterval");
        public static string OCM_CompetencyProfile_CertMethod = GlobalMgr.Localize("CertificationMethod");
        public static string OCM_CompetencyProfile_OrgDefault = GlobalMgr.Localize("OrganizationDefault");

        /// <summary>
        /// OCM_CompetencyTracker_OperatorId and OCM_CompetencyTracker_OperatorName reuse the
        /// "OperatorID" and "OperatorName" keys of OperatorID_Label and OperatorName_Label. The
        /// tracker profile name, however, uses "Profile" rather than "ProfileName", so it can
        /// differ from the competency profile caption.
        /// </summary>
        public static string OCM_CompetencyTracker_OperatorId = GlobalMgr.Localize("OperatorID");
        public static string OCM_CompetencyTracker_OperatorName = GlobalMgr.Localize("OperatorName");
        public static string OCM_CompetencyTracker_ProfileName = GlobalMgr.Localize("Profile");

        /// <summary>
        /// Holds the text for an operator without a competency profile, localized from the
        /// "NoProfileAssigned" key rather than built from the profile labels above.
        /// </summary>
        public static string OCM_CompetencyTracker_ProfileNotAssigned = GlobalMgr.Localize("NoProfileAssigned");
         
        //=========================
        // Meter Config Related Labels
        //=========================
        public static string MeterConfig_CustomCategoryName = GlobalMgr.Localize("CustomCategoryName");
        /// <summary>
        /// MeterConfig_DeviceModel repeats the "DeviceModel" key of DeviceModel_Label.
        /// MeterConfig_Profile repeats the "Profile" key of OCM_CompetencyTracker_ProfileName.
        /// </summary>
        public static string MeterConfig_DeviceModel = GlobalMgr.Localize("DeviceModel");
        public static string MeterConfig_Profile = GlobalMgr.Localize("Profile");



        //=========================
        // Levey-Jennings Related Labels
        //=========================
        public static string Control_LotType = GlobalMgr.Localize("LotType");
        /// <summary>
        /// The three Levey-Jennings control fields carry no _Label suffix and take the generic
        /// "LotType", "ReagentType" and "LotNumber" keys. Any other screen using those keys shares
        /// their text.
        /// </summary>
        public static string Control_ReagentType = GlobalMgr.Localize("ReagentType");
        public static string Control_LotNumber = GlobalMgr.Localize("LotNumber");
          

        public static string Analyte = GlobalMgr.Localize("Analyte");
        public static string CalculationMethod = GlobalMgr.Localize("CalculationMethod");
        public static string ManufacturerDefaultRange = GlobalMgr.Localize("ManufacturerDefaultRange");
        public static string StatisticallyCalculatedRange = GlobalMgr.Localize("StatisticallyCalculatedRange");

        #endregion

        #region Filter tooltips
        // The tooltips of the patient, patient ADT and test record filters: each names the field
        // its box filters on.
        public static string PatientName_Tooltips = PatientName_Label;
        /// <summary>
        /// Each tooltip receives the string reference its label held at initialization, so a later
        /// assignment to the label leaves the tooltip unchanged. Moving this region above the
        /// labels it copies would leave these fields null, because their initializers would then
        /// run first.
        /// </summary>
        public static string PatientID_Tooltips = PatientID_Label;
        /// <summary>
        /// TestRecord_PatientID_Tooltips and PatientID_Tooltips both copy PatientID_Label, so the
        /// patient and test record filters show the same text.
        /// </summary>
        public static string TestRecord_PatientID_Tooltips = PatientID_Label;
        public static string TestRecord_OrderNo_Tooltips = OrderNumber_Label;
        public static string PatientDOB_Tooltips = PatientDOB_Label;
        /// <summary>
        /// DOB_Tootips, spelled as declared, copies PatientDOB_Label just as PatientDOB_Tooltips
        /// does on the line above.
        /// </summary>
        public static string DOB_Tootips = PatientDOB_Label;
        public static string FirstName_Tooltips = FirstName_Label;
        public static string LastName_Tooltips = LastName_Label;
        /// <summary>
        /// MRNumber_Tooltip has a singular suffix and copies MedicalRecordID_Label, whose key is
        /// "MedicalRecordID".
        /// </summary>
        public static string MRNumber_Tooltip = MedicalRecordID_Label;
        public static string FacilityLocName_Tooltips = FacilityLocName_Label;
        /// <summary>
        /// Copies FacilityName_Label, the field localized from "AssignedFacility". The line above
        /// copies FacilityLocName_Label, which is localized from "FacilityName".
        /// </summary>
        public static string AssignedFacility_Tooltips = FacilityName_Label;
        public static string Location_Tooltips = Location_Label;
        public static string AdmissionDate_Tooltips = AdmissionDate_Label;
        /// <summary>
        /// TestTime_ToolTip and Excluded_Tooltip break the plural _Tooltips naming used around
        /// them. Callers must match each spelling exactly.
        /// </summary>
        public static string TestTime_ToolTip = TestTime_Label;
        public static string Excluded_Tooltip = Excluded_Label;
        public static string Alert_Tooltips = Alert_Label;
        public static string LISStatus_Tooltips = LISStatus_Label;
        #endregion
    }
}
