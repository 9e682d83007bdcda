/*
 * Holds the shared keys and texts of the template service: audit-trail names, date-period kinds,
 * comment categories, and a large set of device values such as model names, status texts, message
 * templates with numbered placeholders, import column positions and limits, exception codes, event
 * parameter names and tab labels. Most are compile-time constants that callers compare against or
 * pass to string formatting. The rest are static fields set when their class first initializes,
 * including the tab labels fetched through GlobalMgr.Localize. There are no methods, and the only
 * shared state is these static fields.
 */
using Cytebex.POC.DM.GlobalServerManagement;
using System;
using System.Dynamic;

namespace Cytebex.POC.DM.TemplateService
{
	/// <summary>
	/// Being const, each value is copied into the calling code at compile time, so changing one
	/// means rebuilding every caller.
	/// </summary>
	public class AuditTrailConstants
	{
		public const string AuditTrailSysUser = "AuditTrailSysUser";
		public const string AuditTrailLogin = "AuditTrailLogin";
		public const string AuditTrailFuncTests = "AuditTrailFuncTests";
		public const string AuditTrailFuncQC = "AuditTrailFuncQC";
		public const string AuditTrailFuncInven = "AuditTrailFuncInven";
		public const string AuditTrailFuncLoc = "AuditTrailFuncLoc";
		public const string AuditTrailFuncDevice = "AuditTrailFuncDevice";
		public const string AuditTrailFuncSecurity = "AuditTrailFuncSecurity";

		public const string All = "All";
		/// <summary>
		/// Holds the same literal that CommonLabelConstants.OutputUserNameDisplay replaces with a
		/// localized name, so a user recorded under this ID is shown localized.
		/// </summary>
		public const string DefaultUserID = "System";
		public const string FunctionUser = "User";
		public const string EventLogin = "Login";
		public const string MsgSttatus_Success = "Success";
		public const string MsgStatus_Error = "Error";
	}

	/// <summary>
	/// Unlike the const classes, these are plain public static fields: any code can reassign them
	/// at run time, and they cannot be used as switch case labels.
	/// </summary>
	public class DatePeriodTypes
	{
		public static string Operator = "Operator";
		public static string TestResult = "TestResult";
		public static string LeveyJennings = "LeveyJennings";
	}

	/// <summary>
	/// All const, so each can serve directly as a switch case label or in comparisons by value.
	/// </summary>
	public class CommentsConstants
	{
		public const string TestResult = "CommentsTestResult";
		public const string Alert = "CommentsAlert";
		public const string QC = "CommentsQC";
		public const string Operator = "CommentsOperator";
		public const string Device = "CommentsDevice";
		public const string Certificate = "CommentsCertificate";
		public const string CartridgeLotCommentType_Receiving = "Receiving";
		public const string LoadCannedCommentsList = "LoadCannedCommentsList";
		public const string UpdateInsertCannedComment = "UpdateInsertCannedComment";
		public const string LoadCommentsList = "LoadCommentsList";
	}

	/// <summary>
	/// Mixes consts with static fields. Reading a const does not run the type initializer, but the
	/// first read of any static field runs all of the initializers, including the Localize calls
	/// for the tab labels near the end.
	/// </summary>
	public class DeviceConstants
	{
		public const string Default_UserID = "admin";
		public const string RequestName_UserID = "UserID";

		/// <summary>
		/// The {0} slot takes the hour count, so formatting with 48 yields "Not Downloaded in 48
		/// Hours"; the 24 in the name is not part of the text.
		/// </summary>
		public static string Not_DownloadedIn24Hours =  "Not Downloaded in {0} Hours";
		/// <summary>
		/// Far-future instant built from a DateTime of unspecified kind, so the DateTimeOffset
		/// constructor applies the local time zone's offset of the machine where the type
		/// initializes.
		/// </summary>
		public static DateTimeOffset iSTATDLDR_LastdownloadFutureTime = new DateTimeOffset(new DateTime(2200, 2, 2));

		static Random ran = new Random();
		public static string TempDeviceSerialID = "Temp SerialID";
		public static string TempDevicName = "Auto Assigned ";

		public const string DeviceType_CytebexGlu = "CytebexGlu";
		public const string DeviceType_iSTAT = "iSTAT";

