namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string IDOL_FEERROR_OPERATORS_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_OPERATORS_EXPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_FEERROR_OPERATORS_IMPORT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_OPERATORS_IMPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_FEERROR_SW_EXCEPTION {
            get {
                return ResourceManager.GetString("IDOL_FEERROR_SW_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_ALL_SW_COMPONENTS_FAILED_TO_START {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_ALL_SW_COMPONENTS_FAILED_TO_START", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_ALL_SW_COMPONENTS_STARTED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_ALL_SW_COMPONENTS_STARTED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_ALL_SW_COMPONENTS_STARTING {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_ALL_SW_COMPONENTS_STARTING", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_UI_INITIALIZED {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_UI_INITIALIZED", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_UI_USER_LOGIN {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_UI_USER_LOGIN", resourceCulture);
            }
        }
        
        public static string IDOL_FEINFO_UI_USER_LOGOUT {
            get {
                return ResourceManager.GetString("IDOL_FEINFO_UI_USER_LOGOUT", resourceCulture);
            }
        }
        
        public static string IDOL_OP_AIR_FILTER_REPLACEMENT_CANCELLED {
            get {
                return ResourceManager.GetString("IDOL_OP_AIR_FILTER_REPLACEMENT_CANCELLED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_AIR_FILTER_REPLACEMENT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_AIR_FILTER_REPLACEMENT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_AIRFILTERREMOVED_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_AIRFILTERREMOVED_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_AIRFILTERREMOVED_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_AIRFILTERREMOVED_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ALERT_CREATED {
            get {
                return ResourceManager.GetString("IDOL_OP_ALERT_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ALERT_DELETED {
            get {
                return ResourceManager.GetString("IDOL_OP_ALERT_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ANALYTE_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_OP_ANALYTE_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ANNOTATION_ADDED {
            get {
                return ResourceManager.GetString("IDOL_OP_ANNOTATION_ADDED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ANNOTATION_DELETED {
            get {
                return ResourceManager.GetString("IDOL_OP_ANNOTATION_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ANNOTATION_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_OP_ANNOTATION_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ANNOTATION_SETTING_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_OP_ANNOTATION_SETTING_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ARCHIVEDISKFULL_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_ARCHIVEDISKFULL_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ARCHIVEDISKFULL_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_ARCHIVEDISKFULL_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ARCHIVEFAILURE_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_ARCHIVEFAILURE_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ARCHIVEFAILURE_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_ARCHIVEFAILURE_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BLUETOOTH_ADAPTER_INSERTED {
            get {
                return ResourceManager.GetString("IDOL_OP_BLUETOOTH_ADAPTER_INSERTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BLUETOOTH_ADAPTER_REMOVED {
            get {
                return ResourceManager.GetString("IDOL_OP_BLUETOOTH_ADAPTER_REMOVED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BLUETOOTH_SERIAL_PORT_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_BLUETOOTH_SERIAL_PORT_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_FINISH_COMMAND {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_FINISH_COMMAND", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_HANDLING_COMMAND {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_HANDLING_COMMAND", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_ONCOMMAND {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_ONCOMMAND", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_ONCOMMAND_HANDLER {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_ONCOMMAND_HANDLER", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_ONCOMMAND_NAME {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_ONCOMMAND_NAME", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_SENT_COMMAND_RESPONSE {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_SENT_COMMAND_RESPONSE", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_STARTING {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_STARTING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_STOPPING {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_STOPPING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_BULLDOG_SERVICE_TRACELOG {
            get {
                return ResourceManager.GetString("IDOL_OP_BULLDOG_SERVICE_TRACELOG", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CAL_VER_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_CAL_VER_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CAL_VER_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_CAL_VER_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CAL_VER_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_CAL_VER_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CAL_VER_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_CAL_VER_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CARTRIDGE_BARCODE_SCAN_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_CARTRIDGE_BARCODE_SCAN_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CARTRIDGELOT_ADDED {
            get {
                return ResourceManager.GetString("IDOL_OP_CARTRIDGELOT_ADDED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CARTRIDGELOT_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_OP_CARTRIDGELOT_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_CMR_FOLDER_CREATE_FAIL {
            get {
                return ResourceManager.GetString("IDOL_OP_CMR_FOLDER_CREATE_FAIL", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_PAUSED {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_PAUSED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_PREMATURELY_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_PREMATURELY_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_STARTING {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_STARTING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_COMPONENT_STOPPING {
            get {
                return ResourceManager.GetString("IDOL_OP_COMPONENT_STOPPING", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DATA_RECEIVING_STATUS {
            get {
                return ResourceManager.GetString("IDOL_OP_DATA_RECEIVING_STATUS", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DATA_RECEIVING_STATUS_FORMAT {
            get {
                return ResourceManager.GetString("IDOL_OP_DATA_RECEIVING_STATUS_FORMAT", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DATA_TRANSFER_STATUS {
            get {
                return ResourceManager.GetString("IDOL_OP_DATA_TRANSFER_STATUS", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DATA_TRANSFER_STATUS_FORMAT {
            get {
                return ResourceManager.GetString("IDOL_OP_DATA_TRANSFER_STATUS_FORMAT", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DIAGNOSTIC_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_DIAGNOSTIC_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DIAGNOSTIC_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_DIAGNOSTIC_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DIAGNOSTIC_FAILEDTOSTART {
            get {
                return ResourceManager.GetString("IDOL_OP_DIAGNOSTIC_FAILEDTOSTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DIAGNOSTIC_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_DIAGNOSTIC_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DIAGNOSTIC_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_DIAGNOSTIC_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DISKFULL_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_DISKFULL_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DISKFULL_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_DISKFULL_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DOOR_CLOSED {
            get {
                return ResourceManager.GetString("IDOL_OP_DOOR_CLOSED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_DOOR_OPENED {
            get {
                return ResourceManager.GetString("IDOL_OP_DOOR_OPENED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_EXTERNALLY_PROCESSED_OPC_DATA_RECEIVED {
            get {
                return ResourceManager.GetString("IDOL_OP_EXTERNALLY_PROCESSED_OPC_DATA_RECEIVED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_FLUORESCENCE_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_FLUORESCENCE_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_CONNECTED {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_CONNECTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_CONNECTION_LOST {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_CONNECTION_LOST", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_DATA_RECEIVED {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_DATA_RECEIVED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_DISCONNECTED {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_PAIRED {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_PAIRED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_HANDHELD_UPDATED {
            get {
                return ResourceManager.GetString("IDOL_OP_HANDHELD_UPDATED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_CYTEBEX_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_CYTEBEX_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_CAL_VER_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_CAL_VER_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_CAL_VER_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_CAL_VER_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_FLUORESCENCE_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_FLUORESCENCE_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_LINEARITY_SET_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_LINEARITY_SET_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_LINEARITY_VERIFICATION_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_LINEARITY_VERIFICATION_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_LIQUID_QC_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_LIQUID_QC_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_LIQUID_QC_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_LIQUID_QC_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_OD_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_OD_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_OPERATOR_ID_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_OPERATOR_ID_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_OPERATOR_PATIENT_ID_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_OPERATOR_PATIENT_ID_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_PATIENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_PATIENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_PATIENT_ID_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_PATIENT_ID_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_PSEUDO_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_PSEUDO_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_TILT_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_TILT_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_ILLEGAL_TRAY_PRESENT_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_ILLEGAL_TRAY_PRESENT_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_IMAGE_ARCHIVE_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_IMAGE_ARCHIVE_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_IMAGE_ARCHIVE_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_IMAGE_ARCHIVE_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_IMAGE_ARCHIVE_RESUMED {
            get {
                return ResourceManager.GetString("IDOL_OP_IMAGE_ARCHIVE_RESUMED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_IMAGE_ARCHIVE_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_IMAGE_ARCHIVE_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_IMAGE_ARCHIVE_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_IMAGE_ARCHIVE_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INITIALIZED_EXTERNAL_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_OP_INITIALIZED_EXTERNAL_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INITIALIZED_INTERNAL_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_OP_INITIALIZED_INTERNAL_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INITIALIZED_RFID_SCANNER {
            get {
                return ResourceManager.GetString("IDOL_OP_INITIALIZED_RFID_SCANNER", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INVALID_LAST_RUN_TIME_FILE {
            get {
                return ResourceManager.GetString("IDOL_OP_INVALID_LAST_RUN_TIME_FILE", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INVALIDADJUSTMENTSTATE_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_INVALIDADJUSTMENTSTATE_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_INVALIDADJUSTMENTSTATE_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_INVALIDADJUSTMENTSTATE_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIN_VER_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIN_VER_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIN_VER_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIN_VER_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LINEARITY_SET_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_LINEARITY_SET_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LINEARITY_SET_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_LINEARITY_SET_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIQUID_QC_FILE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIQUID_QC_FILE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIQUID_QC_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIQUID_QC_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIQUID_QC_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIQUID_QC_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LIQUID_QC_VIAL_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_LIQUID_QC_VIAL_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LOCATION_CHANGED {
            get {
                return ResourceManager.GetString("IDOL_OP_LOCATION_CHANGED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LOCATION_CREATED {
            get {
                return ResourceManager.GetString("IDOL_OP_LOCATION_CREATED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_LOCATION_DELETED {
            get {
                return ResourceManager.GetString("IDOL_OP_LOCATION_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MANUAL_BACKUP_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_MANUAL_BACKUP_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MANUAL_BACKUP_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_MANUAL_BACKUP_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MANUAL_BACKUP_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_MANUAL_BACKUP_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MANUALLY_LOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_MANUALLY_LOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MANUALLY_UNLOCKED {
            get {
                return ResourceManager.GetString("IDOL_OP_MANUALLY_UNLOCKED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_ADJUSTMENT_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_ADJUSTMENT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_ADJUSTMENT_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_ADJUSTMENT_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_ADJUSTMENT_FAILEDTOSTART {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_ADJUSTMENT_FAILEDTOSTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_ADJUSTMENT_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_ADJUSTMENT_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_ADJUSTMENT_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_ADJUSTMENT_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_PERFORMANCETEST_COMPLETED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_PERFORMANCETEST_COMPLETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_PERFORMANCETEST_FAILED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_PERFORMANCETEST_FAILED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_PERFORMANCETEST_FAILEDTOSTART {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_PERFORMANCETEST_FAILEDTOSTART", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_PERFORMANCETEST_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_PERFORMANCETEST_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MFG_PERFORMANCETEST_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_MFG_PERFORMANCETEST_STOPPED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_MULTIPLE_SCANNERS_DETECTED {
            get {
                return ResourceManager.GetString("IDOL_OP_MULTIPLE_SCANNERS_DETECTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_NO_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_NO_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OD_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_OD_ADJUSTMENT_CARTRIDGE_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OPERATOR_ADDED {
            get {
                return ResourceManager.GetString("IDOL_OP_OPERATOR_ADDED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OPERATOR_DELETED {
            get {
                return ResourceManager.GetString("IDOL_OP_OPERATOR_DELETED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OPERATOR_ID_BARCODE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_OPERATOR_ID_BARCODE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OPERATOR_MODIFIED {
            get {
                return ResourceManager.GetString("IDOL_OP_OPERATOR_MODIFIED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OPERATOR_PATIENT_CARTRIDGE_SCANNED {
            get {
                return ResourceManager.GetString("IDOL_OP_OPERATOR_PATIENT_CARTRIDGE_SCANNED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_BLUETOOTH_ADAPTER_ERROR {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_BLUETOOTH_ADAPTER_ERROR", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_BLUETOOTH_INFORMATION {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_BLUETOOTH_INFORMATION", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_CORRUPTED_HDD {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_CORRUPTED_HDD", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_EVENT_LOG_SERVICE_STARTED {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_EVENT_LOG_SERVICE_STARTED", resourceCulture);
            }
        }
        
        public static string IDOL_OP_OS_EVENT_EVENT_LOG_SERVICE_STOPPED {
            get {
                return ResourceManager.GetString("IDOL_OP_OS_EVENT_EVENT_LOG_SERVICE_STOPPED", resourceCulture);
            }
        }
    }
}
