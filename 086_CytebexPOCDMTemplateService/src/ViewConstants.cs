/*
 * Holds the constants shared across the service: keys for settings, parameters, data table columns
 * and UI functions, database view names, status and error text, and HL7 delimiters and escape
 * sequences. Most members are public const strings, which the compiler copies into each caller.
 * The static (non-const) fields are instead read from this type at run time, so callers in other
 * assemblies see a changed value without being recompiled. AgentProxyContants builds its error
 * strings with string.Format once, when the type is first initialized. AppConstants.GetAppIds is
 * the only method that builds anything at run time, and no class here keeps instance state.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Status and error text for the agent proxy connection; the error strings at the end are put
    /// together from the status constants above them.
    /// </summary>
    public class AgentProxyContants
    {
        //Connection.Connect
        public const string SPAgentProxy = "SPAgentProxy";
        public const string SPConnectionEnabled = "SPConnectionEnabled";
        //Connection.Info
        public const string Connect = "Connected";
        /// <summary>
        /// The value ends in a colon so that it reads as a label inside the composed error strings
        /// below, as in "Connect: Error: Failed.".
        /// </summary>
        public const string Exception = "Error:";
        public const string Paused = "Pause";
        public const string Disconnect = "Disconnected";
        public const string Resume = "Resume";
        public const string Sending = "Sending Data..";
        public const string Subscribing = "Subscribe";
        /// <summary>
        /// Worked example: string.Format(ConnectionStatusChanged, Connect) yields "Connection
        /// status changed to Connected.".
        /// </summary>
        public const string ConnectionStatusChanged = "Connection status changed to {0}."; //{0} is Connection status updated.
        public const string UnSubscribe = "UnSubscribe";
        public const string Initializing = "Agent Proxy Initializing";
        public const string Closed = "Agent Proxy closed.";
        public const string Bound = "Bound to Agent";
        //Connection.Error
        public const string InvalidConfig = "Invalid settings in config. Please check settings for service proxy agent.";
        public const string UnableToBindToAgent = "Proxy was unable to bind to agent.";
        public const string NotBoundError = "Agent is not bound.";
        public const string NotEnabled = "Cytebex Service is not enabled. Agent Proxy will not connect to service platform. Please enable it under DataManager->Service and then restart service proxy agent, service Agent and pipeline services.";
        //Connection.Need(Can't connect)
        public static string ConnectError = string.Format("{0}: {1} Failed.", "Connect", AgentProxyContants.Exception);
        public static string DisconnectError = string.Format("{0}: {1} Failed.", "Disconnect", AgentProxyContants.Exception);
        /// <summary>
        /// PauseError and ResumeError use the Paused and Resume constants, giving "Pause: Error:
        /// Failed." and "Resume: Error: Failed.".
        /// </summary>
        public static string PauseError = string.Format("{0}: {1} Failed.", Paused, AgentProxyContants.Exception);
        public static string ResumeError = string.Format("{0}: {1} Failed.", Resume, AgentProxyContants.Exception);
        /// <summary>
        /// Sending keeps its trailing dots inside the result, so this gives "Sending Data..: Error:
        /// Failed.".
        /// </summary>
        public static string SendError = string.Format("{0}: {1} Failed.", Sending, AgentProxyContants.Exception);
        public static string SubscribingError = string.Format("{0}: {1} Failed.", Subscribing, AgentProxyContants.Exception);
    }

    public class AlertFunctionType
    {
        public const string Device = "Device";
        public const string PatientTest = "PatientTest";
    }

    /// <summary>
    /// The analyte names have a space before the number or unit, for example "IQC 1" and "340 nm",
    /// so any exact match against them must keep that space.
    /// </summary>
    public class AnalyteConstants
    {
        public const string AnalyteName_IQC1 = "IQC 1";
        public const string AnalyteName_IQC2 = "IQC 2";
        public const string AnalyteName_IQC3 = "IQC 3";
        public const string AnalyteName_IQC4 = "IQC 4";
        public const string AnalyteName_IQC5 = "IQC 5";
        public const string AnalyteName_IQC6 = "IQC 6";
        public const string AnalyteName_IQC7 = "IQC 7";
        public const string AnalyteName_IQC8 = "IQC 8";
        public const string AnalyteName_PRE = "PRE";

        public const string AnalyteName_340nm = "340 nm";
        public const string AnalyteName_405nm = "405 nm";
        public const string AnalyteName_467nm = "467 nm";
        public const string AnalyteName_500nm = "500 nm";
        public const string AnalyteName_515nm = "515 nm";
        public const string AnalyteName_550nm = "550 nm";
        public const string AnalyteName_600nm = "600 nm";
        public const string AnalyteName_630nm = "630 nm";

        /// <summary>
        /// Unlike the analyte names above, these level values have no space between the word and
        /// the digit.
        /// </summary>
        public const string AnalyteType_Level1 = "Level1";
        public const string AnalyteType_Level2 = "Level2";
    }

    /// <summary>
    /// This class cannot be marked with static since system need its instance in binding with database.
    /// </summary>
    public class AppConstants
    {
        /// <summary>
        /// Short app id codes. Most are three letters; DEMO is four.
        /// </summary>
        public const string DMConnectivityApp = "CON";
        public const string DMClientComm = "CCM";
        public const string DMCommunicator = "COM";
        public const string DMSystemsMgr = "DSM";
        public const string DMAgentProxy = "AGP";
        public const string DMBatchReport = "REP";
        public const string DMDataTrimApp = "DTR";
        public const string DMWeb = "WEB";
        public const string DEMO = "DEMO";
        public const string DMSWUpdate = "SUP";

        public const string ClientErrorLog_ErrorFrom = "ErrorFrom";
        public const string ClientErrorLog_ErrorMessage = "ErrorMessage";
        public const string Client_UserLogin = "UserID";
        /// <summary>
        /// Builds a new list on each call, so a caller can add or remove entries without affecting
        /// any other caller. It holds eight ids in this order: CON, CCM, DSM, AGP, REP, DTR, WEB,
        /// DEMO. DMCommunicator (COM) and DMSWUpdate (SUP) are not in the list.
        /// </summary>
        public static System.Collections.Generic.List<string> GetAppIds()
        {
            List<string> lstAppIds = new List<string>() { 
                AppConstants.DMConnectivityApp, AppConstants.DMClientComm, AppConstants.DMSystemsMgr, 
                AppConstants.DMAgentProxy, AppConstants.DMBatchReport, AppConstants.DMDataTrimApp, AppConstants.DMWeb, AppConstants.DEMO };
            return lstAppIds;
        }

    }

    /// <summary>
    /// Column names for the interface settings table, connection setting keys, default values, and
    /// the names and characters used to build HL7 and ASTM messages.
    /// </summary>
    public class ConnectivityContants
    {
        //DataTable.ISSetting
        public const string ACTIVE = "Active";
        public const string LINKTYPE = "LinkType";
        public const string CONNECTIVITY_DESCR = "ConnectivityDescription";
        public const string CONNECTIVITY_NAME = "ConnectivityName";
        public const string NAME = "Name";
        public const string DESCR = "Description";
        public const string DEFAULT_LOC = "DefaultLocation";
        public const string IS_TYPE = "ISType";
        public const string PROTOCOL = "Protocol";
        public const string PORT = "Port";
        public const string COMPORT = "ComPort";
        public const string CODINGTYPE = "CodingType";
        public const string CHANNEL = "Channel";
        public const string NETWORK = "Network";
        public const string HOSTADDRESS = "HostAddress";
        public const string INBOUND = "InBound";
        public const string OUTBOUND = "OutBound";
        public const string BAUDRATE = "BaudRate";
        public const string LOGIN = "Login";
        public const string PASSWORD = "Password";
        public const string SERIAL = "Serial";
        public const string PARITY = "Parity";

        /// <summary>
        /// Fallback host when none is set: the loopback address, which keeps the connection on the
        /// local machine.
        /// </summary>
        public const string DEFAULT_HOSTADDRESS = "127.0.0.1";

        //Connection setttings
        public const string CONNECT_RETRIES = "ConnectRetries";
        public const string CONNECT_TIMEOUT = "ConnectTimeout";
        public const string SEND_RETRIES = "SendRetries";
        public const string SEND_TIMEOUT = "SendTimeout";
        public const string SEND_RESPONSE_TIMEOUT = "SendResponseTimeout";
        public const string DELIMITER = "Delimiter";
        public const string MESSAGE_TYPE = "MessageType";

        /// <summary>
        /// All three defaults are stored as strings, so the two numeric ones must be parsed before
        /// they can be used as numbers.
        /// </summary>
        public const string DEFAULT_HL7_ACK_MODE = "OriginalMode";
        public const string DEFAULT_HL7_COMM_TIMEOUT = "60";
        public const string DEFAULT_HL7_APP_TIMEOUT = "3600";

        /// <summary>
        /// This is a static field because a dictionary cannot be a const. It is one shared
        /// instance, so an entry changed at run time is seen by every caller. It maps the stored
        /// option "ORUR30" to the display text "ORUR30 / ORUR32", the same text as ORUR30_ORUR32
        /// below.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> ISConnSettingOptionsNotLocalized = new System.Collections.Generic.Dictionary<string, string>() { 
            {"ORUR30", "ORUR30 / ORUR32"} 
        };

        public const string iSTATDE = "iSTATDE";
        public const string HIS = "HIS";
        public const string LIS = "LIS";

        /// <summary>
        /// Connector names, one per protocol or interface kind.
        /// </summary>
        public const string HL7Connector = "HL7ProtocolConnector";
        public const string ASTMConnector = "ASTMProtocolConnector";
        public const string iStatDEConnector = "iStatDEConnector";

        public const string ORUR30 = "ORUR30";
        public const string ORUR31 = "ORUR31";
        /// <summary>
        /// This value is the combined display text of two message types; it is not a message type
        /// key of its own like ORUR30 and ORUR31.
        /// </summary>
        public const string ORUR30_ORUR32 = "ORUR30 / ORUR32";   // ORUR30 ORUR32

        public const string HL7 = "HL7";
        public const string ASTM = "ASTM";

        public const string CLIENT = "Client";
        public const string SERVER = "Server";

        /// <summary>
        /// HL7 escape sequences, each standing for one delimiter inside a field value: \F\ for |,
        /// \S\ for ^, \T\ for &amp;, \R\ for ~ and \E\ for \. The literal "\\F\\" is the three
        /// characters backslash, F, backslash.
        /// </summary>
        public const string EscapeChar_F = "\\F\\";
        public const string EscapeChar_S = "\\S\\";
        public const string EscapeChar_T = "\\T\\";
        public const string EscapeChar_R = "\\R\\";
        public const string EscapeChar_E = "\\E\\";

        /// <summary>
        /// These are the HL7 default encoding characters: field, component, repetition, escape and
        /// subcomponent separators. When escaping a value, replace the backslash first. Otherwise
        /// the backslashes added by the other sequences would be escaped again.
        /// </summary>
        public const string Pipe = "|";
        public const string Caret = "^";
        public const string Ampersand = "&";
        public const string Tilde = "~";
        public const string Backslash = "\\";
    }

    /// <summary>
    /// Column names for contact records. MiddleName maps to "MidName", so here the field name and
    /// its value differ.
    /// </summary>
    public class ContactConstants
    {
        public const string Id = "ContactId";
        public const string FirstName = "FirstName";
        public const string MiddleName = "MidName";
        public const string LastName = "LastName";
        public const string Email = "Email";
        public const string HomePhone = "HomePhone";
        public const string MobilePhone = "MobilePhone";
        public const string WorkPhone = "WorkPhone";
    }

    /// <summary>
    /// This class defines the table or view name for quering record in primary(current using) database and its invariableness during next few years.
    /// 1. Because some stored procedures need join two or more table, the caller need explicitly specify the connection of aggregation.
    /// </summary>
    public class DALConstants
    {
        /// <summary>
        /// From t_blTORRELIXTestRecord
        /// </summary>
        public const string View_Primary_PatientTest = "DM_V_PatientTestRecord";
        /// <summary>
        /// From t_blTORRELIXTestRecord
        /// </summary>
        public const string View_Primary_QCTest = "DM_V_QCRecord";
        /// <summary>
        /// From t_blTORRELIXTestRecord
        /// </summary>
        public const string View_Primary_Datalog = "DM_V_DataLogRecord";
        /// <summary>
        /// The failed-test view uses the QCC name, "DM_V_QCCRecord", and not a name built from
        /// "FailedTest".
        /// </summary>
        public const string View_Primary_FailedTest = "DM_V_QCCRecord";
        public const string View_Primary_AuditTrail = "DM_V_AuditTrail";

        //Union All
        public const string View_UnionAll_PatientTest = "DM_V_UnionAll_PatientTestRecord";
        public const string View_UnionAll_QCTest = "DM_V_UnionAll_QCRecord";
        public const string View_UnionAll_Datalog = "DM_V_UnionAll_DatalogRecord";
        public const string View_UnionAll_FailedTest = "DM_V_UnionAll_QCC";
        public const string View_UnionAll_AuditTrail = "DM_V_UnionAll_AuditTrail";

        //One many Ancestor
        public const string View_Detail_TestITem = "DM_V_TestItem";
        public const string View_Detail_TestAnnotation = "DM_V_TestAnnotation";
        public const string View_Detail_CriticalNote = "DM_V_CriticalNotification";
        public const string View_Detail_InterSIM = "DM_V_InternalSim4DF";
        public const string View_Detail_ExtraItem = "DM_V_ExtraItem";
        public const string View_Detail_RepeatRecordSet = "DM_V_RepeatRecordSet";
        public const string View_Detail_TestRecordFlag = "DM_V_TestRecordFlag";
        public const string View_Detail_RecordTransfer = "DM_V_RecordTransfer";

        /// <summary>
        /// This has the same value as View_Primary_AuditTrail, so both fields name the same view.
        /// </summary>
        public const string View_AuditTrail = "DM_V_AuditTrail";

        /// <summary>
        /// One-letter view type codes: S for a single view and J for a junction.
        /// </summary>
        public const string ViewType_Single = "S";
        public const string ViewType_Junction = "J";

        public const string SchemaName_Primary = "IVISDM";
        public const string Table_TestRecordName = "TORRELIXTestRecord";
    }

    /// <summary>
    /// Label command names, request parameter keys, and the text used to write booleans as numbers.
    /// </summary>
    public class DMCommonBusiness
    {
        public const string UsrCmd_LoadLabels = "LoadLabels";
        public const string UsrCmd_ApplyLabel = "ApplyLabel";
        public const string UsrCmd_UpdateLabel = "UpdateLabel";
        public const string UsrCmd_RemoveLabel = "RemoveLabel";

        public const string Param_IDList = "IDList";
        public const string Param_Comment = "Comment";
        public const string Param_UserID = "UserID";
        public const string Param_StartDate = "StartDate";
        public const string Param_EndDate = "EndDate";
        public const string Param_SelectedFile = "SelectedFile";

        /// <summary>
        /// Booleans are written as the text "1" or "0"; for example, true becomes "1".
        /// </summary>
        public const string BoolToNumber_True = "1";
        public const string BoolToNumber_False = "0";
    }

    /// <summary>
    /// Groups the parts of an error code into nested classes. Every value is a string, so a
    /// severity of "1" compares as text, not as a number.
    /// </summary>
    public class ErrorCodeConstants
    {
        public class Severity
        {
            /// <summary>
            /// 1 - Critical
            /// </summary>
            public const string Critical = "1";
            /// <summary>
            /// 2 - Medium
            /// </summary>
            public const string Medium = "2";
            /// <summary>
            /// 3 - Developer only error.
            /// </summary>
            public const string DevOnly = "3";
        }
        public class Reason
        {
            /// <summary>
            /// 1 - By Client.
            /// </summary>
            public const string ByClient = "1";
            /// <summary>
            /// 2 - By Software.
            /// </summary>
            public const string BySW = "2";
        }
        /// <summary>
        /// Module codes. Connectivity ("CON") and Web ("WEB") have the same values as
        /// AppConstants.DMConnectivityApp and AppConstants.DMWeb. TestRecord is spelled out in
        /// full, while the others are short codes.
        /// </summary>
        public class Module
        {
            /// <summary>
            /// "DAL" - DataAccessLayer.
            /// </summary>
            public const string DataAccessLayer = "DAL";
            /// <summary>
            /// "SYS" - System layer.
            /// </summary>
            public const string SystemLayer = "SYS";
            public const string Web = "WEB";
            public const string TestRecord = "TestRecord";
            
            public const string Connectivity = "CON";
            
            public static string Test() 
            {
                return "dud";
            }
        }
    }

    /// <summary>
    /// Constant definition in FileIOFactory Scope.
    /// </summary>
    public class FileIOConstants
    {
        public const string para_LocationID = "LocationID";
        public const string para_userID = "userID";
        public const string para_StartDate = "StartDate";
        public const string para_EndDate = "EndDate";
        public const string para_FilterDO = "FilterDO";
        public const string para_Profile = "Profile";
        public const string para_reportID = "reportID";
        public const string para_reportType = "reportType";
        public const string para_CustomCategoryName = "CustomCategoryName";
        public const string para_DeviceModelPKID = "DeviceModelPKID";

        public const string Meta_MeterConfigurationProfileReport = "MeterConfigurationProfileReport";

        /// <summary>
        /// This is a char rather than a string, so it can be passed to string.Trim(char) to strip
        /// double quotes from both ends of an imported value.
        /// </summary>
        public const char TrimImportQuotes = '"';

    }

    /// <summary>
    /// This class is used to document the framework keyword used to calll from client.
    /// The general rule is started by lower camel convention.
    /// </summary>
    public class GlobalServerConstants
    {
        /// <summary>
        /// Request parameter keys that travel with each call from the client.
        /// </summary>
        public const string para_UserID = "UserID";
        public const string para_Function = "Function";
        public const string para_AppID = "AppID"; //Refers back to caller's App information header
        public const string para_Time = "Time";

        public const string para_ObjectID = "ObjectID";
        public const string para_Event = "Event";
        public const string para_SubGridID = "SubGridID"; //UI passes to the grid linked to selected row

        //for Pagination
        public const string para_Rows = "Rows";
        public const string para_PageIndex = "PageIndex";

        public const string para_RowID = "RowID";
        
        //Data Extraction
        public const string PVDataExtractQC = "PVDataExtractQC";
        /// <summary>
        /// Const concatenation is done at compile time, so this field stays a const with the value
        /// "PVDataExtractQC.zip". Renaming PVDataExtractQC also renames the zip file.
        /// </summary>
        public const string PVDataExtractQCzip = PVDataExtractQC + ".zip";
        public const string PVDataExtractPatient = "PVDataExtractPatient";
        public const string PVDataExtractPatientzip = PVDataExtractPatient + ".zip";
    }


    public class iSTATDEDataTypes
    {
        public const string Patient = "iSTATDEPatient";
        public const string Operator = "iSTATDEOperator";
        public const string iSTATLocationsInstruments = "iSTATDELocationsInstruments";
        public const string iSTATDEOperatorChanged = "iSTATDEOperatorChanged";
    }

    /// <summary>
    /// Patient settings and parameter keys. Status_Active is the single letter "Y".
    /// SearchCriteria_ID ("ID") and ParamName_Id ("Id") differ only in case, so an ordinal
    /// comparison treats them as different.
    /// </summary>
    public class PatientConstants
    {
        public const string Status_Active = "Y";
        public const string DataSource_Manual = "MANUAL";
        public const string ParamName_userID = "userID";
        public const string ParamName_FuncType = "FuncType";
        public const string ParamName_Name = "Name";
        public const string ParamName_LocationID = "LocationID";
        public const string ParamName_FilterDO = "FilterDO";
        public const string ParamName_Id = "Id";
        public const string SearchCriteria_ID = "ID";
        public const string SearchCriteria_Name = "Name";
    }
    /// <summary>
    /// Schedule parameter keys and request names, grouped under the operation each group belongs
    /// to.
    /// </summary>
    public class ScheduleConstants
    {
        //for CRUD operation				
        public const string ScheduleFilterTypeRequest = "ScheduleFilterTypeRequest";
        public const string ALL = "ALL";
        public const string ScheduleName = "ScheduleName";
        public const string Date = "Date";
        public const string Hour = "Hour";
        public const string Min = "Min";

        public const string AddOneTimeSchedule = "AddOneTimeSchedule";

        //RecurringDailyTime

        public const string FreqSubDayType = "FreqSubDayType";
        public const string FreqSubDayInterval = "FreqSubDayInterval";
        public const string FreqStartAtHour = "FreqStartAtHour";
        public const string FreqStartAtMin = "FreqStartAtMin";
        public const string FreqStartAtMeridian = "FreqStartAtMeridian";
        public const string FreqEndAtHour = "FreqEndAtHour";
        public const string FreqEndAtMin = "FreqEndAtMin";
        public const string FreqEndAtMeridian = "FreqEndAtMeridian";
        public const string StartDate = "StartDate";
        public const string EndDate = "EndDate";
        public const string NoEndDate = "NoEndDate";
        public const string AddRecurringDailyTimeScheduleRunMulitple = "AddRecurringDailyTimeScheduleRunMulitple";
        public const string AddRecurringDailyTimeScheduleRunOnce = "AddRecurringDailyTimeScheduleRunOnce";

        //AddRecurringMonthlyTimeSchedule
        public const string ScheduleRequest = "ScheduleRequest";
        public const string day = "day";
        public const string relative = "relative";
        public const string AddRecurringMonthlyTimeSchedule = "AddRecurringMonthlyTimeSchedule";

        //AddRecurringWeeklyTimeSchedule
        public const string StartDateTime = "StartDateTime";
        public const string EndDateTime = "EndDateTime";
        public const string RecurrenceDays = "RecurrenceDays";
        public const string FrequencyRecurrenceFactorWeek = "FrequencyRecurrenceFactorWeek";
        public const string AddRecurringWeeklyTimeSchedule = "AddRecurringWeeklyTimeSchedule";

        //AssignJobToSchedule
        public const string ScheduleIds = "ScheduleIds";
        public const string JobId = "JobId";
        public const string AssignJobToSchedule = "AssignJobToSchedule";

        //DeleteJobs
        public const string JobNames = "JobNames";
        public const string JobName = "JobName";
        public const string DeleteJobs = "DeleteJobs";
        public const string DeleteJob = "DeleteJob";

        //DeleteSchedule
        public const string DeleteSchedule = "DeleteSchedule";

        //IsSchedulingSupported
        public const string IsSchedulingSupported = "IsSchedulingSupported";

        //IsSQLServerAgentRunning
        public const string IsSQLServerAgentRunning = "IsSQLServerAgentRunning";

        //LoadAllJobHistories
        public const string LoadAllJobHistories = "LoadAllJobHistories";

        //LoadAllScheduledJobs
        public const string Category = "Category";
        public const string LoadAllScheduledJobs = "LoadAllScheduledJobs";

        //LoadAllSchedules
        public const string LoadAllSchedules = "LoadAllSchedules";
    }

    public class SecurityConstant
    {
        /// <summary>
        /// These are static fields, not consts, so callers read them at run time, and they can be
        /// reassigned. User_Admin_Key is lowercase "admin", while UserConstants.ADMIN is uppercase.
        /// </summary>
        public static string User_Admin_Key = "admin"; //DO NOT CHANGE!! USED IN LOGIN/SECURITY
        public static string User_Sys_Key = "SYS"; //DO NOT CHANGE!! USED IN LOGIN/SECURITY
    }

    public class SPConstants
    {
        /// <summary>
        /// Action_Delayed ends with a space, so an exact comparison against it must include that
        /// space.
        /// </summary>
        public static string Action_Accepted = "Accepted";
        public static string Action_Delayed = "Delayed ";
        public static string Action_Rejected = "Rejected";
    }

    /// <summary>
    /// This constant is defined for SysInfo Framework.
    /// </summary>
    public class SysInfoConstants
    {
        /// <summary>
        /// Yes/No display text, plus the parameter keys used by the system info screens.
        /// </summary>
        public const string Yes = "Yes";
        public const string No = "No";
        public const string para_ISType = "ISType";
        public const string para_ConnectivityName = "ConnectivityName";
        public const string para_index = "index";
        public const string para_ipAddress = "ipAddress";
        public const string para_btnName = "btnName";
        public const string para_port = "port";
        public const string para_id = "id";
        public const string para_TBIDBName = "TBI-interp";
    }

    public class SystemAlerts
    {
        /// <summary>
        /// Setting names for the disk space and database size alerts.
        /// </summary>
        public const string LowDiskSpaceAlertPercentage = "LowDiskSpaceAlertPercentage";
        public const string DatabaseSizeReachedAlert = "DatabaseSizeReachedAlert";
    }

    /// <summary>
    /// This region is defined to simply trimming application.
    /// </summary>
    public class TrimmingConstants
    {
        /// <summary>
        /// Setting key under which the path of the trimming executable is looked up.
        /// </summary>
        public const string TrimAppEXE_Path = "TrimAppEXE_Path";
    }

    /// <summary>
    /// UI function names. Their casing is mixed (for example "Dashboard" and "patients"), so
    /// lookups must use each name exactly as written.
    /// </summary>
    public class UIFuncfionNameDef
    {
        public const string Dashboard = "Dashboard";
        public const string AlertHome = "AlertHome";
        public const string OutOfRangeTest = "OutOfRangeTest";
        public const string RepeatedTest = "RepeatedTest";
        public const string InvalidPatient = "InvalidPatient";
        public const string FailedQC = "FailedQC";
        public const string DeviceStatus = "DeviceStatus";
        public const string disconnectedIS = "disconnectedIS";
        public const string ExpiredCertificate = "ExpiredCertificate";
        public const string CertificationWarning = "CertificationWarning";
        public const string userDefined = "userDefined";

        public const string TestResults = "TestResults";
        public const string QC = "QC";
        public const string Control = "Control";
        public const string Operators = "Operators";
        public const string Devices = "Devices";
        public const string Tools = "Tools";
        public const string patients = "patients";
        public const string contacts = "contacts";
        public const string sysConfig = "sysConfig";
        public const string sysinfo = "sysinfo";
        public const string dbmaintenance = "dbmaintenance";
        public const string userAdmin = "userAdmin";
        public const string qualityCheck = "qualityCheck";
        public const string dataLog = "dataLog";
        public const string Report = "Report";
        public const string inventory = "inventory";
        public const string iStatDEStatus = "iStatDEStatus";
        public const string MeterConfig = "MeterConfig";
        
        public const string qchome_item = "qchome_item";
        public const string operatorhome_item = "operatorhome_item";
        public const string competency_criteria = "competency_criteria";
        public const string competency_profile = "competency_profile";
        public const string competency_tracker = "competency_tracker";

        public const string devicehome_item = "devicehome_item";
        public const string DeviceEvents = "DeviceEvents";

    }

    /// <summary>
    /// 1. All of these Constant used in Client-side Framework.
    /// </summary>
    public class UserConstants
    {
        /// <summary>
        /// Login_MaxLength is static readonly, so it is set once and read at run time. PW_MinLength
        /// below is a plain static field and can be reassigned.
        /// </summary>
        public readonly static int Login_MaxLength = 20;
        public const string para_LoginUserName = "LoginUserName";
        /// <summary>
        /// No security question or answer is kept (requiresQuestionAndAnswer false), so no account
        /// shares one that would pass a question-based reset.
        /// </summary>
        public const string PasswordQuestion = null;
        public const string PasswordAnswer = null;
        public static int PW_MinLength = 6;
        /// <summary>
        /// The field cannot be reassigned, but the list it holds can be changed. It has five
        /// entries, and "--" is two characters long, so a check must search for substrings, not
        /// single characters.
        /// </summary>
        public static readonly System.Collections.Generic.IList<string> EliminatedChars = new System.Collections.Generic.List<string>() { ";", "'", "--", ",", " " };


        /// <summary>
        /// Default user id and password is "admin" and it should be under administration right all the time.
        /// </summary>
        public const string ADMIN = "ADMIN";
    }
    public class UserControlConstants
    {
        /// <summary>
        /// This is static rather than const, so its value is read at run time and can be
        /// reassigned.
        /// </summary>
        public static string EmptySeparator = "-";
    }
}
