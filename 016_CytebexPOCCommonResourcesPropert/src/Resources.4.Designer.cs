namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string IDOL_OP_OS_EVENT_OPERATING_SYSTEM_SHUTDOWN {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_OPERATING_SYSTEM_SHUTDOWN", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_OPERATING_SYSTEM_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_OPERATING_SYSTEM_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_REBOOT_WITHOUT_CLEAN_SHUTDOWN {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_REBOOT_WITHOUT_CLEAN_SHUTDOWN", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_SERVICE_TERMINATED {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_SERVICE_TERMINATED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_SYSTEM_SERVICE_CHANGED_STATE {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_SYSTEM_SERVICE_CHANGED_STATE", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_UNEXPECTED_SHUTDOWN {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_UNEXPECTED_SHUTDOWN", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_ID_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_ID_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_RESULT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_RESULT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_TEST_CANCELED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_TEST_CANCELED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_TEST_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_TEST_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_TEST_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_TEST_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_TEST_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_TEST_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PATIENT_TEST_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_PATIENT_TEST_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_POST_TEST_COMMENT_ENTERED {
            get {
                return ResourceManager.GetString("IDOL_OP_POST_TEST_COMMENT_ENTERED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PRINT_REPORT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_PRINT_REPORT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PRINT_REPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_PRINT_REPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_PSEUDO_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_PSEUDO_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_RESULT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_RESULT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_RESULT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_RESULT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_TEST_CANCELED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_TEST_CANCELED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_TEST_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_TEST_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_TEST_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_TEST_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_TEST_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_TEST_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_QC_TEST_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_QC_TEST_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCAN_EXPIRED_QC_FILE {
            get {
                return ResourceManager.GetString("IDOL_OP_SCAN_EXPIRED_QC_FILE", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCANMANAGER_INFO {
            get {
                return ResourceManager.GetString("IDOL_OP_SCANMANAGER_INFO", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCANNER_DIAGNOSTIC_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCANNER_DIAGNOSTIC_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCANNER_DIAGNOSTIC_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCANNER_DIAGNOSTIC_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCANNER_INIT_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCANNER_INIT_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCANNER_INIT_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCANNER_INIT_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_ALERT_DELETION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_ALERT_DELETION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_ALERT_DELETION_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_ALERT_DELETION_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_ALERT_DELETION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_ALERT_DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_BACKUP_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_BACKUP_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_BACKUP_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_BACKUP_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_BACKUP_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_BACKUP_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_FILE_DELETION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_FILE_DELETION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_FILE_DELETION_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_FILE_DELETION_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_FILE_DELETION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_FILE_DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_OP_LOG_DELETION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_OP_LOG_DELETION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_OP_LOG_DELETION_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_OP_LOG_DELETION_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_OP_LOG_DELETION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_OP_LOG_DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_OPERATOR_EXPIRATION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_OPERATOR_EXPIRATION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_OPERATOR_EXPIRATION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_OPERATOR_EXPIRATION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_QC_FILE_DELETION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_QC_FILE_DELETION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_QC_FILE_DELETION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_QC_FILE_DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_TASK_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_TASK_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_TASK_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_TASK_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_ABORTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_ABORTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SCHEDULED_TEST_RECORD_DELETION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SECURITY_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_SECURITY_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SECURITY_WARNING {
            get {
                return ResourceManager.GetString("IDOL_OP_SECURITY_WARNING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SIMULATED_RESULT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SIMULATED_RESULT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_FAILEDTOSTART {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_FAILEDTOSTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_FAILEDTOSTARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_FAILEDTOSTARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_ADJUSTMENT_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_ADJUSTMENT_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_PERFORMANCETEST_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_PERFORMANCETEST_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_PERFORMANCETEST_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_PERFORMANCETEST_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_PERFORMANCETEST_FAILEDTOSTART {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_PERFORMANCETEST_FAILEDTOSTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_PERFORMANCETEST_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_PERFORMANCETEST_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SITE_PERFORMANCETEST_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_SITE_PERFORMANCETEST_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_EXCEPTION {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_MANAGER_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_MANAGER_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_MANAGER_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_MANAGER_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_NOT_FUNCTIONAL {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_NOT_FUNCTIONAL", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_REBOOTING {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_REBOOTING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_REQUESTED_ALL_COMPONENTS_RESTART {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_REQUESTED_ALL_COMPONENTS_RESTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_SYSTEM_STARTUP_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_SYSTEM_STARTUP_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TEMPERATURE_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_TEMPERATURE_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TEMPERATURE_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_TEMPERATURE_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TESTSCAN_DONE {
            get {
                return ResourceManager.GetString("IDOL_OP_TESTSCAN_DONE", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TESTSCAN_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_TESTSCAN_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TILT_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_TILT_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TRAY_CLEANING_CANCELLED {
            get {
                return ResourceManager.GetString("IDOL_OP_TRAY_CLEANING_CANCELLED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TRAY_CLEANING_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_TRAY_CLEANING_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TRAY_REPLACEMENT_CANCELLED {
            get {
                return ResourceManager.GetString("IDOL_OP_TRAY_REPLACEMENT_CANCELLED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TRAY_REPLACEMENT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_TRAY_REPLACEMENT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TSCALIBRATION_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_TSCALIBRATION_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_TSCALIBRATION_SUCCEEDED {
            get {
                return ResourceManager.GetString("IDOL_OP_TSCALIBRATION_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_UNKOWN_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_UNKOWN_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_UNRECOVERABLEERROR_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_UNRECOVERABLEERROR_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_UNRECOVERABLEERROR_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_UNRECOVERABLEERROR_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_USER_REQUESTED_DEVICE_RESTART {
            get {
                return ResourceManager.GetString("IDOL_OP_USER_REQUESTED_DEVICE_RESTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_USER_REQUESTED_DEVICE_SHUTDOWN {
            get {
                return ResourceManager.GetString("IDOL_OP_USER_REQUESTED_DEVICE_SHUTDOWN", resourceCulture);
            }
        }
        
        public static string IDOL_OP_VIBRATION_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_VIBRATION_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_VIBRATION_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_VIBRATION_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_ANALYSIS_PROCESS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_ANALYSIS_PROCESS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_ENVIRONMENT {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_FILLING_CHAMBER {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_FILLING_CHAMBER", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_IMAGE_ANALYSIS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_IMAGE_ANALYSIS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_IMAGING_PROCESS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_IMAGING_PROCESS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_INTEGRITY_CARTRIDGE {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_INTEGRITY_CARTRIDGE", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_INTEGRITY_SAMPLE {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_INTEGRITY_SAMPLE", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_INVALID {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_INVALID", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_MANUFACTURING_ONLY {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_MANUFACTURING_ONLY", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_MIXING_PROCESS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_MIXING_PROCESS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_NOT_APPLICABLE", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_SAMPLING_PROCESS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_SAMPLING_PROCESS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_SCAN_BARCODE {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_SCAN_BARCODE", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_SELF_ADJUSTMENT {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_SELF_ADJUSTMENT", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_STAINING_PROCESS {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_STAINING_PROCESS", resourceCulture);
            }
        }
        
        public static string IDOL_SERVICEID_TESTING_INITIALIZATION {
            get {
                return ResourceManager.GetString("IDOL_SERVICEID_TESTING_INITIALIZATION", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_FAILED_TO_INITIALIZE_EXTERNAL_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_FAILED_TO_INITIALIZE_EXTERNAL_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_FAILED_TO_INITIALIZE_INTERNAL_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_FAILED_TO_INITIALIZE_INTERNAL_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_FAILED_TO_INITIALIZE_RFID_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_FAILED_TO_INITIALIZE_RFID_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_FAILED_TO_RETRIEVE_CONFIGURATION {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_FAILED_TO_RETRIEVE_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_INTERNAL_SCANNER_DISCONNECTED {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_INTERNAL_SCANNER_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_INTERNAL_SCANNER_FAULTED {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_INTERNAL_SCANNER_FAULTED", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_MISSING_INTERNAL_SCANNER_DEFINITION {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_MISSING_INTERNAL_SCANNER_DEFINITION", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_RFID_SCANNER_DISCONNECTED {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_RFID_SCANNER_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_RFID_SCANNER_FAULTED {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_RFID_SCANNER_FAULTED", resourceCulture);
            }
        }
        
        public static string IDOL_SMERROR_SCAN_MANAGER_FAULTED {
            get {
                return ResourceManager.GetString("IDOL_SMERROR_SCAN_MANAGER_FAULTED", resourceCulture);
            }
        }
        
        public static string Illumination {
            get {
                return ResourceManager.GetString("Illumination", resourceCulture);
            }
        }
        
        public static string Illumination_Uniformity {
            get {
                return ResourceManager.GetString("Illumination_Uniformity", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        
        public static string LastDownloadLocation {
            get {
                return ResourceManager.GetString("LastDownloadLocation", resourceCulture);
            }
        }
        
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string LED_413_Stability {
            get {
                return ResourceManager.GetString("LED_413_Stability", resourceCulture);
            }
        }
        
        public static string LED_470_Stability {
            get {
                return ResourceManager.GetString("LED_470_Stability", resourceCulture);
            }
        }
        
        public static string LED_540_Stability {
            get {
                return ResourceManager.GetString("LED_540_Stability", resourceCulture);
            }
        }
        
        public static string LED_660_Stability {
            get {
                return ResourceManager.GetString("LED_660_Stability", resourceCulture);
            }
        }
        
        public static string LED_Stability {
            get {
                return ResourceManager.GetString("LED_Stability", resourceCulture);
            }
        }
        
        public static string LiquidQCListView {
            get {
                return ResourceManager.GetString("LiquidQCListView", resourceCulture);
            }
        }
        
        public static string LiquidQCTestView {
            get {
                return ResourceManager.GetString("LiquidQCTestView", resourceCulture);
            }
        }
        
        public static string LISDiagnosticOptionsView {
            get {
                return ResourceManager.GetString("LISDiagnosticOptionsView", resourceCulture);
            }
        }
        
        public static string LISDiagnosticsMonitorView {
            get {
                return ResourceManager.GetString("LISDiagnosticsMonitorView", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_GENERAL_ERROR {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_GENERAL_ERROR", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_ANALYSIS_PROCESS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_ANALYSIS_PROCESS", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_ENVIRONMENT {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_FILLING_CHAMBER {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_FILLING_CHAMBER", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_IMAGE_ANALYSIS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_IMAGE_ANALYSIS", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_IMAGING_PROCESS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_IMAGING_PROCESS", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_INTEGRITY_CARTRIDGE {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_INTEGRITY_CARTRIDGE", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_INTEGRITY_SAMPLE {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_INTEGRITY_SAMPLE", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_INVALID {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_INVALID", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_MANUFACTURING_ONLY {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_MANUFACTURING_ONLY", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_MIXING_PROCESS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_MIXING_PROCESS", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_NOT_APPLICABLE", resourceCulture);
            }
        }
        
        public static string LN_IDOL_BEERR_TS_SERVICEID_SAMPLING_PROCESS {
            get {
                return ResourceManager.GetString("LN_IDOL_BEERR_TS_SERVICEID_SAMPLING_PROCESS", resourceCulture);
            }
        }
    }
}
