/*
 * Names, IDs and display elements shared by the filter screens and the queries. String constants
 * give filter keys and item IDs. Static fields pair an ID with a label, mostly from
 * GlobalMgr.Localize, as DataElement objects, built once in declaration order when the class is
 * first touched. A private dictionary maps a function name such as PatientTest or Inventory to a
 * single filter configuration object, and LookupFilterConfigByFilterType reads it, returning null
 * for names it does not hold.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Several members share one string. For example, Status, OPR_Filter_Status,
    /// OPR_AlertStatusName and FilterName_ResultStatus all equal "Status", so code keyed on the
    /// string cannot tell them apart. Pick a member for readability, not for uniqueness.
    /// </summary>
    public class FilterConstants
    {
        public const string ID = "ID";
        public const string TestTime = "TestTime";
        public const string PatientName = "PatientName";
        public const string PatientID = "PatientID";
        public const string Failed = "Failed";
        public const string OperatorName = "OperatorName";
        public const string TestType = "TestType";
        public const string OperatorID = "OperatorID";
        public const string OperatorCertified = "OperatorCertified";
        /// <summary>
        /// The member name has a _Key suffix, but the value is plain QCLevel. ProficiencyID_Key and
        /// CalVerKitNum_Key below work the same way.
        /// </summary>
        public const string QCLevel_Key = "QCLevel";
        public const string QCFileLotNum = "";
        public const string HasAlert = "HasAlert";
        public const string SampleType = "SampleType";
        //qc
        public const string Status = "Status";
        //crossref
        public const string QCCCode = "QCCCode";
        public const string QCCDescription = "QCCDescription";
        //test
        public const string TestTypePKID = "TestTypePKID";
        public const string OperatorPKID = "OperatorPKID";
        //operator
        public const string OperatorFullName = "OperatorFullName";
        //patient
        public const string PatientPKID = "PatientPKID";

        public const string QCFileDefPKID = "QCFileDefPKID";
        //device
        public const string DevicePKID = "DevicePKID";
        //cartridgelot
        public const string CartridgeLotPKID = "CartridgeLotPKID";
        public const string CartridgeLotNum = "CartridgeLotNum";
        //cartrdgetype
        public const string CartridgeTypePKID = "CartridgeTypePKID";
        //location
        public const string LocationPKID = "LocationPKID";
        //common
        public const string StartDate = "StartDate";
        public const string EndDate = "EndDate";
        public const string SampleID = "SampleID";
        /// <summary>
        /// The value is Comment, not CommentText, so match on the value when reading filters built
        /// with this constant.
        /// </summary>
        public const string CommentText = "Comment";
        public const string ProficiencyID_Key = "ProficiencyID";
        public const string CalVerKitNum_Key = "CalVerKitNum";
        public const string PhysicalLocation = "PhysicalLocation";
        public const string DeviceModelPKID = "DeviceModelPKID";
        public const string Excluded = "Excluded";
        public const string TrainingMode = "TrainingMode";
        public const string ManufactureID = "ManufactureID";
        public const string ProductID = "ProductID";
        public const string FuncType = "FuncType";
        public const string Name = "Name";
        //report
        public const string FilterDO = "FilterDO";
        public const string Format = "Format";
        public const string CertificationID = "CertificationID";
        public const string All = "All";
        public const string RCMTrackingStatusPKID = "RCMTrackingStatusPKID";
        /// <summary>
        /// TEXT, SELECT and SELECTNOALL are upper case and hold their own names, unlike the
        /// mixed-case filter keys around them.
        /// </summary>
        public const string TEXT = "TEXT"; 
        public const string SELECT = "SELECT";
        public const string SELECTNOALL = "SELECTNOALL";
        public const string AnalytePKID = "AnalytePKID";
        public const string LotNum = "LotNum";
        public const string LocationID = "LocationID";
        public const string reportID = "reportID";
        public const string UserID = "UserID";
        public const string User = "User";
        public const string FunctionType = "FunctionType";
        public const string DeviceModel = "DeviceModel";
        public const string CertificationHstryPKID = "CertificationHstryPKID";
        public const string TestrecordPKID = "TestrecordPKID";


        #region dashboard
        public const string DM = "DM"; //dashboard modual
        #endregion
        /// <summary>
        /// The value PIDUpdated differs from PATIENT_ID_UPDATED at the end of the class, which
        /// holds PatientIDUpdated.
        /// </summary>
        public const string PatientTestFilter_PIDUpdated = "PIDUpdated";

        #region patient test

        /// <summary>
        /// Copies the label from FilterLabelConstant when this class is initialized, so later
        /// assignments to that source field are not seen here.
        /// </summary>
        public static string Flag_Record_All_Alert_label = FilterLabelConstant.Flag_value_allAlert_label;

        #endregion

        #region flag

        public const string FilterItemAlertName = "Alert";
        public const string FilterItemAlerStatustName = "AlertStatus";
        public const string FilterItemLISTransferStatusName = "TransferStatus";

        public const string FilterItem_TestRecord_NoComment = "NoTestComment";
        public const string FilterName_ResultStatus = "Status";

        /// <summary>
        /// The value reads QCFAILED, with its words in the opposite order from the member name.
        /// </summary>
        public const string FlagValue_FAILEDQC = "QCFAILED";

        /// <summary>
        /// Flag IDs are strings that hold numbers, so they are compared as text; an int must be
        /// converted to its string form before it can match.
        /// </summary>
        public const string Flag_AlertStatusAll_ID = "-1";

        public const string FLag_Acked_ID = "1";

        public const string Flag_Unacked_ID = "2";

        /// <summary>
        /// Flag_AckedAndUnacked_ID and Flag_Corrected_ID below both hold "3", so the ID alone does
        /// not show which of the two choices it came from.
        /// </summary>
        public const string Flag_AckedAndUnacked_ID = "3";

        public const string Flag_Corrected_ID = "3";

        public const string Flag_Uncorrected_ID = "4";

        public const string ItemValue_Blank = "Blank";

      #region LJ _ChartFilter
        /// <summary>
        /// Chart flag labels are fixed English text and are not passed through GlobalMgr.Localize.
        /// </summary>
        public const string Flag_Corrected_Label  = "Corrected";
        public const string Flag_Uncorrected_Label  = "Uncorrected";
        
        #endregion
        #region AlERT_FilterItem
        public const string Flag_Record_All_Alert = "Flag_Record_All_Alert";
        /// <summary>
        /// ID 100 is distinct from the flag IDs above (-1 to 4), so it cannot collide with them.
        /// </summary>
        public const string Flag_Record_All_Alert_ID = "100";
        #endregion

        #endregion

        /// <summary>
        /// OPR_Filter_DeviceModel holds the same text as DeviceModel above.
        /// </summary>
        public const string OPR_Filter_Role = "Role";
        public const string OPR_Filter_DeviceModel = "DeviceModel";
        public const string OPR_Filter_WorkLocationID = "WorkLocationID";

        public const string OPR_CompetencyStatusName = "CompetencyStatus";
        /// <summary>
        /// Operator status ID 0 is paired with a label localized from Blank once, at class
        /// initialization.
        /// </summary>
        public const string Opr_BlankName_ID = "0";
        public static string Opr_BlankName_Label = GlobalMgr.Localize("Blank");

        public const string OPR_Filter_Status = "Status";
        public const string OPR_AlertStatusName = "Status";

        /// <summary>
        /// Operator status IDs run from 1 to 4 as strings. The labels follow, and the DataElement
        /// fields further down combine the two.
        /// </summary>
        public const string OPR_Status_Never_ID = "1";
        public const string OPR_Status_Certified_ID = "2";
        public const string OPR_Status_Expired_ID = "3";
        public const string OPR_Status_Due_ID = "4";

        public const string OPR_ActiveStatusName = "OperatorStatus";
        /// <summary>
        /// Active and inactive are the single letters Y and N, while the all choice is the text
        /// "Status All", so a check for one letter never matches it.
        /// </summary>
        public const string OPR_Status_Active_ID = "Y";
        public const string OPR_Status_Inactive_ID = "N";
        public const string OPR_Status_Active_All_ID = "Status All";
     
        /// <summary>
        /// Each label is localized once, when the class is first used. The DataElement fields below
        /// copy these strings, so they depend on these lines running first.
        /// </summary>
        public static string OPR_Status_Never_Label = GlobalMgr.Localize("Never");

        public static string OPR_Status_Certified_Label = GlobalMgr.Localize("Certified");
        public static string OPR_Status_Expired_Label = GlobalMgr.Localize("Expired");
        public static string OPR_Status_Due_Label = GlobalMgr.Localize("Due");

        public static string OPR_Status_Active_Label = GlobalMgr.Localize("Active");
        public static string OPR_Status_Active_All_Label = GlobalMgr.Localize("All");
        public static string OPR_Status_Inactive_Label = GlobalMgr.Localize("Inactive");

        #region data definition for operator competency

        /// <summary>
        /// Competency status IDs are the words themselves, for example "InProgress". The All ID has
        /// the same text as the All constant above.
        /// </summary>
        public const string OPR_CompetencyStatus_New_ID = "New";
        public const string OPR_CompetencyStatus_Activated_ID = "Activated";
        public const string OPR_CompetencyStatus_InProgress_ID = "InProgress";
        public const string OPR_CompetencyStatus_Awaiting_ID = "Awaiting";
        public const string OPR_CompetencyStatus_Granted_ID = "Granted";
        public const string OPR_CompetencyStatus_DueExpired_ID = "DueExpired";
        public const string OPR_CompetencyStatus_All_ID = "All";
        public const string OPR_CompetencyLocation = "LocationPKID";

        /// <summary>
        /// Each label is localized from the same word as its ID, for example key InProgress for ID
        /// InProgress. All is localized again here, separately from OPR_Status_Active_All_Label.
        /// </summary>
        public static string OPR_CompetencyStatus_New_Label = GlobalMgr.Localize("New");
        public static string OPR_CompetencyStatus_Activated_Label = GlobalMgr.Localize("Activated");
        public static string OPR_CompetencyStatus_InProgress_Label = GlobalMgr.Localize("InProgress");
        public static string OPR_CompetencyStatus_Awaiting_Label = GlobalMgr.Localize("Awaiting");
        public static string OPR_CompetencyStatus_Granted_Label = GlobalMgr.Localize("Granted");
        public static string OPR_CompetencyStatus_DueExpired_Label = GlobalMgr.Localize("DueExpired");
        public static string OPR_CompetencyStatus_All_Label = GlobalMgr.Localize("All");

        #region dataelememnt for Cartridge RCM Status
        /// <summary>
        /// Cartridge lot status elements take the RCMStatus member name as the ID and pass that
        /// same name to Localize for the label. For example, RCMStatus.Use gives ID "Use", so
        /// renaming an enum member changes the ID.
        /// </summary>
        public static DataElement CartridgeLot_StatusDataElement_Use = new DataElement
                    {
                        ID = RCMStatus.Use.ToString(),
                        Label =    GlobalMgr.Localize("Use")
                    };
        public static DataElement CartridgeLot_StatusDataElement_VerifyQC = new DataElement
                    {
                        ID = RCMStatus.VerifyQC.ToString(),
                        Label =    GlobalMgr.Localize("VerifyQC")
                    };

        public static DataElement CartridgeLot_StatusDataElement_QCOnly = new DataElement
                    {
                        ID = RCMStatus.QCOnly.ToString(),
                        Label =    GlobalMgr.Localize("QCOnly")
                    };

        public static DataElement CartridgeLot_StatusDataElement_Reject = new DataElement
                    {
                        ID = RCMStatus.Reject.ToString(),
                        Label =    GlobalMgr.Localize("Reject")
                    };
        #endregion
        #region dataelement for operator status

        /// <summary>
        /// These elements read label fields declared earlier in the class. Static initializers run
        /// from top to bottom, so moving a label below the element that reads it would leave that
        /// element's Label null.
        /// </summary>
        public static DataElement OPR_StatusDataElement_Never = new DataElement
                    {
                        ID = OPR_Status_Never_ID,
                        Label =   OPR_Status_Never_Label
                    };
        public static DataElement OPR_StatusDataElement_Expired = new DataElement
                    {
                        ID = OPR_Status_Certified_ID,
                        Label =   OPR_Status_Certified_Label
                    };

        public static DataElement OPR_StatusDataElement_Certified = new DataElement
                    {
                        ID = OPR_Status_Expired_ID,
                        Label =   OPR_Status_Expired_Label
                    };

        public static DataElement OPR_StatusDataElement_Due = new DataElement
                    {
                        ID = OPR_Status_Due_ID,
                        Label =   OPR_Status_Due_Label
                    };

        /// <summary>
        /// Certification elements use the words Due, Expired and Certified as IDs, not the numeric
        /// operator status IDs, while reusing the same localized labels.
        /// </summary>
        public static DataElement CERT_StatusDataElement_Due = new DataElement
                    {
                        ID = "Due",
                        Label =   OPR_Status_Due_Label
                    };

        public static DataElement CERT_StatusDataElement_Expired = new DataElement
                    {
                        ID = "Expired",
                        Label =   OPR_Status_Expired_Label
                    };
        public static DataElement CERT_StatusDataElement_Certified =
            new DataElement
                {
                    ID = "Certified",
                    Label =   OPR_Status_Certified_Label
                };

        /// <summary>
        /// Pairs the ID "Status All" with the label localized from All.
        /// </summary>
        public static DataElement OPR_StatusDataElement_All = new DataElement
                    {
                        ID = OPR_Status_Active_All_ID,
                        Label =   OPR_Status_Active_All_Label
                    };

        public static DataElement OPR_StatusDataElement_Active = new DataElement
                    {
                        ID = OPR_Status_Active_ID,
                        Label =   OPR_Status_Active_Label
                    };
        public static DataElement OPR_StatusDataElement_Inactive = new DataElement
                    {
                        ID = OPR_Status_Inactive_ID,
                        Label =   OPR_Status_Inactive_Label
                    };

        #endregion

        #region dataelement for operator competency status

        /// <summary>
        /// Each competency element copies one ID constant and one label field from above; the label
        /// field must already be initialized for Label to be non-null.
        /// </summary>
        public static DataElement OPR_CompetencyStatus_New = 
            new DataElement
                {
                    ID = OPR_CompetencyStatus_New_ID,
                    Label =   OPR_CompetencyStatus_New_Label
                };

        public static DataElement OPR_CompetencyStatus_Activated =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_Activated_ID,
                    Label =   OPR_CompetencyStatus_Activated_Label
                };
        public static DataElement OPR_CompetencyStatus_InProgress =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_InProgress_ID,
                    Label =   OPR_CompetencyStatus_InProgress_Label
                };
        public static DataElement OPR_CompetencyStatus_Awaiting  =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_Awaiting_ID,
                    Label =   OPR_CompetencyStatus_Awaiting_Label
                };
        public static DataElement OPR_CompetencyStatus_Granted =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_Granted_ID,
                    Label =   OPR_CompetencyStatus_Granted_Label
                };
        public static DataElement OPR_CompetencyStatus_DueExpired =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_DueExpired_ID,
                    Label =   OPR_CompetencyStatus_DueExpired_Label
                };
        public static DataElement OPR_CompetencyStatus_All =
            new DataElement
                {
                    ID = OPR_CompetencyStatus_All_ID,
                    Label =   OPR_CompetencyStatus_All_Label
                };
        #endregion
        #region dataelement for certiication
        /// <summary>
        /// The enum member name serves as both the ID and the localization key. For example,
        /// CertificationMethod.Manual gives ID "Manual" and the label that Localize returns for
        /// "Manual".
        /// </summary>
        public static DataElement OCM_CertPhase_Initial =
            new DataElement
                {
                    ID = CertificationPhase.InitialCertification.ToString(),
                    Label =   GlobalMgr.Localize( CertificationPhase.InitialCertification.ToString())
                };
        public static DataElement OCM_CertPhase_Recert =
            new DataElement
                {
                    ID = CertificationPhase.Recertification.ToString(),
                    Label =   GlobalMgr.Localize(CertificationPhase.Recertification.ToString())
                };
        public static DataElement OCM_CertMethod_Auto =
            new DataElement
                {
                    ID = CertificationMethod.Automatic.ToString(),
                    Label =   GlobalMgr.Localize(CertificationMethod.Automatic.ToString())
                };
        public static DataElement OCM_CertMethod_Manual =
            new DataElement
                {
                    ID = CertificationMethod.Manual.ToString(),
                    Label =   GlobalMgr.Localize(CertificationMethod.Manual.ToString())
                };
        #endregion
        #region dataelement for Yes/No
        /// <summary>
        /// ID and localization key come from YesOrNo. These fields belong to this class, so they do
        /// not clash with the Yes and No constants in DMAppConstants.
        /// </summary>
        public static DataElement Yes =
            new DataElement
            {
                ID = YesOrNo.Yes,
                Label =   GlobalMgr.Localize(YesOrNo.Yes)
            };

        public static DataElement No =
            new DataElement
            {
                ID = YesOrNo.No,
                Label =   GlobalMgr.Localize(YesOrNo.No)
            };
        #endregion
        #endregion


        /// <summary>
        /// These are static readonly, not const, so callers read the values from this class at run
        /// time and need no rebuild after a change. In return, they cannot be used as switch case
        /// labels or attribute arguments.
        /// </summary>
        public static readonly string OCM_Filter_OperatorID = "OperatorID";
        public static readonly string OCM_Filter_ProfilePKID = "ProfilePKID";
        /// <summary>
        /// UA is the ID used by the not-assigned tracker element below.
        /// </summary>
        public static readonly string OCM_Filter_Unassigned = "UA";
        public static readonly string OCM_Filter_OperatorName = "OperatorName";
        public static readonly string OCM_Filter_DeviceModelPKID = "DeviceModelPKID";
        public static readonly string OCM_Filter_CriteriaName = "CriteriaName";
        public static readonly string OCM_Filter_CriteriaPKID= "CriteriaPKID";
        public static readonly string OCM_Filter_CriteriaCategoryPKID = "CriteriaCategoryPKID";
        public static readonly string OCM_Filter_CriteriaSubCategoryPKID = "CriteriaSubCategoryPKID";

        /// <summary>
        /// OCM_Filter_Unassigned is initialized above this field, so the ID is already set here.
        /// The label is taken from FilterLabelConstant at initialization.
        /// </summary>
        public static DataElement OCM_Tracker_Notassigned = new DataElement
                                                                {
                                                                    ID = OCM_Filter_Unassigned,
                                                                    Label = FilterLabelConstant.OCM_CompetencyTracker_ProfileNotAssigned
                                                                };

        #region ACk && Assigned 

        /// <summary>
        /// ToString on a string returns the same text, so these three IDs are "1", "2" and "3".
        /// </summary>
        public static DataElement AckDataElement =
          new DataElement
          {
              ID = FLag_Acked_ID.ToString(),
              Label =FilterLabelConstant.Yes_LabelVal
          };

        public static DataElement UnackDataElement =
            new DataElement
            {
                ID = Flag_Unacked_ID.ToString(),
                Label =FilterLabelConstant.No_LabelVal
            };

        public static DataElement AckedAndUnacked = new DataElement
        {
            ID = Flag_AckedAndUnacked_ID.ToString(),
            Label =FilterLabelConstant.No_LabelVal
        };

        #endregion


        /// <summary>
        /// Holds one filter configuration object per function name, created once with the class and
        /// shared by every caller. The keys are const strings declared further down, which is fine
        /// because const values are fixed at compile time and do not depend on initializer order.
        /// Nine names are mapped; ControlLot is declared with them but has no entry.
        /// </summary>
        private static IDictionary<string, ComboFilterConfigDO> _FilterType2FilterConfig = new Dictionary<string, ComboFilterConfigDO>
                                                                                               {
                                                                                                   {
                                                                                                       PatientTest,
                                                                                                       new PatientRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       QC,
                                                                                                       new QCRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       Operator,
                                                                                                       new OperatorRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       Device,
                                                                                                       new DeviceRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       DataLog,
                                                                                                       new DataLogRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       QualityCheck,
                                                                                                       new QualityCheckRecordFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       LeveyJennings,
                                                                                                       new LeveyJenningsFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       PatientADT,
                                                                                                       new PatientADTFilterConfigDO()
                                                                                                       },
                                                                                                   {
                                                                                                       Inventory,
                                                                                                       new CartridgeFilterConfigDO()
                                                                                                       }
                                                                                               };

        /// <summary>
        /// Returns the shared configuration for a function name, or null when the name is not a
        /// key. The dictionary's default string comparer is exact and case sensitive, so
        /// "Inventory" yields the CartridgeFilterConfigDO instance while "inventory" or
        /// "ControlLot" yields null. Every call returns the same instance, so changes made to it
        /// are seen by all later callers.
        /// </summary>
        public static ComboFilterConfigDO LookupFilterConfigByFilterType(string functionName)
        {
            // Checking the key first turns an unknown name into a null result rather than the
            // KeyNotFoundException the indexer would throw. A null name still reaches the
            // dictionary's key check, which rejects null keys with an exception.
            if (_FilterType2FilterConfig.Keys.Contains(functionName))
                return _FilterType2FilterConfig[functionName];

            return null;
        }


        #region Device Filter Keys
        /// <summary>
        /// Holds LastDownloadLocationPKID, whereas DEV_Filter_LastDownloadLocation below holds the
        /// same text without the PKID suffix.
        /// </summary>
        public const string Device_Filter_LastDownloadLocationPKID = "LastDownloadLocationPKID";

        #endregion

        #region Filtering Data submitted to the Darabase
        /// <summary>
        /// Test type values are upper case. TestType_QC has the same text as the QC function name
        /// below, but TestType_Patient, PATIENT, does not match PatientTest.
        /// </summary>
        public const string TestRecord_Filter_Name_TestType = "TestType";
        public const string TestType_Patient = "PATIENT";
        public const string TestType_QC = "QC";

        /// <summary>
        /// DEV_Filter_DeviceModelPKID, DEV_Filter_DevicePKID and DEV_Filter_Location hold the same
        /// strings as DeviceModelPKID, DevicePKID and LocationPKID above.
        /// </summary>
        public const string DEV_Filter_DeviceName = "DeviceName";
        public const string DEV_Filter_DeviceModelPKID = "DeviceModelPKID";
        public const string DEV_Filter_DevicePKID = "DevicePKID";
        public const string DEV_Filter_SerialID = "SerialID";
        public const string DEV_Filter_LastDownloadLocation = "LastDownloadLocation";
        public const string DEV_Filter_Location = "LocationPKID";
        #endregion

        public const string Analyte_GLU = "GLU";
        /// <summary>
        /// The values QuerySkeleton and QueryParamList differ from the member names, so filters
        /// must be matched by these values.
        /// </summary>
        public const string DirectQueryFilterNameSearchSkeleton = "QuerySkeleton";
        public const string DirectSearchFilterNameQueryParamList = "QueryParamList";

        public const string DirectQueryUserMembership = "UserMembershipCmd";

        public const string RecordHistoryFilter_PatientFullName = "PatientFullName";
        public const string RecordHistoryFilter_PanelName = "PanelName";

        /// <summary>
        /// These function names are the keys passed to LookupFilterConfigByFilterType.
        /// </summary>
        public const string PatientTest = "PatientTest";
        public const string QC = "QC";
        public const string Operator = "Operator";
        public const string Device = "Device";
        public const string DataLog = "DataLog";

        public const string QualityCheck = "QualityCheck";
        public const string LeveyJennings = "LeveyJennings";
        public const string PatientADT = "PatientADT";
        public const string Inventory = "Inventory";
        public const string ControlLot = "ControlLot";

        public const string FilterName_AdmissionDate = "AdmissionDate";
        public const string FilterName_FullName = "FullName";

        // The upper-case names the patient, patient ADT and test record filter definitions use:
        // each is the column its filter compares.
        public const string PATIENT_ID = PatientID;
        public const string PATIENT_FULLNAME = FilterName_FullName;
        public const string FIRST_NAME = "FirstName";
        public const string LAST_NAME = "LastName";
        public const string PATIENT_DOB = "PatientDOB";
        public const string MEDICAL_RECORD_ID = "MedicalRecordID";
        public const string ADMISSION_DATE = FilterName_AdmissionDate;
        public const string FACILITY = "FacilityPKID";
        public const string FACILITY_NAME = "FacilityLocationName";
        public const string LOCATION = LocationPKID;
        public const string SAMPLE_IDENTIFIER = SampleID;
        public const string ORDER_NUM = "OrderNumber";
        public const string EXCLUDED = "Excluded";
        /// <summary>
        /// ALERT is Alert and HAS_ALERT is HasAlert, so these are two separate names, not one.
        /// </summary>
        public const string ALERT = "Alert";
        public const string HAS_ALERT = HasAlert;
        /// <summary>
        /// Holds TransferStatus, the same text as FilterItemLISTransferStatusName above.
        /// </summary>
        public const string LIS_STATUS = "TransferStatus";
        public const string TEST_RECORD_PKID = ID;
        public const string LABEL_UI = "LabelUIID";
        /// <summary>
        /// Holds PatientIDUpdated, not the PIDUpdated held by PatientTestFilter_PIDUpdated.
        /// </summary>
        public const string PATIENT_ID_UPDATED = "PatientIDUpdated";
    }
}