		public const string AllModels = "AllModels";
		public const string AllDevices = "AllDevices";
		public const string Unassigned_Location = "UnassignedLocation";

		public const string Lockout = "Lockout";
		public const string Not_Connected = "Not Connected";
		public const string SoftwareUpdate = "Software Updates Available";
		public const string Unassigned = "Unassigned";
		public const string Locked = "Locked";
		public static string No_downloading_activity = "No Downloading Activity";

		public const string InServiceFlag = "Y";
		public const string OutServiceFlag = "N";

		public const string IVISHem = "IVIS-Hem";
		public const string iSTAT300 = "i-STAT300";
		public const string iSTAT300Description = "i-STAT1";
		public const string iSTAT400 = "i-STAT400";
		public const string iSTAT500 = "i-STAT500";
		public const string iSTAT500EQC = "i-STAT500/EQC";
		public const string iSTAT300EQC = "i-STAT300/EQC";
		/// <summary>
		/// DeviceModel_Pegasus and Pegasus hold equal strings, as do DeviceModel_Gemini and Gemini,
		/// CytebexGlu and DeviceType_CytebexGlu, and iSTATDL and iSTATDownloaderModelName, so
		/// comparisons treat each pair alike.
		/// </summary>
		public const string DeviceModel_Pegasus = "Pegasus";
		public const string DeviceModel_Gemini = "Gemini";
		public const string CytebexGlu = "CytebexGlu";
		public const string Pegasus = "Pegasus";
		public const string Gemini = "Gemini";
		public const string AccuChek2 = "ACCU-CHEK2";
		public const string PICCOLOXpress = "piccolo xpress";
		public const string PICCOLOXpressEQC = "piccolo xpress/EQC";
		public const string iSTATDL = "i-STATDL";
		public const string Telvimex = "Telvimex";
		/// <summary>
		/// A display label paired with its stored value; the value uses an underscore, so it does
		/// not equal the hyphenated iSTAT constant further down.
		/// </summary>
		public const string iSTAT1NAlinity_Label = "i-STAT 1 / i-STAT Alinity";
		public const string iSTAT1NAlinity_Value = "i_STAT";

		public const string DeviceAlert = "Device Alert";
		public const string DeviceDisconnected = "Disconnected";
		public const string DeviceInRepair = "In Repair";

		public const string DefaultDeviceWorkStatusPortable = "Unmanaged";
		/// <summary>
		/// The default for continuous devices is the same text as DeviceDisconnected, while
		/// portable devices get a different default.
		/// </summary>
		public const string DefaultDeviceWorkStatusContinuous = "Disconnected";

		public const string iSTATDownloaderModelName = "i-STATDL";
		public const string ISTATDownloadModelLabel = "i-STAT Downloader";

        #region Description Text in Device View
        public const string DEVICE_Email_Disconnected = "This device is disconnected and not communicating with the the Data Manager.";
        public const string DEVICE_DetailLocked = "This device is locked out and cannot be used.";
        public const string DEVICE_ActionRequiresInvestigation = "Requires investigation.";
        public const string DEVICE_ActionUnAssignedLocation = "Give this device a location with the selection tool.";
        public const string DEVICE_ActionEmailInvestigation = "Email investigation.";
        public const string DEVICE_DownloaderInfoTransferred_1 = "Downloader Information for i-STAT1 downloader {0} transferred to i-STAT/DE interface.";
        public const string DEVICE_InstrumentInfoTransferred_1 = "Instrument Information for Serial #{0} transferred to i-STAT/DE interface.";
        /// <summary>
        /// In this template and the next three, the arguments go in the order type, location,
        /// serial number, network address; String.Format with fewer than four arguments throws a
        /// FormatException.
        /// </summary>
        public const string DEVICE_AutoRegistered = "Device type {0} Automatically saved to database and Registered at location {1} with Serial #{2} and Network Address {3}.";
        public const string DEVICE_Connected = "Connected Device type {0} at Location {1} with Serial #{2} and Network Address {3}.";
        public const string DEVICE_Disconnected = "Disconnected Device type {0} at Location {1} with Serial #{2} and Network Address {3}.";
        public const string DEVICE_Updated = "Updated Device originally of type {0} at location {1} with Serial #{2} and Network Address {3}.";
        #endregion

