namespace Cytebex.POC.Common.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string UI_FirstName {
            get {
                return ResourceManager.GetString("UI_FirstName", resourceCulture);
            }
        }
        
        public static string UI_FLAG_COAGULATED {
            get {
                return ResourceManager.GetString("UI_FLAG_COAGULATED", resourceCulture);
            }
        }
        
        public static string UI_FLAG_DEBRIS {
            get {
                return ResourceManager.GetString("UI_FLAG_DEBRIS", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_CFG {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_CFG", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_HW {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_HW", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_OPR {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_OPR", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_OVERFILL {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_OVERFILL", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_SW {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_SW", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_TOO_MANY_BUBBLES {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_TOO_MANY_BUBBLES", resourceCulture);
            }
        }
        
        public static string UI_FLAG_ERR_UNDERFILL {
            get {
                return ResourceManager.GetString("UI_FLAG_ERR_UNDERFILL", resourceCulture);
            }
        }
        
        public static string UI_FLAG_HEMOLYZED {
            get {
                return ResourceManager.GetString("UI_FLAG_HEMOLYZED", resourceCulture);
            }
        }
        
        public static string UI_FLAG_INDETERMINATE {
            get {
                return ResourceManager.GetString("UI_FLAG_INDETERMINATE", resourceCulture);
            }
        }
        
        public static string UI_FLAG_INSTRUMENTHIGH {
            get {
                return ResourceManager.GetString("UI_FLAG_INSTRUMENTHIGH", resourceCulture);
            }
        }
        
        public static string UI_FLAG_INSTRUMENTLOW {
            get {
                return ResourceManager.GetString("UI_FLAG_INSTRUMENTLOW", resourceCulture);
            }
        }
        
        public static string UI_FLAG_INSUFFSAMPLE {
            get {
                return ResourceManager.GetString("UI_FLAG_INSUFFSAMPLE", resourceCulture);
            }
        }
        
        public static string UI_FLAG_SYSERROR {
            get {
                return ResourceManager.GetString("UI_FLAG_SYSERROR", resourceCulture);
            }
        }
        
        public static string UI_FLAG_TEMPERROR {
            get {
                return ResourceManager.GetString("UI_FLAG_TEMPERROR", resourceCulture);
            }
        }
        
        public static string UI_FLAG_TESTABORT {
            get {
                return ResourceManager.GetString("UI_FLAG_TESTABORT", resourceCulture);
            }
        }
        
        public static string UI_FLAG_TURBID {
            get {
                return ResourceManager.GetString("UI_FLAG_TURBID", resourceCulture);
            }
        }
        
        public static string UI_French {
            get {
                return ResourceManager.GetString("UI_French", resourceCulture);
            }
        }
        
        public static string UI_FridayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_FridayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        public static string UI_Gender {
            get {
                return ResourceManager.GetString("UI_Gender", resourceCulture);
            }
        }
        
        public static string UI_Gender_Female {
            get {
                return ResourceManager.GetString("UI_Gender_Female", resourceCulture);
            }
        }
        
        public static string UI_Gender_Male {
            get {
                return ResourceManager.GetString("UI_Gender_Male", resourceCulture);
            }
        }
        
        public static string UI_Gender_UnSpecified {
            get {
                return ResourceManager.GetString("UI_Gender_UnSpecified", resourceCulture);
            }
        }
        
        public static string UI_GenderEntryRequired {
            get {
                return ResourceManager.GetString("UI_GenderEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_GenderEntryStatus {
            get {
                return ResourceManager.GetString("UI_GenderEntryStatus", resourceCulture);
            }
        }
        
        public static string UI_GeneralTab {
            get {
                return ResourceManager.GetString("UI_GeneralTab", resourceCulture);
            }
        }
        
        public static string UI_Generic_Search_Results_Subtitle {
            get {
                return ResourceManager.GetString("UI_Generic_Search_Results_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_German {
            get {
                return ResourceManager.GetString("UI_German", resourceCulture);
            }
        }
        
        public static string UI_GoToParent {
            get {
                return ResourceManager.GetString("UI_GoToParent", resourceCulture);
            }
        }
        
        public static string UI_Group_Creation_Date_Time {
            get {
                return ResourceManager.GetString("UI_Group_Creation_Date_Time", resourceCulture);
            }
        }
        
        public static string UI_Group_Name {
            get {
                return ResourceManager.GetString("UI_Group_Name", resourceCulture);
            }
        }
        
        public static string UI_Handheld_MaximumTimeout_Subtitle {
            get {
                return ResourceManager.GetString("UI_Handheld_MaximumTimeout_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_HandheldConfirmPatientID {
            get {
                return ResourceManager.GetString("UI_HandheldConfirmPatientID", resourceCulture);
            }
        }
        
        public static string UI_HandheldDisplayBlackGreen {
            get {
                return ResourceManager.GetString("UI_HandheldDisplayBlackGreen", resourceCulture);
            }
        }
        
        public static string UI_HandheldDisplayGreenBlack {
            get {
                return ResourceManager.GetString("UI_HandheldDisplayGreenBlack", resourceCulture);
            }
        }
        
        public static string UI_HandheldDisplaySettings {
            get {
                return ResourceManager.GetString("UI_HandheldDisplaySettings", resourceCulture);
            }
        }
        
        public static string UI_HandheldErrorTimeoutValue {
            get {
                return ResourceManager.GetString("UI_HandheldErrorTimeoutValue", resourceCulture);
            }
        }
        
        public static string UI_HandheldIdleTimeoutValue {
            get {
                return ResourceManager.GetString("UI_HandheldIdleTimeoutValue", resourceCulture);
            }
        }
        
        public static string UI_HandheldOverrideOperatorAtHost {
            get {
                return ResourceManager.GetString("UI_HandheldOverrideOperatorAtHost", resourceCulture);
            }
        }
        
        public static string UI_HandheldOverridePanelAtHost {
            get {
                return ResourceManager.GetString("UI_HandheldOverridePanelAtHost", resourceCulture);
            }
        }
        
        public static string UI_HandheldScanCartridgeID {
            get {
                return ResourceManager.GetString("UI_HandheldScanCartridgeID", resourceCulture);
            }
        }
        
        public static string UI_HandheldScanOperatorID {
            get {
                return ResourceManager.GetString("UI_HandheldScanOperatorID", resourceCulture);
            }
        }
        
        public static string UI_HandheldScanPatientID {
            get {
                return ResourceManager.GetString("UI_HandheldScanPatientID", resourceCulture);
            }
        }
        
        public static string UI_HandheldSelectPanel {
            get {
                return ResourceManager.GetString("UI_HandheldSelectPanel", resourceCulture);
            }
        }
        
        public static string UI_HandheldSettings {
            get {
                return ResourceManager.GetString("UI_HandheldSettings", resourceCulture);
            }
        }
        
        public static string UI_HandheldSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_HandheldSettingsOptionsSummary", resourceCulture);
            }
        }
        
        public static string UI_HandheldSettingsScreenTitle {
            get {
                return ResourceManager.GetString("UI_HandheldSettingsScreenTitle", resourceCulture);
            }
        }
        
        public static string UI_HandheldSuccessTimeoutValue {
            get {
                return ResourceManager.GetString("UI_HandheldSuccessTimeoutValue", resourceCulture);
            }
        }
        
        public static string UI_HandheldVolumeSettings {
            get {
                return ResourceManager.GetString("UI_HandheldVolumeSettings", resourceCulture);
            }
        }
        
        public static string UI_Hardware_Initialization_In_Progress {
            get {
                return ResourceManager.GetString("UI_Hardware_Initialization_In_Progress", resourceCulture);
            }
        }
        
        public static string UI_HardwareInitializationFailed {
            get {
                return ResourceManager.GetString("UI_HardwareInitializationFailed", resourceCulture);
            }
        }
        
        public static string UI_HasBeenPrinted {
            get {
                return ResourceManager.GetString("UI_HasBeenPrinted", resourceCulture);
            }
        }
        
        public static string UI_Help {
            get {
                return ResourceManager.GetString("UI_Help", resourceCulture);
            }
        }
        
        public static string UI_HibernationInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_HibernationInactivityTimeout", resourceCulture);
            }
        }
        
        public static string UI_HibernationInactivityTimeoutStatus {
            get {
                return ResourceManager.GetString("UI_HibernationInactivityTimeoutStatus", resourceCulture);
            }
        }
        
        public static string UI_HibernationSchedule {
            get {
                return ResourceManager.GetString("UI_HibernationSchedule", resourceCulture);
            }
        }
        
        public static string UI_High {
            get {
                return ResourceManager.GetString("UI_High", resourceCulture);
            }
        }
        
        public static string UI_HighFlagDescription {
            get {
                return ResourceManager.GetString("UI_HighFlagDescription", resourceCulture);
            }
        }
        
        public static string UI_HISASTM {
            get {
                return ResourceManager.GetString("UI_HISASTM", resourceCulture);
            }
        }
        
        public static string UI_HISConnectionSettings {
            get {
                return ResourceManager.GetString("UI_HISConnectionSettings", resourceCulture);
            }
        }
        
        public static string UI_HISConnectionSettingsTitle {
            get {
                return ResourceManager.GetString("UI_HISConnectionSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_HISConnectionTimeout {
            get {
                return ResourceManager.GetString("UI_HISConnectionTimeout", resourceCulture);
            }
        }
        
        public static string UI_HISDebug {
            get {
                return ResourceManager.GetString("UI_HISDebug", resourceCulture);
            }
        }
        
        public static string UI_HISdelimiters {
            get {
                return ResourceManager.GetString("UI_HISdelimiters", resourceCulture);
            }
        }
        
        public static string UI_HISDevicePort {
            get {
                return ResourceManager.GetString("UI_HISDevicePort", resourceCulture);
            }
        }
        
        public static string UI_HISDevicePortSubTitle {
            get {
                return ResourceManager.GetString("UI_HISDevicePortSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISDevicePortTitle {
            get {
                return ResourceManager.GetString("UI_HISDevicePortTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostAddress {
            get {
                return ResourceManager.GetString("UI_HISHostAddress", resourceCulture);
            }
        }
        
        public static string UI_HISHostAddressSubTitle {
            get {
                return ResourceManager.GetString("UI_HISHostAddressSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostAddressTitle {
            get {
                return ResourceManager.GetString("UI_HISHostAddressTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryCount {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryCount", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryCountLabel {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryCountLabel", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryCountSubTitle {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryCountSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryCountTitle {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryCountTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryTime {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryTime", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryTimeLabel {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryTimeLabel", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryTimeSubTitle {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryTimeSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostConnectionRetryTimeTitle {
            get {
                return ResourceManager.GetString("UI_HISHostConnectionRetryTimeTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostPort {
            get {
                return ResourceManager.GetString("UI_HISHostPort", resourceCulture);
            }
        }
        
        public static string UI_HISHostPortSubTitle {
            get {
                return ResourceManager.GetString("UI_HISHostPortSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostPortTitle {
            get {
                return ResourceManager.GetString("UI_HISHostPortTitle", resourceCulture);
            }
        }
        
        public static string UI_HISHostQueryResponseTimeout {
            get {
                return ResourceManager.GetString("UI_HISHostQueryResponseTimeout", resourceCulture);
            }
        }
        
        public static string UI_HISInterfaceStatus {
            get {
                return ResourceManager.GetString("UI_HISInterfaceStatus", resourceCulture);
            }
        }
        
        public static string UI_HISMaximumRetry {
            get {
                return ResourceManager.GetString("UI_HISMaximumRetry", resourceCulture);
            }
        }
        
        public static string UI_HISOrurMessageType {
            get {
                return ResourceManager.GetString("UI_HISOrurMessageType", resourceCulture);
            }
        }
        
        public static string UI_HISOrurMessageTypeSubTitle {
            get {
                return ResourceManager.GetString("UI_HISOrurMessageTypeSubTitle", resourceCulture);
            }
        }
        
        public static string UI_HISOrurMessageTypeTitle {
            get {
                return ResourceManager.GetString("UI_HISOrurMessageTypeTitle", resourceCulture);
            }
        }
        
        public static string UI_HISSendRetries {
            get {
                return ResourceManager.GetString("UI_HISSendRetries", resourceCulture);
            }
        }
        
        public static string UI_HISSendTimeout {
            get {
                return ResourceManager.GetString("UI_HISSendTimeout", resourceCulture);
            }
        }
        
        public static string UI_HLSeven {
            get {
                return ResourceManager.GetString("UI_HLSeven", resourceCulture);
            }
        }
        
        public static string UI_Home {
            get {
                return ResourceManager.GetString("UI_Home", resourceCulture);
            }
        }
        
        public static string UI_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_IBMModulus10Check {
            get {
                return ResourceManager.GetString("UI_IBMModulus10Check", resourceCulture);
            }
        }
        
        public static string UI_IDConfirmed {
            get {
                return ResourceManager.GetString("UI_IDConfirmed", resourceCulture);
            }
        }
        
        public static string UI_ImageReviewSoftwareNotLaunched {
            get {
                return ResourceManager.GetString("UI_ImageReviewSoftwareNotLaunched", resourceCulture);
            }
        }
        
        public static string UI_Imaging_Error {
            get {
                return ResourceManager.GetString("UI_Imaging_Error", resourceCulture);
            }
        }
        
        public static string UI_Import {
            get {
                return ResourceManager.GetString("UI_Import", resourceCulture);
            }
        }
        
        public static string UI_Import_Annotations {
            get {
                return ResourceManager.GetString("UI_Import_Annotations", resourceCulture);
            }
        }
        
        public static string UI_Import_CartridgeLot {
            get {
                return ResourceManager.GetString("UI_Import_CartridgeLot", resourceCulture);
            }
        }
        
        public static string UI_Import_CartridgeLot_Canceled {
            get {
                return ResourceManager.GetString("UI_Import_CartridgeLot_Canceled", resourceCulture);
            }
        }
        
        public static string UI_Import_CartridgeLot_Failed {
            get {
                return ResourceManager.GetString("UI_Import_CartridgeLot_Failed", resourceCulture);
            }
        }
        
        public static string UI_Import_CatridgeLot_Completed {
            get {
                return ResourceManager.GetString("UI_Import_CatridgeLot_Completed", resourceCulture);
            }
        }
        
        public static string UI_Import_Operators {
            get {
                return ResourceManager.GetString("UI_Import_Operators", resourceCulture);
            }
        }
        
        public static string UI_Import_Operators_Canceled {
            get {
                return ResourceManager.GetString("UI_Import_Operators_Canceled", resourceCulture);
            }
        }
        
        public static string UI_Import_Operators_Completed {
            get {
                return ResourceManager.GetString("UI_Import_Operators_Completed", resourceCulture);
            }
        }
        
        public static string UI_Import_Operators_Failed {
            get {
                return ResourceManager.GetString("UI_Import_Operators_Failed", resourceCulture);
            }
        }
        
        public static string UI_Import_Started {
            get {
                return ResourceManager.GetString("UI_Import_Started", resourceCulture);
            }
        }
        
        public static string UI_ImportDataLocation {
            get {
                return ResourceManager.GetString("UI_ImportDataLocation", resourceCulture);
            }
        }
        
        public static string UI_ImportExportSettings {
            get {
                return ResourceManager.GetString("UI_ImportExportSettings", resourceCulture);
            }
        }
        
        public static string UI_ImportExportSettingsOptionsSummary {
            get {
                return ResourceManager.GetString("UI_ImportExportSettingsOptionsSummary", resourceCulture);
            }
        }
        
        public static string UI_ImportLocationSubTitle {
            get {
                return ResourceManager.GetString("UI_ImportLocationSubTitle", resourceCulture);
            }
        }
        
        public static string UI_ImportSettings {
            get {
                return ResourceManager.GetString("UI_ImportSettings", resourceCulture);
            }
        }
        
        public static string UI_In {
            get {
                return ResourceManager.GetString("UI_In", resourceCulture);
            }
        }
        
        public static string UI_Inacitivity_EnteringSleepMode {
            get {
                return ResourceManager.GetString("UI_Inacitivity_EnteringSleepMode", resourceCulture);
            }
        }
        
        public static string UI_Inacitivity_MovingTrayIn {
            get {
                return ResourceManager.GetString("UI_Inacitivity_MovingTrayIn", resourceCulture);
            }
        }
        
        public static string UI_Inacitivity_ShuttingDownSystem {
            get {
                return ResourceManager.GetString("UI_Inacitivity_ShuttingDownSystem", resourceCulture);
            }
        }
        
        public static string UI_Inacitivity_WakingUpFromSleepMode {
            get {
                return ResourceManager.GetString("UI_Inacitivity_WakingUpFromSleepMode", resourceCulture);
            }
        }
        
        public static string UI_InactivityEventVolume {
            get {
                return ResourceManager.GetString("UI_InactivityEventVolume", resourceCulture);
            }
        }
        
        public static string UI_Installation_settings {
            get {
                return ResourceManager.GetString("UI_Installation_settings", resourceCulture);
            }
        }
        
        public static string UI_Installation_settings_do_not_exist {
            get {
                return ResourceManager.GetString("UI_Installation_settings_do_not_exist", resourceCulture);
            }
        }
        
        public static string UI_Installation_settings_saved_on {
            get {
                return ResourceManager.GetString("UI_Installation_settings_saved_on", resourceCulture);
            }
        }
        
        public static string UI_InstrHighFlagDescription {
            get {
                return ResourceManager.GetString("UI_InstrHighFlagDescription", resourceCulture);
            }
        }
        
        public static string UI_InstrLowFlagDescription {
            get {
                return ResourceManager.GetString("UI_InstrLowFlagDescription", resourceCulture);
            }
        }
        
        public static string UI_Instrument {
            get {
                return ResourceManager.GetString("UI_Instrument", resourceCulture);
            }
        }
        
        public static string UI_Instrument_System_Error {
            get {
                return ResourceManager.GetString("UI_Instrument_System_Error", resourceCulture);
            }
        }
        
        public static string UI_InstrumentID {
            get {
                return ResourceManager.GetString("UI_InstrumentID", resourceCulture);
            }
        }
        
        public static string UI_InstrumentID_MenuLink {
            get {
                return ResourceManager.GetString("UI_InstrumentID_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_InstrumentID_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_InstrumentID_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_Insuff_Volume {
            get {
                return ResourceManager.GetString("UI_Insuff_Volume", resourceCulture);
            }
        }
        
        public static string UI_Integrity_QC_Sample {
            get {
                return ResourceManager.GetString("UI_Integrity_QC_Sample", resourceCulture);
            }
        }
        
        public static string UI_InternalBarcodeImageReviewStatus {
            get {
                return ResourceManager.GetString("UI_InternalBarcodeImageReviewStatus", resourceCulture);
            }
        }
        
        public static string UI_InternalBarcodePatientIDDataAcquisitionStatus {
            get {
                return ResourceManager.GetString("UI_InternalBarcodePatientIDDataAcquisitionStatus", resourceCulture);
            }
        }
        
        public static string UI_InternalScanner {
            get {
                return ResourceManager.GetString("UI_InternalScanner", resourceCulture);
            }
        }
        
        public static string UI_InternalScannerImageAcquisitionResolution {
            get {
                return ResourceManager.GetString("UI_InternalScannerImageAcquisitionResolution", resourceCulture);
            }
        }
        
        public static string UI_InternalScannerImageAcquisitionStatus {
            get {
                return ResourceManager.GetString("UI_InternalScannerImageAcquisitionStatus", resourceCulture);
            }
        }
        
        public static string UI_InternalScannerStatus {
            get {
                return ResourceManager.GetString("UI_InternalScannerStatus", resourceCulture);
            }
        }
        
        public static string UI_InternalSimulatorDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_InternalSimulatorDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_INVALID_ADJUSTMENT_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_INVALID_ADJUSTMENT_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_INVALID_ADJUSTMENT_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_INVALID_ADJUSTMENT_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_Invalid_Barcode {
            get {
                return ResourceManager.GetString("UI_Invalid_Barcode", resourceCulture);
            }
        }
        
        public static string UI_Invalid_Date {
            get {
                return ResourceManager.GetString("UI_Invalid_Date", resourceCulture);
            }
        }
        
        public static string UI_Invalid_DateRange_Order {
            get {
                return ResourceManager.GetString("UI_Invalid_DateRange_Order", resourceCulture);
            }
        }
        
        public static string UI_InvalidCytebexBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidCytebexBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidCalVerQCFileBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidCalVerQCFileBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidCalVerVialBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidCalVerVialBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidCartridgeTrayBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidCartridgeTrayBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidDatePrompt {
            get {
                return ResourceManager.GetString("UI_InvalidDatePrompt", resourceCulture);
            }
        }
        
        public static string UI_InvalidDatesPicked {
            get {
                return ResourceManager.GetString("UI_InvalidDatesPicked", resourceCulture);
            }
        }
        
        public static string UI_InvalidFLCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidFLCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidLinearityQCFileBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidLinearityQCFileBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidLinearityQCVialBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidLinearityQCVialBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidLiquidQCFileBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidLiquidQCFileBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidLiquidQCVialBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidLiquidQCVialBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidODCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidODCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidOperatorIDBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidOperatorIDBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidOperatorPatientIDBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidOperatorPatientIDBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidPatientIDBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidPatientIDBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidPseudoCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidPseudoCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_InvalidTiltCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_InvalidTiltCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_IPv4Address {
            get {
                return ResourceManager.GetString("UI_IPv4Address", resourceCulture);
            }
        }
        
        public static string UI_IPv4AddressLabel {
            get {
                return ResourceManager.GetString("UI_IPv4AddressLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4AddressSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4AddressSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4AddressTitle {
            get {
                return ResourceManager.GetString("UI_IPv4AddressTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4AdvancedSettings {
            get {
                return ResourceManager.GetString("UI_IPv4AdvancedSettings", resourceCulture);
            }
        }
        
        public static string UI_IPv4AdvancedSettingsTitle {
            get {
                return ResourceManager.GetString("UI_IPv4AdvancedSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4AlternateDNS {
            get {
                return ResourceManager.GetString("UI_IPv4AlternateDNS", resourceCulture);
            }
        }
        
        public static string UI_IPv4AlternateDNSLabel {
            get {
                return ResourceManager.GetString("UI_IPv4AlternateDNSLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4AlternateDNSSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4AlternateDNSSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4AlternateDNSTitle {
            get {
                return ResourceManager.GetString("UI_IPv4AlternateDNSTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4Defaultgateway {
            get {
                return ResourceManager.GetString("UI_IPv4Defaultgateway", resourceCulture);
            }
        }
        
        public static string UI_IPv4DefaultgatewayLabel {
            get {
                return ResourceManager.GetString("UI_IPv4DefaultgatewayLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4DefaultgatewaySubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DefaultgatewaySubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4DefaultgatewayTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DefaultgatewayTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4DHCPStatus {
            get {
                return ResourceManager.GetString("UI_IPv4DHCPStatus", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSappendsuffix {
            get {
                return ResourceManager.GetString("UI_IPv4DNSappendsuffix", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSappendsuffixLabel {
            get {
                return ResourceManager.GetString("UI_IPv4DNSappendsuffixLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSappendsuffixSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DNSappendsuffixSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSappendsuffixTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DNSappendsuffixTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSsuffix {
            get {
                return ResourceManager.GetString("UI_IPv4DNSsuffix", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSsuffixLabel {
            get {
                return ResourceManager.GetString("UI_IPv4DNSsuffixLabel", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSsuffixSubTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DNSsuffixSubTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4DNSsuffixTitle {
            get {
                return ResourceManager.GetString("UI_IPv4DNSsuffixTitle", resourceCulture);
            }
        }
        
        public static string UI_IPv4Interfacemetric {
            get {
                return ResourceManager.GetString("UI_IPv4Interfacemetric", resourceCulture);
            }
        }
        
        public static string UI_IPv4LMHOSTSlookup {
            get {
                return ResourceManager.GetString("UI_IPv4LMHOSTSlookup", resourceCulture);
            }
        }
        
        public static string UI_IPv4NetBIOSsetting {
            get {
                return ResourceManager.GetString("UI_IPv4NetBIOSsetting", resourceCulture);
            }
        }
        
        public static string UI_IPv4NetBIOSsettingDefault {
            get {
                return ResourceManager.GetString("UI_IPv4NetBIOSsettingDefault", resourceCulture);
            }
        }
        
        public static string UI_IPv4NetBIOSsettingDisableNetBIOSoverTCPIP {
            get {
                return ResourceManager.GetString("UI_IPv4NetBIOSsettingDisableNetBIOSoverTCPIP", resourceCulture);
            }
        }
        
        public static string UI_IPv4NetBIOSsettingEnableNetBIOSoverTCPIP {
            get {
                return ResourceManager.GetString("UI_IPv4NetBIOSsettingEnableNetBIOSoverTCPIP", resourceCulture);
            }
        }
        
        public static string UI_IPv4PreferredDNS {
            get {
                return ResourceManager.GetString("UI_IPv4PreferredDNS", resourceCulture);
            }
        }
        
        public static string UI_IPv4PreferredDNSLabel {
            get {
                return ResourceManager.GetString("UI_IPv4PreferredDNSLabel", resourceCulture);
            }
        }
    }
}
