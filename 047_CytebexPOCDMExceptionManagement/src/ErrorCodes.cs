/*
 * Catalogs DM error definitions as string constants grouped into nested classes, one per
 * subsystem. Each nested class carries an ErrorTypeID attribute holding a two-character type ID
 * and a name. Each constant carries an ErrorCode attribute holding a code, a message, a second
 * text that is often empty, a category such as SYS, DAL or WEB, and four more positional strings.
 * Callers name an error through a constant, for example ErrorCodes.Database.ErrDBConnFailed, while
 * its code and message exist only as attribute metadata, which is read through reflection. The
 * outer class has no fields of its own.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.ExceptionManagement
{
    public class ErrorCodes
    {
        /// <summary>
        /// Has no body, and no instance is needed because every member is a constant or a nested
        /// type reached through the type name. Because the members are const, their values are
        /// compiled into calling code, so changing a value means the callers must be rebuilt to see
        /// it.
        /// </summary>
        public ErrorCodes()
        {

        }

        // Analyte
        [ErrorTypeID("01", "Analyte")]
        public class Analyte
        {
            /// <summary>
            /// The only entry whose category is TestRecord; every other entry passes SYS, DAL or
            /// WEB as the fourth argument.
            /// </summary>
            [ErrorCode("100", "AnalyteRangeLimit xml deseralization error, check version/structrue change or hidden chars in the xml string", "", "TestRecord", "", "2", "2", "")]
            public const string ErrAnalyteRangeLimit = "ErrAnalyteRangeLimit";
        }

        // Backup
        [ErrorTypeID("02", "Backup")]
        public class Backup
        {
            /// <summary>
            /// Codes restart in every nested class, so "100" also appears under Analyte,
            /// Communicator and most other classes. An entry is only told apart by its code
            /// together with the enclosing class's type ID, which is "02" here.
            /// </summary>
            [ErrorCode("100", "Unable to perform backup.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformBackup = "ErrUnableToPerformBackup";
            [ErrorCode("200", "Unable to retrieve backup files.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToRetrieveBackupFiles = "ErrUnableToRetrieveBackupFiles";
            [ErrorCode("300", "Unable to find or create backup path.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToFindBackupPath = "ErrUnableToFindBackupPath";
        }

        // Communicator
        [ErrorTypeID("03", "Communicator")]
        public class Communicator
        {
            /// <summary>
            /// Communicator, ConnectivityMgr, ServicePlatform and Web all pair code 100 with the
            /// same text "Unable to intialize.", so a message seen alone does not show which
            /// subsystem failed to start.
            /// </summary>
            [ErrorCode("100", "Unable to intialize.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitializeCommunicator = "ErrUnableToInitializeCommunicator";
        }

        // ConnectivityMgr
        [ErrorTypeID("04", "ConnectivityMgr")]
        public class ConnectivityMgr
        {
            [ErrorCode("100", "Unable to intialize.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitializeConnectivity = "ErrUnableToInitializeConnectivity";

            [ErrorCode("200", "Device connectivity Mgr work thread error.", "", "SYS", "", "2", "2", "")]
            public const string ErrDeviceConnectivityMgrWorker = "ErrDeviceConnectivityMgrWorker";


            #region Intelligence System connectivity


            /// <summary>
            /// Entries in this region use prefixed codes such as LNEX_10212 and EX_17087 instead of
            /// the short numeric codes used elsewhere, so code values cannot be assumed to be
            /// numeric.
            /// </summary>
            [ErrorCode("LNEX_10212", "DM failed to remove an IS Connectivity.", "", "SYS", "", "2", "2", "")]
            public const string ErrFailedToRemoveISConnectivity = "ErrFailedToRemoveISConnectivity";

            [ErrorCode(" LNEX_10201", "DM failed to initialize IS Connectivity", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitializeISConnectivity = "ErrUnableToInitializeISConnectivity";

            /// <summary>
            /// From this entry to the end of the region, the seventh argument is "1", where the two
            /// entries above and most of the file pass "2".
            /// </summary>
            [ErrorCode("EX_17087", "Failed to establish HL7 connection with LIS server. Trying to reconnect.", "", "SYS", "", "2", "1", "")]
            public const string ErrFailedtoEstablishHL7ConnectionWithLIS = "ErrFailedtoEstablishHL7ConnectionWithLIS";

            [ErrorCode("EX_17088", "Failed to establish HL7 connection with HIS server. Trying to reconnect.", "", "SYS", "", "2", "1", "")]
            public const string ErrFailedtoEstablishHL7ConnectionWithHIS = "ErrFailedtoEstablishHL7ConnectionWithHIS";

            /// <summary>
            /// Apart from General's unknown error, this is the only entry that fills the eighth
            /// argument; every other entry passes an empty string there.
            /// </summary>
            [ErrorCode("LNEX_10219", "DM failed to establish Web connection with iSTAT/DE.", "", "SYS", "", "2", "1", "istatDEDisconnected")]
            public const string ErrFailedtoEstablishWebConnectionToIStat = "ErrFailedtoEstablishWebConnectionToIStat";

            [ErrorCode("EX_17065", "ASTM connector failed to send message to LIS server.", "", "SYS", "", "2", "1", "")]
            public const string ErrASTMConnectorFailedToSendMsgToLIS = "ErrASTMConnectorFailedToSendMsgToLIS";

            [ErrorCode("EX_17082", "Failed to send test result to LIS HL7 server after retries.", "", "SYS", "", "2", "1", "")]
            public const string ErrFailedtoSendTestResultsToLIS_HL7AfterRetries = "ErrFailedtoSendTestResultsToLIS_HL7AfterRetries";

            [ErrorCode("EX_17083", "Failed to send test result to HIS HL7 server after retries.", "", "SYS", "", "2", "1", "")]
            public const string ErrFailedtoSendTestResultsToHIS_HL7AfterRetries = " ErrFailedtoSendTestResultsToHIS_HL7AfterRetries";

            #endregion

        }

        // Archive
        [ErrorTypeID("16", "Archive")]
        public class Archive
        {
            /// <summary>
            /// Archive carries type ID "16" although it sits between "04" and "06". IDs follow no
            /// file order, so the IDs already in use cannot be read from a class's neighbours, and
            /// every ErrorTypeID has to be checked.
            /// </summary>
            [ErrorCode("100", "Unable to archive - archive and delete.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformArchiveDelete = "ErrUnableToPerformArchiveDelete";
            [ErrorCode("200", "Unable to archive - delete only.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformDeleteOnly = "ErrUnableToPerformDeleteOnly";
            [ErrorCode("300", "Unable to load archived file(s).", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformLoadArchivedFiles = "ErrUnableToPerformLoadArchivedFiles";
            [ErrorCode("400", "Unable to retrieve data.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformRetrieve = "ErrUnableToPerformRetrieve";
        }

        // DataTrim
        [ErrorTypeID("06", "DataTrimming")]
        public class DataTrim
        {
            /// <summary>
            /// The name in the attribute is DataTrimming while the class is DataTrim, so the
            /// subsystem name stored in metadata can differ from the C# class name;
            /// OperatorErrorCodes and "Operator" differ the same way.
            /// </summary>
            [ErrorCode("100", "A general exception occured during Data Trimming.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformTrim = "ErrUnableToPerformTrim";
            [ErrorCode("200", "Unable to get partition statistics.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetPartitionStats = "ErrUnableToGetPartitionStats";
            [ErrorCode("300", "Unable to get trimming range.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetTrimmingRange = "ErrUnableToGetTrimmingRange";
            [ErrorCode("400", "Incorrect date range specified.", "", "SYS", "", "2", "2", "")]
            public const string ErrIncorrectDateRangeSpecified = "ErrIncorrectDateRangeSpecified";
            [ErrorCode("500", "Date Range not valid for trimming.", "", "SYS", "", "2", "2", "")]
            public const string ErrRangeNotValidForTrimming = "ErrRangeNotValidForTrimming";
            [ErrorCode("600", "Unable to get last partition test time.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetLastPartitionTestTime = "ErrUnableToGetLastPartitionTestTime";
        }

        // Demo
        [ErrorTypeID("XX", "Demo")]
        public class Demo
        {
            /// <summary>
            /// Uses "XX" where every other class has a two-digit ID, and is the only entry whose
            /// second text tells readers not to use it. Its code 001 starts at one, as in
            /// DeviceMgmt and General, rather than at 100.
            /// </summary>
            [ErrorCode("001", "Demo Exception Testing only.", "Please ignore. Do not use!", "SYS", "", "2", "2", "")]
            public const string ErrDemoException = "ErrDemoException";
        }

        // Device Mgmt
        [ErrorTypeID("15", "DeviceMgmt")]
        public class DeviceMgmt
        {
            /// <summary>
            /// Outside the connectivity and database classes, this and the ServiceMgr data-trim
            /// entries are the only ones passing "1" as the seventh argument.
            /// </summary>
            [ErrorCode("001", "Device Mgmt error on server.", "", "SYS", "", "2", "1", "")]
            public const string ErrDeviceMgmt = "ErrDeviceMgmt";
        }

        // General
        [ErrorTypeID("07", "General")]
        public class General
        {
            /// <summary>
            /// General numbers its codes in groups rather than steps of 100. It uses 001 to 003 for
            /// argument and input problems and 010 to 013 for collection, cast, permission and
            /// format issues, then single codes at 020, 030 and onward up to 110, with 999 last.
            /// </summary>
            [ErrorCode("001", "Argument invalid, please check argument value.", "", "SYS", "", "2", "2", "")]
            public const string ErrArgumentInvalid = "ErrArgumentInvalid";
            [ErrorCode("002", "Argument null, please enter a valid value.", "", "SYS", "", "2", "2", "")]
            public const string ErrArgumentNull = "ErrArgumentNull";
            [ErrorCode("003", "Input not matching expected format", "", "SYS", "", "2", "2", "")]
            public const string ErrInputNotMatchingExpectedFormat = "ErrInputNotMatchingExpectedFormat";
            [ErrorCode("010", "Collection out of bounds.", "", "SYS", "", "2", "2", "")]
            public const string ErrCollectionOutOfBounds = "ErrCollectionOutOfBounds";
            [ErrorCode("011", "Invalid class cast conversion.", "", "SYS", "", "2", "2", "")]
            public const string ErrInvalidCastConversion = "ErrInvalidCastConversion";
            [ErrorCode("012", "Operation not permitted.", "", "SYS", "", "2", "2", "")]
            public const string ErrOperationNotPermitted = "ErrOperationNotPermitted";
            [ErrorCode("013", "Format not supported.", "", "SYS", "", "2", "2", "")]
            public const string ErrFormatNotSupported = "ErrFormatNotSupported";
            [ErrorCode("020", "Reference a null object.", "", "SYS", "", "2", "2", "")]
            public const string ErrRefNullObject = "ErrRefNullObject";
            [ErrorCode("030", "System RAM issue or out of memory.", "", "SYS", "", "2", "2", "")]
            public const string ErrSystemRamOutOfMemory = "ErrSystemRamOutOfMemory";
            [ErrorCode("040", "Input value is larger than declared.", "", "SYS", "", "2", "2", "")]
            public const string ErrInputLargerThanDeclared = "ErrInputLargerThanDeclare";
            [ErrorCode("050", "Not enough memory space to continue operation.", "", "SYS", "", "2", "2", "")]
            public const string ErrNotEnoughMemorySpace = "ErrNotEnoughMemorySpace";
            [ErrorCode("060", "System has experienced an error.", "", "SYS", "", "2", "2", "")]
            public const string ErrSystemHasExperiencedError = "ErrSystemHasExperiencedError";
            [ErrorCode("080", "Operation exceeded allotted time.", "", "SYS", "", "2", "2", "")]
            public const string ErrOperationExceededAllottTime = "ErrOperationExceededAllottTime";
            [ErrorCode("090", "Unable to initiate object creation.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitiateObjectCreation = "ErrUnableToInitiateObjectCreation";
            /// <summary>
            /// Codes 100 and 101 break General's tens pattern: 100 holds the unknown error and 101
            /// the uncategorized one.
            /// </summary>
            [ErrorCode("100", "Unknown error", "", "SYS", "", "2", "2", "unknownError")]
            public const string ErrGeneralUnknown = "ErrGeneralUnknown";
            [ErrorCode("101", "Uncategorized error", "", "SYS", "", "2", "2", "")]
            public const string ErrUncategorized = "ErrUncategorized";
            /// <summary>
            /// Shares its message with code 080, so a log line holding only the text cannot show
            /// whether ErrOperationExceededAllottTime or ErrOperationTimedOut was raised; code 999
            /// below likewise repeats the text of 040.
            /// </summary>
            [ErrorCode("110", "Operation exceeded allotted time.", "", "SYS", "", "2", "2", "")]
            public const string ErrOperationTimedOut = "ErrOperationTimedOut";
            [ErrorCode("999", "Input value is larger than declared", "", "SYS", "", "2", "2", "")]
            public const string ErrOverFlow = "ErrOverFlow";

            // Notification manager
        }

        /// <summary>
        /// Every entry in this class fills the second text with an action for the reader, such as
        /// checking configuration or starting a service, where most other classes leave it empty.
        /// </summary>
        [ErrorTypeID("12", "NotificationMgr")]
        public class NotificationMgr
        {
            [ErrorCode("100", "Unable to analyze disk space.", "Please check system permissions.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToAnalyzeDiskSpace = "ErrUnableToAnalyzeDiskSpace";
            [ErrorCode("200", "Unable to get new software update information.", "Please check configuration.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetSoftInfo = "ErrUnableToGetSoftInfo";
            [ErrorCode("300", "Unable to get Service Mgr information.", "Enable or start Service Mgr.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetServiceMgrInfo = "ErrUnableToGetServiceMgrInfo";
            [ErrorCode("400", "Unable to get Trimming information.", "Please check configuration.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetTrimmingInfo = "ErrUnableToGetTrimmingInfo";
            [ErrorCode("500", "Unable to get Communicator information.", "Enable or start Communicator service.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetCommunicatorInfo = "ErrUnableToGetCommunicatorInfo";
            [ErrorCode("600", "Unable to get Connectivity information.", "Enable or start Connectivity service.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetConnectivityInfo = "ErrUnableToGetConnectivityInfo";
            [ErrorCode("700", "Unable to get Dragonfly Connectivity information.", "Enable or start Dragonfly Connectivity service.", "SYS", "", "2", "2", "")]
            public const string ErrUnableToGetDragonflyConnectivityInfo = "ErrUnableToGetDragonflyConnectivityInfo";
        }

        // Operator
        [ErrorTypeID("13", "Operator")]
        public class OperatorErrorCodes
        {
            [ErrorCode("100", "Operator Certificate search error.", "", "SYS", "", "2", "2", "")]
            public const string ErrOperatorCertificateSearch = "ErrOperatorCertificateSearch";
        }

        // Reporting
        [ErrorTypeID("08", "Reporting")]
        public class Reporting
        {
            /// <summary>
            /// The constant's name says only that execution failed. The enclosing Reporting class
            /// and the message are what tie it to report creation, so it reads clearly only when
            /// referenced as ErrorCodes.Reporting.ErrFailedExecution.
            /// </summary>
            [ErrorCode("100", "Failed to create report.", "", "SYS", "", "2", "2", "")]
            public const string ErrFailedExecution = "ErrFailedExecution";
        }

        // Restore
        [ErrorTypeID("09", "Restore")]
        public class Restore
        {
            /// <summary>
            /// Restore follows Backup's layout: 100 for the operation itself and 200 for reading
            /// its files or history.
            /// </summary>
            [ErrorCode("100", "Unable to restore.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToPerformRestore = "ErrUnableToPerformRestore";
            [ErrorCode("200", "Unable to retrieve restore history.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToRetrieveRestoreHistory = "ErrUnableToRetrieveRestoreHistory";

        }

        // Scheduling
        [ErrorTypeID("14", "Scheduling")]
        public class Scheduling
        {
            [ErrorCode("100", "Unable to create schedule.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToCreateSchedule = "ErrUnableToCreateSchedule";
        }

        // ServiceMgr
        [ErrorTypeID("10", "ServiceMgr")]
        public class ServiceMgr
        {
            /// <summary>
            /// ServiceMgr codes range from "100" to "2200", so code strings differ in length even
            /// within one class and cannot be handled as fixed-width.
            /// </summary>
            [ErrorCode("100", "Unable to intialize service manager.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitializeSrvcMgr = "ErrUnableToInitializeSrvcMgr";
            [ErrorCode("101", "Unable to establish connection to Data Manager Communicator.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToEstablishConnToCommunicator = "ErrUnableToEstablishConnToCommunicator";
            [ErrorCode("200", "Unable to deliver outbound email.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToDeliverOutboundEmail = "ErrUnableToDeliverOutboundEmail";
            [ErrorCode("300", "Unable to execute silent email tasks.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToExecuteSilentEmailTasks = "ErrUnableToExecuteSilentEmailTasks";
            [ErrorCode("400", "Unable to monitor disk space.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToMonitorDiskSpace = "ErrUnableToMonitorDiskSpace";
            [ErrorCode("500", "Unable to monitor database space.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToMonitorDatabaseSpace = "ErrUnableToMonitorDatabaseSpace";
            [ErrorCode("600", "Unable to monitor IS Connectivity.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToMonitorISConnectivity = "ErrUnableToMonitorISConnectivity";
            [ErrorCode("700", "Unable to monitor new software downloads.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToMonitorNewSoftwareDownloads = "ErrUnableToMonitorNewSoftwareDownload";
            [ErrorCode("800", "Unable to monitor operators with certification status due or expired.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableMonitorOperatorCertificationDueOrExpired = "ErrUnableMonitorOperatorCertificationDueOrExpired";
            [ErrorCode("900", "Unable to monitor partition threshold.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableMonitorPartitionThreshold = "ErrUnableMonitorPartitionThreshold";
            [ErrorCode("1000", "Unable to monitor discharged patient adts.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableMonitorDischargedPatientADT = "ErrUnableMonitorDischargedPatientADT";
            /// <summary>
            /// The data-trim entries from 2000 on pass "1" as the seventh argument, while the
            /// start-up and monitoring entries above them pass "2".
            /// </summary>
            [ErrorCode("2000", "Unable to perform data trim.", "", "SYS", "", "2", "1", "")]
            public const string ErrUnableToPerformDataTrim = "ErrUnableToPerformDataTrim";
            [ErrorCode("2100", "Unable to start data trim. Insufficient database roles to start.", "", "SYS", "", "2", "1", "")]
            public const string ErrUnableToInitDataTrimRolesInsufficient = "ErrUnableToInitDataTrimRolesInsufficient";
            /// <summary>
            /// The message states the trim requirement as free disk space of at least twice the
            /// database size, for example 100 GB free for a 50 GB database; this class holds only
            /// the text, not the check.
            /// </summary>
            [ErrorCode("2200", "Insufficient disk space to trim. Must at least 2x the amt of freespace than the database size.", "", "SYS", "", "2", "1", "")]
            public const string ErrUnableToInitDataTrimDiskSpaceInsufficient = "ErrUnableToInitDataTrimDiskSpaceInsufficient";
        }

        // Database
        [ErrorTypeID("05", "Database")]
        public class Database
        {
            /// <summary>
            /// The parser entry is the only Database entry with category SYS; the rest use DAL.
            /// Several entries, such as 100 to 103 and 105, also give a second text naming the
            /// likely cause.
            /// </summary>
            [ErrorCode("100", "DAL filter parser validation error", "Numeric Parser error: string passed to a num type, check you filer config", "SYS", "", "2", "2", "")]
            public const string ErrFilterParse = "ErrFilterParse";

            [ErrorCode("101", "Database Unique key violation", "Failed with attempting to insert duplicate key", "DAL", "", "2", "2", "")]
            public const string ErrUniqueKeyViolated = "ErrUniqueKeyViolated";

            [ErrorCode("102", "Table column maximal size exceeded", "The length of input string is larger than database definition in one of the colums", "DAL", "", "2", "2", "")]
            public const string ErrColSizeTooSmall = "ErrColSizeTooSmall";

            /// <summary>
            /// Codes 103 to 109 pass "1" as the seventh argument, while 100 to 102 and the closing
            /// 999 pass "2".
            /// </summary>
            [ErrorCode("103", "Database Connection lost or invalid", "Database connection failed; Check your connectionString or database instance state", "DAL", "", "2", "1", "")]
            public const string ErrDBConnFailed = "ErrDBConnFailed";

            [ErrorCode("104", "Cannot open database.", "", "DAL", "", "2", "1", "")]
            public const string ErrCannotOpenDB = "ErrCannotOpenDB";

            [ErrorCode("105", "Multiple Object context error", "Error: can't use multiple Data Accessor objects to proces the same object", "DAL", "", "2", "1", "")]
            public const string ErrMultiEFContext = "ErrMultiEFContext";

            [ErrorCode("106", "Unable to save to database.", "", "DAL", "", "2", "1", "")]
            public const string ErrDBSave = "ErrDBSave ";

            [ErrorCode("107", "Record search error.", "", "DAL", "", "2", "1", "")]
            public const string ErrRecordSearchFailed = "ErrRecordSearchFailed";

            [ErrorCode("108", "Record count failed..", "", "DAL", "", "2", "1", "")]
            public const string ErrRecordCountFailed = "ErrRecordCountFailed";

            [ErrorCode("109", "Unable to parse connection string.", "", "DAL", "", "2", "1", "")]
            public const string ErrUnableToParseConnectionString = "ErrUnableToParseConnectionString";

            /// <summary>
            /// 999 closes the Database range for unknown database access errors. It uses the same
            /// slot General uses for its last code and is separate from General's unknown error at
            /// 100.
            /// </summary>
            [ErrorCode("999", "Unknown database access error", "", "DAL", "", "2", "2", "")]
            public const string ErrUnknownDBError = "ErrUnknownDBError";

        }

        // Service Platform
        [ErrorTypeID("11", "ServicePlatform")]
        public class ServicePlatform
        {
            [ErrorCode("100", "Unable to intialize.", "", "SYS", "", "2", "2", "")]
            public const string ErrUnableToInitializeSrvcPlatform = "ErrUnableToInitializeSrvcPlatform";
        }

        // Web
        [ErrorTypeID("12", "Web")]
        public class Web
        {
            /// <summary>
            /// The only class whose entries use the WEB category; 100 covers start-up, and 200
            /// covers a failure while a session is being started.
            /// </summary>
            [ErrorCode("100", "Unable to intialize.", "", "WEB", "", "2", "2", "")]
            public const string ErrUnableToInitializeWeb = "ErrUnableToInitializeWeb";
            [ErrorCode("200", "An Exception occurred during session initiation.", "", "WEB", "", "2", "2", "")]
            public const string ErrSessionInitWeb = "ErrSessionInitWeb";
        }
    }
}