        public const string CommentCode = "CMT";
		public const string CommentDescription = "COMMENT";

		public const string DeviceCommentType_Device = "Device";
		public const string DeviceCommentType_Profile = "Profile";

		public const string DeviceActivatedExist = "DeviceActivatedExist";
		public const string DeviceDeactivatedExist = "DeviceDeactivatedExist";
		public const string DeviceNotExist = "DeviceNotExist";

		public const string Bulldog = "Bulldog";
		public const string iSTAT = "i-STAT";
		public const string POCT1 = "POCT1";
		public const string EVVETIA = "EVVETIA";

		public const string AddCategory = "AddCategory";
		public const string AddProfile = "AddProfile";

		#region Device Import
		/// <summary>
		/// A row that holds model, name, serial, computer name and location in that order maps to
		/// indexes 0 through 4, so a row must have at least five fields to reach the location.
		/// </summary>
		public const int DeviceImport_Name_MaxLen = 20;
		public const int DeviceImport_SerialID_MaxLen = 16;
		public const int DeviceImport_ComputerName_MaxLen = 20;

		public const int DeviceImport_ModelFieldIndex = 0;
		public const int DeviceImport_NameFieldIndex = 1;
		public const int DeviceImport_SerialIDFieldIndex = 2;
		public const int DeviceImport_ComputerNameFieldIndex = 3;
		public const int DeviceImport_LocationNameFieldIndex = 4;
		#endregion

		#region Device Initial Download

		public const string PatientUpdateTime = "PatientUpdateTime";
		public const string OperatorUpdateTime = "OperatorUpdateTime";
		public const string LotListUpdateTime = "LotListUpdateTime";
		public const string MeterCannedCommentUpdateTime = "MeterCannedCommentUpdateTime";
		public const string MeterConfigUpdateTime = "MeterConfigUpdateTime";


		#endregion


		#region Device Exception Code

		public const string CONNECTIVITY_ERR = "CONNECTIVITY_ERR";
		public const string PERSISTENCE_TESTRESULTS_ERR = "PERSISTENCE_TESTRESULTS_ERR";
		public const string PERSISTENCE_QCTESTRESULTS_ERR = "PERSISTENCE_QCTESTRESULTS_ERR";
		public const string TERMINATE_ERR = "TERMINATE_ERR";
		public const string HEL_MSG_ERR = "HEL_MSG_ERR";
		public const string DST_MSG_ERR = "DST_MSG_ERR";
		public const string OBS_MSG_ERR = "OBS_MSG_ERR";
		public const string DFE_MSG_ERR = "DFE_MSG_ERR";
		public const string EVS_MSG_ERR = "EVS_MSG_ERR";
		public const string SYSTEM_ERR = "SYS_MSG_ERR";

		#endregion


		#region Device Event
		public const string ParamName_FuncType = "FuncType";
		public const string ParamName_Name = "Name";
		public const string ParamName_FilterDO = "FilterDO";
		public const string ParamName_SelectedDeviceView = "SelectedDeviceView";
		public const string ParamName_Acknowledged = "Acknowledged";
		public const string ParamName_EventType = "EventType";

		#endregion

		public const string ReportType_Physical = "Physical";


		/// <summary>
		/// Kept as text, so code that needs a numeric port has to parse it.
		/// </summary>
		public const string DefaultPortNum_IVISHEM = "9201";

		public const string DeviceEvents = "DeviceEvents";


		#region TabSelections
		/// <summary>
		/// Localized once, when DeviceConstants first initializes, and then held in these
		/// assignable static fields.
		/// </summary>
		public static string DeviceTab_Label = GlobalMgr.Localize("Device");
		public static string AlertTab_Label = GlobalMgr.Localize("Alert");
		public static string AlertHistoryTab_Label = GlobalMgr.Localize("AlertHistory");
		public static string MiscellaneousTab_Label = GlobalMgr.Localize("Miscellaneous");
		public static string ProfileTab_Label = GlobalMgr.Localize("Profile");
		public static string AuditTrailTab_Label = GlobalMgr.Localize("AuditTrail");
		public static string CommentsTab_Label = GlobalMgr.Localize("Comments");
		public static string EventsTab_Label = GlobalMgr.Localize("Events");

		#endregion
	}
}
