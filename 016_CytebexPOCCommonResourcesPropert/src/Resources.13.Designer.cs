namespace Cytebex.POC.Common.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string UI_LinVerQCFailureLockoutMulliganTime {
            get {
                return ResourceManager.GetString("UI_LinVerQCFailureLockoutMulliganTime", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel1 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel1", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel2 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel2", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel3 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel3", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel4 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel4", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel5 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel5", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCFileLevel6 {
            get {
                return ResourceManager.GetString("UI_LinVerQCFileLevel6", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleElapsedTime {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleElapsedTime", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationAction {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationAction", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationLockoutMulliganMode {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationLockoutMulliganMode", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationLockoutMulliganTest {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationLockoutMulliganTest", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationLockoutMulliganTime {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationLockoutMulliganTime", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationLockoutReminder {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationLockoutReminder", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleExpirationReminder {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleExpirationReminder", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleMode {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleMode", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTestInterval {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayGracePeriod {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayGracePeriod", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime1 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime1", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime2 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime2", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime3 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime3", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime4 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime4", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime5 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime5", resourceCulture);
            }
        }
        
        public static string UI_LinVerQCScheduleTimeofDayTime6 {
            get {
                return ResourceManager.GetString("UI_LinVerQCScheduleTimeofDayTime6", resourceCulture);
            }
        }
        
        public static string UI_Liquid_QC {
            get {
                return ResourceManager.GetString("UI_Liquid_QC", resourceCulture);
            }
        }
        
        public static string UI_LIQUID_QC_FILE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("UI_LIQUID_QC_FILE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string UI_Liquid_QC_InProgress {
            get {
                return ResourceManager.GetString("UI_Liquid_QC_InProgress", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC {
            get {
                return ResourceManager.GetString("UI_LiquidQC", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Failed {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Failed", resourceCulture);
            }
        }
        
        public static string UI_LIQUIDQC_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_LIQUIDQC_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Passed {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Passed", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Results {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Results", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Review_Grid_Report {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Review_Grid_Report", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Review_Plot_Report {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Review_Plot_Report", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Review_Report {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Review_Report", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Sample {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Sample", resourceCulture);
            }
        }
        
        public static string UI_LiquidQC_Tests {
            get {
                return ResourceManager.GetString("UI_LiquidQC_Tests", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCDataResultConfig {
            get {
                return ResourceManager.GetString("UI_LiquidQCDataResultConfig", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCDataResultTitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCDataResultTitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureAction {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureAction", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutAction {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutMulliganMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutMulliganMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutMulliganTest {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutMulliganTest", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutMulliganTime {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutMulliganTime", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutOverrideMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutOverrideMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFailureLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCFailureLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFile {
            get {
                return ResourceManager.GetString("UI_LiquidQCFile", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFileEmptyNamePrompt {
            get {
                return ResourceManager.GetString("UI_LiquidQCFileEmptyNamePrompt", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFileList {
            get {
                return ResourceManager.GetString("UI_LiquidQCFileList", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFileSetup {
            get {
                return ResourceManager.GetString("UI_LiquidQCFileSetup", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFileSetupExitPromopt {
            get {
                return ResourceManager.GetString("UI_LiquidQCFileSetupExitPromopt", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCFileSpaceNamePrompt {
            get {
                return ResourceManager.GetString("UI_LiquidQCFileSpaceNamePrompt", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLevelRequirements {
            get {
                return ResourceManager.GetString("UI_LiquidQCLevelRequirements", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLevelRequirements_Subtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLevelRequirements_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCList_DataReviewMenuLink {
            get {
                return ResourceManager.GetString("UI_LiquidQCList_DataReviewMenuLink", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutActionSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutFailureSummary {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutFailureSummary", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutFailureTitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutFailureTitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutLevelRequirmentsSummary {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutLevelRequirmentsSummary", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutModeSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutModeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutReminderSummary {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutReminderSummary", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutScheduleSummary {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutScheduleSummary", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutSettingsSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutSettingsSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutSettingsSummary {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutSettingsSummary", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTestOverride {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTestOverride", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTestOverrideButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTestOverrideButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTestOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTestOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDayFiveSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDayFiveSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDayFourSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDayFourSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDayOneSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDayOneSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDaySixSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDaySixSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDaySubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDaySubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDayThreeSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDayThreeSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOfDayTwoSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOfDayTwoSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOverride {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOverride", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOverrideButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOverrideButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCLockoutTimeOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCLockoutTimeOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCMenuLink {
            get {
                return ResourceManager.GetString("UI_LiquidQCMenuLink", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderStatus {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderStatus", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTestInterval {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTestIntervalButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTestIntervalButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTestIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTestIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTimeInterval {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTimeIntervalButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTimeIntervalButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTimeIntervalSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTimeIntervalSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReminderTitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCReminderTitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCResultDisplayRangeStatus {
            get {
                return ResourceManager.GetString("UI_LiquidQCResultDisplayRangeStatus", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCResultDisplayUnitStatus {
            get {
                return ResourceManager.GetString("UI_LiquidQCResultDisplayUnitStatus", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCReviewSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCReviewSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleElapsedTime {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleElapsedTime", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationAction {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationAction", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationLockoutMulliganMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationLockoutMulliganMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationLockoutMulliganTest {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationLockoutMulliganTest", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationLockoutMulliganTime {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationLockoutMulliganTime", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationLockoutReminder {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationLockoutReminder", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleExpirationReminder {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleExpirationReminder", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutAction {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutSettings {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutSettingsTitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutTestInterval {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutTestIntervalButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutTestIntervalButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutTimeInterval {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutTimeInterval", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutTimeIntervalButton {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutTimeIntervalButton", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleLockoutTimeOfDay {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleLockoutTimeOfDay", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleMode {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleMode", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleReminderSettings {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleReminderSettings", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleReminderSubtitle {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleReminderSubtitle", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTestInterval {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTestInterval", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayGracePeriod {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayGracePeriod", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime1 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime1", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime2 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime2", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime3 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime3", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime4 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime4", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime5 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime5", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCScheduleTimeofDayTime6 {
            get {
                return ResourceManager.GetString("UI_LiquidQCScheduleTimeofDayTime6", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCTest_DataAquisitionMenuLink {
            get {
                return ResourceManager.GetString("UI_LiquidQCTest_DataAquisitionMenuLink", resourceCulture);
            }
        }
        
        public static string UI_LiquidQCTestingSettings {
            get {
                return ResourceManager.GetString("UI_LiquidQCTestingSettings", resourceCulture);
            }
        }
        
        public static string UI_LISASTMAdvancedSettingsMenuView {
            get {
                return ResourceManager.GetString("UI_LISASTMAdvancedSettingsMenuView", resourceCulture);
            }
        }
        
        public static string UI_LISASTMBaudrate {
            get {
                return ResourceManager.GetString("UI_LISASTMBaudrate", resourceCulture);
            }
        }
        
        public static string UI_LISASTMCommunicationsPortNumber {
            get {
                return ResourceManager.GetString("UI_LISASTMCommunicationsPortNumber", resourceCulture);
            }
        }
        
        public static string UI_LISASTMDataBitsPerChar {
            get {
                return ResourceManager.GetString("UI_LISASTMDataBitsPerChar", resourceCulture);
            }
        }
        
        public static string UI_LISASTMDataBitsPerChar7 {
            get {
                return ResourceManager.GetString("UI_LISASTMDataBitsPerChar7", resourceCulture);
            }
        }
        
        public static string UI_LISASTMDataBitsPerChar8 {
            get {
                return ResourceManager.GetString("UI_LISASTMDataBitsPerChar8", resourceCulture);
            }
        }
        
        public static string UI_LISASTMHostAddress {
            get {
                return ResourceManager.GetString("UI_LISASTMHostAddress", resourceCulture);
            }
        }
        
        public static string UI_LISASTMHostPort {
            get {
                return ResourceManager.GetString("UI_LISASTMHostPort", resourceCulture);
            }
        }
        
        public static string UI_LISASTMLinkType {
            get {
                return ResourceManager.GetString("UI_LISASTMLinkType", resourceCulture);
            }
        }
        
        public static string UI_LISASTMMaximumConnectRetries {
            get {
                return ResourceManager.GetString("UI_LISASTMMaximumConnectRetries", resourceCulture);
            }
        }
        
        public static string UI_LISASTMParity {
            get {
                return ResourceManager.GetString("UI_LISASTMParity", resourceCulture);
            }
        }
        
        public static string UI_LISASTMParityEven {
            get {
                return ResourceManager.GetString("UI_LISASTMParityEven", resourceCulture);
            }
        }
        
        public static string UI_LISASTMParityNone {
            get {
                return ResourceManager.GetString("UI_LISASTMParityNone", resourceCulture);
            }
        }
        
        public static string UI_LISASTMParityOdd {
            get {
                return ResourceManager.GetString("UI_LISASTMParityOdd", resourceCulture);
            }
        }
        
        public static string UI_LISASTMQueryTimeout {
            get {
                return ResourceManager.GetString("UI_LISASTMQueryTimeout", resourceCulture);
            }
        }
        
        public static string UI_LISASTMReceiveTimeout {
            get {
                return ResourceManager.GetString("UI_LISASTMReceiveTimeout", resourceCulture);
            }
        }
        
        public static string UI_LISASTMSendResponseTimeout {
            get {
                return ResourceManager.GetString("UI_LISASTMSendResponseTimeout", resourceCulture);
            }
        }
        
        public static string UI_LISASTMSerialPortSettings {
            get {
                return ResourceManager.GetString("UI_LISASTMSerialPortSettings", resourceCulture);
            }
        }
        
        public static string UI_LISASTMSettings {
            get {
                return ResourceManager.GetString("UI_LISASTMSettings", resourceCulture);
            }
        }
        
        public static string UI_LISASTMSettingsTitle {
            get {
                return ResourceManager.GetString("UI_LISASTMSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_LISASTMStopBitTimes {
            get {
                return ResourceManager.GetString("UI_LISASTMStopBitTimes", resourceCulture);
            }
        }
        
        public static string UI_LISASTMStopBitTimes1 {
            get {
                return ResourceManager.GetString("UI_LISASTMStopBitTimes1", resourceCulture);
            }
        }
        
        public static string UI_LISASTMStopBitTimes2 {
            get {
                return ResourceManager.GetString("UI_LISASTMStopBitTimes2", resourceCulture);
            }
        }
        
        public static string UI_LISASTMTcpIpSettings {
            get {
                return ResourceManager.GetString("UI_LISASTMTcpIpSettings", resourceCulture);
            }
        }
        
        public static string UI_LISASTMTimeBetweenReconnectAttempts {
            get {
                return ResourceManager.GetString("UI_LISASTMTimeBetweenReconnectAttempts", resourceCulture);
            }
        }
        
        public static string UI_LISConnectionSettings {
            get {
                return ResourceManager.GetString("UI_LISConnectionSettings", resourceCulture);
            }
        }
        
        public static string UI_LISConnectionSettingsTitle {
            get {
                return ResourceManager.GetString("UI_LISConnectionSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_LISConnectionTimeout {
            get {
                return ResourceManager.GetString("UI_LISConnectionTimeout", resourceCulture);
            }
        }
        
        public static string UI_LISConnectivityMonitor_MenuLink {
            get {
                return ResourceManager.GetString("UI_LISConnectivityMonitor_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_LISConnectivityMonitor_Subtitle {
            get {
                return ResourceManager.GetString("UI_LISConnectivityMonitor_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_LISConnectorInterface {
            get {
                return ResourceManager.GetString("UI_LISConnectorInterface", resourceCulture);
            }
        }
        
        public static string UI_LISConnectorInterfaceSubTitle {
            get {
                return ResourceManager.GetString("UI_LISConnectorInterfaceSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LISConnectorInterfaceTitle {
            get {
                return ResourceManager.GetString("UI_LISConnectorInterfaceTitle", resourceCulture);
            }
        }
        
        public static string UI_LISDelimiters {
            get {
                return ResourceManager.GetString("UI_LISDelimiters", resourceCulture);
            }
        }
        
        public static string UI_LISDevicePort {
            get {
                return ResourceManager.GetString("UI_LISDevicePort", resourceCulture);
            }
        }
        
        public static string UI_LISDevicePortSubTitle {
            get {
                return ResourceManager.GetString("UI_LISDevicePortSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LISDevicePortTitle {
            get {
                return ResourceManager.GetString("UI_LISDevicePortTitle", resourceCulture);
            }
        }
        
        public static string UI_LISHL7Debug {
            get {
                return ResourceManager.GetString("UI_LISHL7Debug", resourceCulture);
            }
        }
        
        public static string UI_LISHL7delimiters {
            get {
                return ResourceManager.GetString("UI_LISHL7delimiters", resourceCulture);
            }
        }
        
        public static string UI_LISHL7SendRetries {
            get {
                return ResourceManager.GetString("UI_LISHL7SendRetries", resourceCulture);
            }
        }
        
        public static string UI_LISHL7SendTimeout {
            get {
                return ResourceManager.GetString("UI_LISHL7SendTimeout", resourceCulture);
            }
        }
        
        public static string UI_LISHL7Settings {
            get {
                return ResourceManager.GetString("UI_LISHL7Settings", resourceCulture);
            }
        }
        
        public static string UI_LISHL7SettingsTitle {
            get {
                return ResourceManager.GetString("UI_LISHL7SettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_LISHostAddress {
            get {
                return ResourceManager.GetString("UI_LISHostAddress", resourceCulture);
            }
        }
        
        public static string UI_LISHostAddressSubTitle {
            get {
                return ResourceManager.GetString("UI_LISHostAddressSubTitle", resourceCulture);
            }
        }
        
        public static string UI_LISHostAddressTitle {
            get {
                return ResourceManager.GetString("UI_LISHostAddressTitle", resourceCulture);
            }
        }
        
        public static string UI_LISHostConnectionRetryCount {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryCount", resourceCulture);
            }
        }
        
        public static string UI_LISHostConnectionRetryCountLabel {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryCountLabel", resourceCulture);
            }
        }
        
        public static string UI_LISHostConnectionRetryCountSubTitle {
            get {
                return ResourceManager.GetString("UI_LISHostConnectionRetryCountSubTitle", resourceCulture);
            }
        }
    }
}
