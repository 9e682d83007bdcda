/*
 * Fixed strings and numbers that the rest of the program reads by name: detail-group and
 * comment-type names, device states, location types, roles, component codes, class categories,
 * menu and dashboard keys, connection and archive pieces, database table names and licence
 * settings. Almost every member is const, so its value is copied into each assembly that reads it
 * at build time, and a change reaches those assemblies only when they are rebuilt. The few static
 * fields instead call GlobalMgr.Localize once, when the class is first used, and keep the text it
 * returned.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// A const here is fixed at compile time, while a static field is filled during type
    /// initialization, so only the static fields can depend on the language in effect at run time.
    /// </summary>
    public class DMAppConstants
    {
        /// <summary>
        /// Each localized group name holds whatever GlobalMgr.Localize returned when the type was
        /// initialized. These are writable static fields, so the value stays the same unless some
        /// code assigns the field again.
        /// </summary>
        public static string TestRecord_DetailGroup_Device = GlobalMgr.Localize("Device");
        public static string TestRecord_DetailGroup_Operator = GlobalMgr.Localize("Operator");
        /// <summary>
        /// QC and QCC are literals rather than localized keys, so these two group names read the
        /// same in every language, unlike their neighbours.
        /// </summary>
        public static string TestRecord_DetailGroup_QC = "QC";
        public static string TestRecord_DetailGroup_QCC = "QCC";
        public static string TestRecord_DetailGroup_PatientTest = GlobalMgr.Localize("PatientTest");

        /// <summary>
        /// Error message in msg frmaework returned by DM server to the DM client
        /// </summary>
        public const string RSTLotNumIsNullErrorMsg = "RSTLotNumIsNullErrorMsg";
        /// <summary>
        /// Like the entry above, the value is the key text itself, which is spelled the same as the
        /// constant's name.
        /// </summary>
        public const string RSTNameIsNullErrorMsg = "RSTNameIsNullErrorMsg";
        /// <summary>
        /// The data-source tags are upper case, while most other values here are mixed case, so any
        /// case-sensitive comparison must use these exact spellings.
        /// </summary>
        public const string ADT_DataSource_HIS = "HIS";
        public const string ADT_DataSource_MANUAL = "MANUAL";

        public const string DeviceWorkStatus_InService = "InService";
        public const string DeviceWorkStatus_OutOfService = "OutOfService";
        public const string DeviceWorkStatus_Repair = "Repair";

        public const string FunctionType_PatientTest = "PatientTest";

        /// <summary>
        /// These comment types share their text with the keys passed to Localize for the detail
        /// groups above, but those fields may hold translated text, so the two sets are only equal
        /// when the translation leaves the word unchanged.
        /// </summary>
        public const string CommentDefTypePatientTest = "PatientTest";
        public const string CommentDefTypeQC = "QC";
        public const string CommentDefTypeDevice = "Device";
        public const string CommentDefTypeOperator = "Operator";

        public const string LocationType_Organization = "Organization";
        public const string LocationType_Facility = "Facility";
        public const string LocationType_Dept = "Dept";
        /// <summary>
        /// The system user name Admin differs from the role name Administrator below, so a
        /// user-name check and a role check cannot share one constant.
        /// </summary>
        public const string SysUser_Admin = "Admin";
        public const string SysUser_Sys = "System";
        public const string Role_POCC = "POCC";
        public const string Role_Admin = "Administrator";
        public const string Role_Service = "Service";
        public const string Role_NurseMgr = "NurseMgr";

        public const string Location_Unassigned = "Unassigned";
        public const string CarType_Simulator = "Simulator";
        /// <summary>
        /// Plain English words that are not passed through Localize.
        /// </summary>
        public const string No = "No";
        public const string Yes = "Yes";
        #region ModelControl Configuration

        /// <summary>
        /// Three-letter component codes; all seven are distinct, so each code names exactly one
        /// component.
        /// </summary>
        public const string DMConnectivityApp = "CON";
        public const string DMClientComm = "CCM";
        public const string DMServicesMgr = "CSM";
        public const string DMAgentProxy = "AGP";
        public const string DMBatchReport = "REP";
        public const string DMDataTrimApp = "DTR";
        public const string DMWebApp = "WEB";

        #endregion

        #region class category name

        public const string Category_Alert = "Alert";
        public const string Category_Patient = "Patient";
        public const string Category_Operator = "Operator";
        public const string Category_Cartridge = "Cartridge";
        public const string Category_Device = "Device";
        public const string Category_LIS = "LIS";
        public const string Category_Other = "Other";
        public const string Category_ResultNotes = "ResultNotes";
        public const string Category_SampleNotes = "SampleNotes";
        public const string Category_Notes = "Notes";
        public const string Category_CriticalCallback = "CriticalCallback";
        public const string Category_Environment = "Environment";
        public const string Category_DeviceStatus = "DeviceStatus";
        public const string Category_DeviceComments = "DeviceComments";
        public const string Category_QCType = "QCType";
        public const string Category_ExtraDataOther = "ExtraDataOther";
        #endregion

        #region PreseterManagement
        public const string InvalidCmdHandler = "InvalidCmdHandler";
        #endregion

        #region OperatorCompetencyManagement
        /// <summary>
        /// Dashboard, operator page and menu keys whose values repeat their constant names exactly.
        /// </summary>
        public const string Dashboard_OPR_New = "Dashboard_OPR_New";
        public const string Dashboard_OPR_Awaiting = "Dashboard_OPR_Awaiting";
        public const string Dashboard_OPR_Certified = "Dashboard_OPR_Certified";
        public const string Dashboard_OPR_Due = "Dashboard_OPR_Due";
        public const string Dashboard_OPR_Expired = "Dashboard_OPR_Expired";

        public const string Operator_CompetencyTracker = "Operator_CompetencyTracker";
        public const string Operator_Certification = "Operator_Certification";
        public const string Operator_Home = "Operator_Home";
        #endregion

        #region Menu_KeyName
        public const string Menu_CompetencyCriteria = "Menu_CompetencyCriteria";
        public const string Menu_CompetencyPolicy = "Menu_CompetencyPolicy";
        public const string Menu_CompetencyTracker = "Menu_CompetencyTracker";
        public const string Menu_RCMCriteria = "Menu_RCMCriteria";
        public const string Menu_RCMStatus = "Menu_RCMStatus";
        #endregion

        #region ConnectionString related

        /// <summary>
        /// Names used for connection strings, backup files and archive files. The database name and
        /// the backup file name differ only by the .bak extension.
        /// </summary>
        public const string ApplicationServices = "ApplicationServices";
        /// <summary>
        /// (local) is the SQL Server shorthand for the default instance on the same machine.
        /// </summary>
        public const string local = "(local)";
        public const string IVISDM_BCKUP_RESTORE_MGREntities = "IVISDM_BCKUP_RESTORE_MGREntities";
        public const string UserName = "UserName";
        public const string Password = "Password";
        public const string IVISDM_BCKUP = "IVISDM.bak";
        public const string IVISDM = "IVISDM";
        public const string IHQArchive_Prefix = "IHQArcDB";
        public const string IHQArchive_Dash = "-";
        /// <summary>
        /// The extension includes its leading dot, so a name built from it needs no extra dot.
        /// </summary>
        public const string IHQArchive_Extension = ".rko";
        public const string IHQArchive_Folder = "db_archive";
        public const string AllIndicator_Star = "*";
        /// <summary>
        /// C# escaping makes this a single backslash character of length 1, whatever the name says.
        /// FourBackSlash below holds two backslashes, length 2.
        /// </summary>
        public const string DoubleBackSlash = "\\";
        public const string FourBackSlash = "\\\\";
        public const string PaddingZero = "0";
        /// <summary>
        /// The first and last minute of a day, in 24-hour hours:minutes form.
        /// </summary>
        public const string PaddingTimeEarly = "00:00";
        public const string PaddingTimeLate = "23:59";
        #endregion


        #region definition for Analyzer TestRecord
        public const string Param_x1 = "x1";
        public const string Param_x2 = "x2";
        public const string Param_x3 = "x3";
        public const string Param_x4 = "x4";
        public const string Param_x5 = "x5";
        public const string Param_x6 = "x6";
        public const string Param_x7 = "x7";
        public const string Param_x8 = "x8";
        public const string Param_x9 = "x9";

        #region for update
        public const string Param_xx1 = "xx1";
        public const string Param_xx2 = "xx2";
        public const string Param_xx3 = "xx3";
        public const string Param_xx4 = "xx4";
        public const string Param_xx5 = "xx5";
        public const string Param_xx6 = "xx6";
        #endregion

        /// <summary>
        /// These are bracketed SQL Server names in database.schema.table form, so they can be
        /// placed directly into query text. All eight point at the same database and the dbo
        /// schema.
        /// </summary>
        public const string TableName_TORRELIXTestRecordByLabelUI = "[IVISDM].[dbo].[TORRELIXTestRecordByLabelUI]";
        public const string TableName_TORRELIXInternalSim4DF = "[IVISDM].[dbo].[TORRELIXInternalSim4DF]";
        public const string TableName_TORRELIXTestItem = "[IVISDM].[dbo].[TORRELIXTestItem]";
        public const string TableName_TORRELIXExtraItem = "[IVISDM].[dbo].[TORRELIXExtraItem]";
        public const string TableName_TORRELIXTestRecordFlag = "[IVISDM].[dbo].[TORRELIXTestRecordFlag]";
        public const string TableName_TORRELIXTestAnnotation = "[IVISDM].[dbo].[TORRELIXTestAnnotation]";
        public const string TableName_APOCDMCriticalNotification = "[IVISDM].[dbo].[APOCDMCriticalNotification]";
        public const string TableName_TORRELIXTestRecord = "[IVISDM].[dbo].[TORRELIXTestRecord]";
        #endregion

        #region License
        /// <summary>
        /// An absolute path written with escaped backslashes; at run time it holds single
        /// backslashes between folders.
        /// </summary>
        public const string LicenseFilePath = "C:\\Program Files\\TORRELIX\\Data Manager\\License.dat";
        public const string TrialLicenseStarted = "TrialLicenseStarted";
        public const string TrialStartDate = "TrialStartDate";
        public const string TrialDateCode = "TrialDateCode";
        public const string ModuleName_Registration = "Registration";
        public const string ProductSerialsNum = "ProductSerialsNum";
        public const string ServiceCaller = "ServiceCaller";
        public const string UICaller = "UICaller";
        /// <summary>
        /// The trial length and the trial warning are both 15 days, and the commercial warning is
        /// 60 days. Because these are const, a new value reaches other assemblies only after they
        /// are rebuilt.
        /// </summary>
        public const int TrialLicensePeriodInDays = 15;
        public const int TrialLicenseWarningInDays = 15;
        public const int CommercialLicenseWarningInDays = 60;
        #endregion
    }
}
