namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string UI_AutomaticLiquidQCTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticLiquidQCTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticLiquidQCTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticOperationLogDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticOperationLogDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticOperationLogDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticOperationLogDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientDataAcquisitionAnalyteSelectionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientDataAcquisitionAnalyteSelectionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientTestingPanelStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticPatientTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticPatientTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticProficiencyTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticProficiencyTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticProficiencyTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticProficiencyTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticProficiencyTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticProficiencyTestingPanelStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticProficiencyTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticProficiencyTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticProficiencyTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticProficiencyTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticReportPrintingSettings {
            get {
                return ResourceManager.GetString("UI_AutomaticReportPrintingSettings", resourceCulture);
            }
        }
        
        public static string UI_AutomaticScanImageDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticScanImageDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticTestingPanelSetup {
            get {
                return ResourceManager.GetString("UI_AutomaticTestingPanelSetup", resourceCulture);
            }
        }
        
        public static string UI_AutomaticTestingPanelSetupSubtext {
            get {
                return ResourceManager.GetString("UI_AutomaticTestingPanelSetupSubtext", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodFileDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodFileDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodFileDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodFileDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodTestingPanel {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodTestingPanel", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodTestingPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodTestingPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodTestingPanelStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodTestingPanelStatus", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodTestRecordDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodTestRecordDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_AutomaticWholeBloodTestRecordDeletionStatus {
            get {
                return ResourceManager.GetString("UI_AutomaticWholeBloodTestRecordDeletionStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPanelSelection {
            get {
                return ResourceManager.GetString("UI_AutoPanelSelection", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientID {
            get {
                return ResourceManager.GetString("UI_AutoPatientID", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDPrefix {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDPrefix", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDResetPeriodNumber {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDResetPeriodNumber", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDResetPeriodNumberLabel {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDResetPeriodNumberLabel", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIdResetPeriodTitle {
            get {
                return ResourceManager.GetString("UI_AutoPatientIdResetPeriodTitle", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDResetPeriodType {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDResetPeriodType", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDStartNumber {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDStartNumber", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDStartNumberLabel {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDStartNumberLabel", resourceCulture);
            }
        }
        
        public static string UI_AutoPatientIDStatus {
            get {
                return ResourceManager.GetString("UI_AutoPatientIDStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintCalVerDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintCalVerDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintLinearitySetDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintLinearitySetDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintLiquidQCDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintLiquidQCDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintPatientDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintPatientDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintProficiencyDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintProficiencyDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoPrintWholeBloodDataReportStatus {
            get {
                return ResourceManager.GetString("UI_AutoPrintWholeBloodDataReportStatus", resourceCulture);
            }
        }
        
        public static string UI_AutoSendTestResultsDelay {
            get {
                return ResourceManager.GetString("UI_AutoSendTestResultsDelay", resourceCulture);
            }
        }
        
        public static string UI_Back {
            get {
                return ResourceManager.GetString("UI_Back", resourceCulture);
            }
        }
        
        public static string UI_Backup_Complete {
            get {
                return ResourceManager.GetString("UI_Backup_Complete", resourceCulture);
            }
        }
        
        public static string UI_Backup_Failed {
            get {
                return ResourceManager.GetString("UI_Backup_Failed", resourceCulture);
            }
        }
        
        public static string UI_Backup_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_Backup_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_Backup_LastBackupTime {
            get {
                return ResourceManager.GetString("UI_Backup_LastBackupTime", resourceCulture);
            }
        }
        
        public static string UI_Backup_MenuLink {
            get {
                return ResourceManager.GetString("UI_Backup_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_Backup_Progress {
            get {
                return ResourceManager.GetString("UI_Backup_Progress", resourceCulture);
            }
        }
        
        public static string UI_Backup_SubText {
            get {
                return ResourceManager.GetString("UI_Backup_SubText", resourceCulture);
            }
        }
        
        public static string UI_BackupConfigurations {
            get {
                return ResourceManager.GetString("UI_BackupConfigurations", resourceCulture);
            }
        }
        
        public static string UI_BackupConfigurationsOptionSummary {
            get {
                return ResourceManager.GetString("UI_BackupConfigurationsOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_BackupLocation {
            get {
                return ResourceManager.GetString("UI_BackupLocation", resourceCulture);
            }
        }
        
        public static string UI_BackupLocationSubTitle {
            get {
                return ResourceManager.GetString("UI_BackupLocationSubTitle", resourceCulture);
            }
        }
        
        public static string UI_BackupMessage {
            get {
                return ResourceManager.GetString("UI_BackupMessage", resourceCulture);
            }
        }
        
        public static string UI_BackupRunning {
            get {
                return ResourceManager.GetString("UI_BackupRunning", resourceCulture);
            }
        }
        
        public static string UI_Backups_MenuSubText {
            get {
                return ResourceManager.GetString("UI_Backups_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_BARCODE_READER_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_BARCODE_READER_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_BARCODE_READER_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_BARCODE_READER_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_CaptureBarcode {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_CaptureBarcode", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_CaptureImage {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_CaptureImage", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_Subtitle {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_ToHere {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_ToHere", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_ToHereSubtext {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_ToHereSubtext", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_TrayIn {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_TrayIn", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_TrayMid {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_TrayMid", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnostics_TrayOut {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnostics_TrayOut", resourceCulture);
            }
        }
        
        public static string UI_BarcodeDiagnosticsError {
            get {
                return ResourceManager.GetString("UI_BarcodeDiagnosticsError", resourceCulture);
            }
        }
        
        public static string UI_BarcodeEntryOnly {
            get {
                return ResourceManager.GetString("UI_BarcodeEntryOnly", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImage {
            get {
                return ResourceManager.GetString("UI_BarcodeImage", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImage_CannotBeDisplayed {
            get {
                return ResourceManager.GetString("UI_BarcodeImage_CannotBeDisplayed", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImageAcquisitionResolution {
            get {
                return ResourceManager.GetString("UI_BarcodeImageAcquisitionResolution", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImageCaptureStatusTitle {
            get {
                return ResourceManager.GetString("UI_BarcodeImageCaptureStatusTitle", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImageFileDeletionSchedule {
            get {
                return ResourceManager.GetString("UI_BarcodeImageFileDeletionSchedule", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImageNotFound {
            get {
                return ResourceManager.GetString("UI_BarcodeImageNotFound", resourceCulture);
            }
        }
        
        public static string UI_BarcodeImageReviewStatus {
            get {
                return ResourceManager.GetString("UI_BarcodeImageReviewStatus", resourceCulture);
            }
        }
        
        public static string UI_BarcodeScanEventVolume {
            get {
                return ResourceManager.GetString("UI_BarcodeScanEventVolume", resourceCulture);
            }
        }
        
        public static string UI_BarcodeScannerConfigurations {
            get {
                return ResourceManager.GetString("UI_BarcodeScannerConfigurations", resourceCulture);
            }
        }
        
        public static string UI_BarcodeScannerConfigurationsSummary {
            get {
                return ResourceManager.GetString("UI_BarcodeScannerConfigurationsSummary", resourceCulture);
            }
        }
        
        public static string UI_BarcodeScannerNotReady {
            get {
                return ResourceManager.GetString("UI_BarcodeScannerNotReady", resourceCulture);
            }
        }
        
        public static string UI_BasicSearch {
            get {
                return ResourceManager.GetString("UI_BasicSearch", resourceCulture);
            }
        }
        
        public static string UI_BasicSearch_Subtitle {
            get {
                return ResourceManager.GetString("UI_BasicSearch_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_BasicSettings_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_BasicSettings_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_BasicSettings_MenuSubText {
            get {
                return ResourceManager.GetString("UI_BasicSettings_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_Baudrate {
            get {
                return ResourceManager.GetString("UI_Baudrate", resourceCulture);
            }
        }
        
        public static string UI_BDCalibrations_GettingFromSystem {
            get {
                return ResourceManager.GetString("UI_BDCalibrations_GettingFromSystem", resourceCulture);
            }
        }
        
        public static string UI_BDDiagnostics_GettingFromSystem {
            get {
                return ResourceManager.GetString("UI_BDDiagnostics_GettingFromSystem", resourceCulture);
            }
        }
        
        public static string UI_BDPerformanceTests_GettingFromSystem {
            get {
                return ResourceManager.GetString("UI_BDPerformanceTests_GettingFromSystem", resourceCulture);
            }
        }
        
        public static string UI_BDUtility_MenuLink {
            get {
                return ResourceManager.GetString("UI_BDUtility_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_BirthDate {
            get {
                return ResourceManager.GetString("UI_BirthDate", resourceCulture);
            }
        }
        
        public static string UI_BlueToothAdaptor_Inserted {
            get {
                return ResourceManager.GetString("UI_BlueToothAdaptor_Inserted", resourceCulture);
            }
        }
        
        public static string UI_BlueToothAdaptor_Inserted_ShowMacAddress {
            get {
                return ResourceManager.GetString("UI_BlueToothAdaptor_Inserted_ShowMacAddress", resourceCulture);
            }
        }
        
        public static string UI_BlueToothAdaptor_Removed {
            get {
                return ResourceManager.GetString("UI_BlueToothAdaptor_Removed", resourceCulture);
            }
        }
        
        public static string UI_CAL_VER {
            get {
                return ResourceManager.GetString("UI_CAL_VER", resourceCulture);
            }
        }
        
        public static string UI_Cal_Ver_InProgress {
            get {
                return ResourceManager.GetString("UI_Cal_Ver_InProgress", resourceCulture);
            }
        }
        
        public static string UI_Cal_Ver_Setup {
            get {
                return ResourceManager.GetString("UI_Cal_Ver_Setup", resourceCulture);
            }
        }
        
        public static string UI_Calibration_Details {
            get {
                return ResourceManager.GetString("UI_Calibration_Details", resourceCulture);
            }
        }
        
        public static string UI_Calibration_LastRun {
            get {
                return ResourceManager.GetString("UI_Calibration_LastRun", resourceCulture);
            }
        }
        
        public static string UI_Calibration_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_Calibration_MainMenuLink", resourceCulture);
            }
        }
        
        public static string UI_Calibration_Name {
            get {
                return ResourceManager.GetString("UI_Calibration_Name", resourceCulture);
            }
        }
        
        public static string UI_Calibration_Report {
            get {
                return ResourceManager.GetString("UI_Calibration_Report", resourceCulture);
            }
        }
        
        public static string UI_Calibration_Status {
            get {
                return ResourceManager.GetString("UI_Calibration_Status", resourceCulture);
            }
        }
        
        public static string UI_CalibrationMenu_Options_PrintAll {
            get {
                return ResourceManager.GetString("UI_CalibrationMenu_Options_PrintAll", resourceCulture);
            }
        }
        
        public static string UI_CalibrationMenu_Options_RunAll {
            get {
                return ResourceManager.GetString("UI_CalibrationMenu_Options_RunAll", resourceCulture);
            }
        }
        
        public static string UI_Calibrations_And_PerformanceTest {
            get {
                return ResourceManager.GetString("UI_Calibrations_And_PerformanceTest", resourceCulture);
            }
        }
        
        public static string UI_CalibrationsMenu_CalibrationsMenuLink {
            get {
                return ResourceManager.GetString("UI_CalibrationsMenu_CalibrationsMenuLink", resourceCulture);
            }
        }
        
        public static string UI_CalibrationsMenu_CalibrationsMenuLinkSubtext {
            get {
                return ResourceManager.GetString("UI_CalibrationsMenu_CalibrationsMenuLinkSubtext", resourceCulture);
            }
        }
        
        public static string UI_CalibrationsMenu_PerformanceTestsMenuLink {
            get {
                return ResourceManager.GetString("UI_CalibrationsMenu_PerformanceTestsMenuLink", resourceCulture);
            }
        }
        
        public static string UI_CalibrationsMenu_Subtitle {
            get {
                return ResourceManager.GetString("UI_CalibrationsMenu_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_CalibrationVerificationDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_CalibrationVerificationDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_CalibrationView_InstructionsText {
            get {
                return ResourceManager.GetString("UI_CalibrationView_InstructionsText", resourceCulture);
            }
        }
        
        public static string UI_CalibrationView_InstructionsTitle {
            get {
                return ResourceManager.GetString("UI_CalibrationView_InstructionsTitle", resourceCulture);
            }
        }
        
        public static string UI_CalVer {
            get {
                return ResourceManager.GetString("UI_CalVer", resourceCulture);
            }
        }
        
        public static string UI_CALVER_CONTROL_LEVEL_1 {
            get {
                return ResourceManager.GetString("UI_CALVER_CONTROL_LEVEL_1", resourceCulture);
            }
        }
        
        public static string UI_CALVER_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("UI_CALVER_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Failed {
            get {
                return ResourceManager.GetString("UI_CalVer_Failed", resourceCulture);
            }
        }
        
        public static string UI_CALVER_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_CALVER_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_CALVER_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_CALVER_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_CalVer_MenuLink {
            get {
                return ResourceManager.GetString("UI_CalVer_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_CalVer_One_Level {
            get {
                return ResourceManager.GetString("UI_CalVer_One_Level", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Passed {
            get {
                return ResourceManager.GetString("UI_CalVer_Passed", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Required {
            get {
                return ResourceManager.GetString("UI_CalVer_Required", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Results {
            get {
                return ResourceManager.GetString("UI_CalVer_Results", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Review_Report {
            get {
                return ResourceManager.GetString("UI_CalVer_Review_Report", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Sample {
            get {
                return ResourceManager.GetString("UI_CalVer_Sample", resourceCulture);
            }
        }
        
        public static string UI_CalVer_Tests {
            get {
                return ResourceManager.GetString("UI_CalVer_Tests", resourceCulture);
            }
        }
        
        public static string UI_CalVerDataResultConfig {
            get {
                return ResourceManager.GetString("UI_CalVerDataResultConfig", resourceCulture);
            }
        }
        
        public static string UI_CalVerDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_CalVerDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_CalVerDataResultTitle {
            get {
                return ResourceManager.GetString("UI_CalVerDataResultTitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailed_Lockout_Message {
            get {
                return ResourceManager.GetString("UI_CalVerFailed_Lockout_Message", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutAction {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutOverrideMode {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutOverrideMode", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutSettings {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerFailureLockoutTitle {
            get {
                return ResourceManager.GetString("UI_CalVerFailureLockoutTitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerFile {
            get {
                return ResourceManager.GetString("UI_CalVerFile", resourceCulture);
            }
        }
        
        public static string UI_CalVerLevelRequirements {
            get {
                return ResourceManager.GetString("UI_CalVerLevelRequirements", resourceCulture);
            }
        }
        
        public static string UI_CalVerLevelRequirements_Subtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLevelRequirements_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutSettings {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutSettingsSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutSettingsSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutSettingsSummary {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutSettingsSummary", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTestOverride {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTestOverride", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTestOverrideLabel {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTestOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTestOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTestOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTimeOverride {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTimeOverride", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTimeOverrideLabel {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTimeOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerLockoutTimeOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerLockoutTimeOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerMenuLinkSubTitle {
            get {
                return ResourceManager.GetString("UI_CalVerMenuLinkSubTitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerOverdue_Lockout_Message {
            get {
                return ResourceManager.GetString("UI_CalVerOverdue_Lockout_Message", resourceCulture);
            }
        }
        
        public static string UI_CalVerQCReview {
            get {
                return ResourceManager.GetString("UI_CalVerQCReview", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderStatus {
            get {
                return ResourceManager.GetString("UI_CalVerReminderStatus", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTestInterval {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTestInterval", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTestIntervalLabel {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTestIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTimeInterval {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTimeIntervalLabel {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTimeIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerReminderTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerReminderTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_CalVerResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_CalVerResultDisplayReferenceRangeStatus {
            get {
                return ResourceManager.GetString("UI_CalVerResultDisplayReferenceRangeStatus", resourceCulture);
            }
        }
        
        public static string UI_CalVerResultDisplayUnitStatus {
            get {
                return ResourceManager.GetString("UI_CalVerResultDisplayUnitStatus", resourceCulture);
            }
        }
        
        public static string UI_CalVerReviewSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerReviewSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutAction {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutMode {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutMode", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutSettings {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTestInterval {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTestInterval", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTestIntervalLabel {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTestIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTimeInterval {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTimeIntervalLabel {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTimeIntervalLabel", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTimeOfDay {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTimeOfDay", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleLockoutTitle {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleLockoutTitle", resourceCulture);
            }
        }
        
        public static string UI_CalVerScheduleReminderSettings {
            get {
                return ResourceManager.GetString("UI_CalVerScheduleReminderSettings", resourceCulture);
            }
        }
    }
}
