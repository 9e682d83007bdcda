namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string UI_DiskFullReminderCondition {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderCondition", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderConditionButton {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderConditionButton", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderSettings {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderSettings", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderSettings_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderSettings_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderSettingsButton {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderSettingsButton", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderStatus {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderStatus", resourceCulture);
            }
        }
        
        public static string UI_DiskFullReminderStatusTitle {
            get {
                return ResourceManager.GetString("UI_DiskFullReminderStatusTitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullWarningSettingsSummary {
            get {
                return ResourceManager.GetString("UI_DiskFullWarningSettingsSummary", resourceCulture);
            }
        }
        
        public static string UI_Doctor {
            get {
                return ResourceManager.GetString("UI_Doctor", resourceCulture);
            }
        }
        
        public static string UI_DoctorFirstName {
            get {
                return ResourceManager.GetString("UI_DoctorFirstName", resourceCulture);
            }
        }
        
        public static string UI_DoctorLastName {
            get {
                return ResourceManager.GetString("UI_DoctorLastName", resourceCulture);
            }
        }
        
        public static string UI_DoctorMiddleName {
            get {
                return ResourceManager.GetString("UI_DoctorMiddleName", resourceCulture);
            }
        }
        
        public static string UI_DoctorTitle {
            get {
                return ResourceManager.GetString("UI_DoctorTitle", resourceCulture);
            }
        }
        
        public static string UI_Done {
            get {
                return ResourceManager.GetString("UI_Done", resourceCulture);
            }
        }
        
        public static string UI_DoNothing {
            get {
                return ResourceManager.GetString("UI_DoNothing", resourceCulture);
            }
        }
        
        public static string UI_Draw_DateTime {
            get {
                return ResourceManager.GetString("UI_Draw_DateTime", resourceCulture);
            }
        }
        
        public static string UI_DrawDate {
            get {
                return ResourceManager.GetString("UI_DrawDate", resourceCulture);
            }
        }
        
        public static string UI_DrawDateCanNotBeEmpty {
            get {
                return ResourceManager.GetString("UI_DrawDateCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string UI_DrawDateIsInvalid {
            get {
                return ResourceManager.GetString("UI_DrawDateIsInvalid", resourceCulture);
            }
        }
        
        public static string UI_DrawTime {
            get {
                return ResourceManager.GetString("UI_DrawTime", resourceCulture);
            }
        }
        
        public static string UI_DrawTimeEntryRequired {
            get {
                return ResourceManager.GetString("UI_DrawTimeEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_DrawTimeEntryStatus {
            get {
                return ResourceManager.GetString("UI_DrawTimeEntryStatus", resourceCulture);
            }
        }
        
        public static string UI_DualTransport {
            get {
                return ResourceManager.GetString("UI_DualTransport", resourceCulture);
            }
        }
        
        public static string UI_DuplicateLotNumber {
            get {
                return ResourceManager.GetString("UI_DuplicateLotNumber", resourceCulture);
            }
        }
        
        public static string UI_DuplicateVailNumber {
            get {
                return ResourceManager.GetString("UI_DuplicateVailNumber", resourceCulture);
            }
        }
        
        public static string UI_DuplicateWholeBloodName {
            get {
                return ResourceManager.GetString("UI_DuplicateWholeBloodName", resourceCulture);
            }
        }
        
        public static string UI_Dutch {
            get {
                return ResourceManager.GetString("UI_Dutch", resourceCulture);
            }
        }
        
        public static string UI_Edit {
            get {
                return ResourceManager.GetString("UI_Edit", resourceCulture);
            }
        }
        
        public static string UI_EDIT_CAL_VER_FILE_SETTINGS {
            get {
                return ResourceManager.GetString("UI_EDIT_CAL_VER_FILE_SETTINGS", resourceCulture);
            }
        }
        
        public static string UI_Edit_CalVer {
            get {
                return ResourceManager.GetString("UI_Edit_CalVer", resourceCulture);
            }
        }
        
        public static string UI_Edit_CalVerFile {
            get {
                return ResourceManager.GetString("UI_Edit_CalVerFile", resourceCulture);
            }
        }
        
        public static string UI_Edit_Linearity {
            get {
                return ResourceManager.GetString("UI_Edit_Linearity", resourceCulture);
            }
        }
        
        public static string UI_Edit_Linearity_Set {
            get {
                return ResourceManager.GetString("UI_Edit_Linearity_Set", resourceCulture);
            }
        }
        
        public static string UI_Edit_Linearity_Set_File_Settings {
            get {
                return ResourceManager.GetString("UI_Edit_Linearity_Set_File_Settings", resourceCulture);
            }
        }
        
        public static string UI_Edit_Liquid_QC {
            get {
                return ResourceManager.GetString("UI_Edit_Liquid_QC", resourceCulture);
            }
        }
        
        public static string UI_EDIT_LIQUID_QC_FILE_SETTINGS {
            get {
                return ResourceManager.GetString("UI_EDIT_LIQUID_QC_FILE_SETTINGS", resourceCulture);
            }
        }
        
        public static string UI_Edit_QC_File {
            get {
                return ResourceManager.GetString("UI_Edit_QC_File", resourceCulture);
            }
        }
        
        public static string UI_Edit_QC_Files {
            get {
                return ResourceManager.GetString("UI_Edit_QC_Files", resourceCulture);
            }
        }
        
        public static string UI_Edit_ReportableUnits {
            get {
                return ResourceManager.GetString("UI_Edit_ReportableUnits", resourceCulture);
            }
        }
        
        public static string UI_Edit_WholeBlodd {
            get {
                return ResourceManager.GetString("UI_Edit_WholeBlodd", resourceCulture);
            }
        }
        
        public static string UI_Edit_WholeBloddFile_Settings {
            get {
                return ResourceManager.GetString("UI_Edit_WholeBloddFile_Settings", resourceCulture);
            }
        }
        
        public static string UI_EditAnalytes {
            get {
                return ResourceManager.GetString("UI_EditAnalytes", resourceCulture);
            }
        }
        
        public static string UI_EditAutoPanelSettings_Subtitle {
            get {
                return ResourceManager.GetString("UI_EditAutoPanelSettings_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EditDeviceName {
            get {
                return ResourceManager.GetString("UI_EditDeviceName", resourceCulture);
            }
        }
        
        public static string UI_EditExisting_Linearity {
            get {
                return ResourceManager.GetString("UI_EditExisting_Linearity", resourceCulture);
            }
        }
        
        public static string UI_EditExisting_QC_Files {
            get {
                return ResourceManager.GetString("UI_EditExisting_QC_Files", resourceCulture);
            }
        }
        
        public static string UI_EditHibernationInactivity {
            get {
                return ResourceManager.GetString("UI_EditHibernationInactivity", resourceCulture);
            }
        }
        
        public static string UI_EditLogoutInactivity {
            get {
                return ResourceManager.GetString("UI_EditLogoutInactivity", resourceCulture);
            }
        }
        
        public static string UI_EditOperatorOptions_MenuSubText {
            get {
                return ResourceManager.GetString("UI_EditOperatorOptions_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_Analytes {
            get {
                return ResourceManager.GetString("UI_EditPanel_Analytes", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_AnalytesSubText {
            get {
                return ResourceManager.GetString("UI_EditPanel_AnalytesSubText", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_AnalyteStatus {
            get {
                return ResourceManager.GetString("UI_EditPanel_AnalyteStatus", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_AnalyteTab {
            get {
                return ResourceManager.GetString("UI_EditPanel_AnalyteTab", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_AskDeletePanel {
            get {
                return ResourceManager.GetString("UI_EditPanel_AskDeletePanel", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_ChangeOpLog {
            get {
                return ResourceManager.GetString("UI_EditPanel_ChangeOpLog", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_DeleteOpLog {
            get {
                return ResourceManager.GetString("UI_EditPanel_DeleteOpLog", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_DeletePanel {
            get {
                return ResourceManager.GetString("UI_EditPanel_DeletePanel", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_EditAnalytes {
            get {
                return ResourceManager.GetString("UI_EditPanel_EditAnalytes", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_EditValues {
            get {
                return ResourceManager.GetString("UI_EditPanel_EditValues", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_Name {
            get {
                return ResourceManager.GetString("UI_EditPanel_Name", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_NewOpLog {
            get {
                return ResourceManager.GetString("UI_EditPanel_NewOpLog", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_Review {
            get {
                return ResourceManager.GetString("UI_EditPanel_Review", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_SelectAnalytesButtonText {
            get {
                return ResourceManager.GetString("UI_EditPanel_SelectAnalytesButtonText", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_Subtitle {
            get {
                return ResourceManager.GetString("UI_EditPanel_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EditPanel_SummaryTab {
            get {
                return ResourceManager.GetString("UI_EditPanel_SummaryTab", resourceCulture);
            }
        }
        
        public static string UI_EditPanelName_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_EditPanelName_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_EditPowerSaveInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_EditPowerSaveInactivityTimeout", resourceCulture);
            }
        }
        
        public static string UI_EditPowerSaveMode {
            get {
                return ResourceManager.GetString("UI_EditPowerSaveMode", resourceCulture);
            }
        }
        
        public static string UI_EditScheduleDataManagerSynch {
            get {
                return ResourceManager.GetString("UI_EditScheduleDataManagerSynch", resourceCulture);
            }
        }
        
        public static string UI_EditScheduleDataManagerSynchEditLabel {
            get {
                return ResourceManager.GetString("UI_EditScheduleDataManagerSynchEditLabel", resourceCulture);
            }
        }
        
        public static string UI_EditScreenSaverInactivity {
            get {
                return ResourceManager.GetString("UI_EditScreenSaverInactivity", resourceCulture);
            }
        }
        
        public static string UI_Enabled {
            get {
                return ResourceManager.GetString("UI_Enabled", resourceCulture);
            }
        }
        
        public static string UI_EnabledAnalyteCheckRanges {
            get {
                return ResourceManager.GetString("UI_EnabledAnalyteCheckRanges", resourceCulture);
            }
        }
        
        public static string UI_End {
            get {
                return ResourceManager.GetString("UI_End", resourceCulture);
            }
        }
        
        public static string UI_End_Data_Date {
            get {
                return ResourceManager.GetString("UI_End_Data_Date", resourceCulture);
            }
        }
        
        public static string UI_EndAge {
            get {
                return ResourceManager.GetString("UI_EndAge", resourceCulture);
            }
        }
        
        public static string UI_EndAgeDays {
            get {
                return ResourceManager.GetString("UI_EndAgeDays", resourceCulture);
            }
        }
        
        public static string UI_EndAgeMonths {
            get {
                return ResourceManager.GetString("UI_EndAgeMonths", resourceCulture);
            }
        }
        
        public static string UI_EndAgeYears {
            get {
                return ResourceManager.GetString("UI_EndAgeYears", resourceCulture);
            }
        }
        
        public static string UI_EndDate {
            get {
                return ResourceManager.GetString("UI_EndDate", resourceCulture);
            }
        }
        
        public static string UI_EndDateColon {
            get {
                return ResourceManager.GetString("UI_EndDateColon", resourceCulture);
            }
        }
        
        public static string UI_EnglishUnitedKingdom {
            get {
                return ResourceManager.GetString("UI_EnglishUnitedKingdom", resourceCulture);
            }
        }
        
        public static string UI_EnglishUnitedStates {
            get {
                return ResourceManager.GetString("UI_EnglishUnitedStates", resourceCulture);
            }
        }
        
        public static string UI_EnhancedPatientID {
            get {
                return ResourceManager.GetString("UI_EnhancedPatientID", resourceCulture);
            }
        }
        
        public static string UI_Enter_Linearity_Manually {
            get {
                return ResourceManager.GetString("UI_Enter_Linearity_Manually", resourceCulture);
            }
        }
        
        public static string UI_Enter_QC_Manually {
            get {
                return ResourceManager.GetString("UI_Enter_QC_Manually", resourceCulture);
            }
        }
        
        public static string UI_Enter_Valid_Data {
            get {
                return ResourceManager.GetString("UI_Enter_Valid_Data", resourceCulture);
            }
        }
        
        public static string UI_Enter_Vial_Manually {
            get {
                return ResourceManager.GetString("UI_Enter_Vial_Manually", resourceCulture);
            }
        }
        
        public static string UI_EnterBirthdate {
            get {
                return ResourceManager.GetString("UI_EnterBirthdate", resourceCulture);
            }
        }
        
        public static string UI_EnterBirthDate_Subtitle {
            get {
                return ResourceManager.GetString("UI_EnterBirthDate_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EnterDateRange {
            get {
                return ResourceManager.GetString("UI_EnterDateRange", resourceCulture);
            }
        }
        
        public static string UI_EnterDateRange_Subtitle {
            get {
                return ResourceManager.GetString("UI_EnterDateRange_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EnterLastName {
            get {
                return ResourceManager.GetString("UI_EnterLastName", resourceCulture);
            }
        }
        
        public static string UI_EnterLotNumber {
            get {
                return ResourceManager.GetString("UI_EnterLotNumber", resourceCulture);
            }
        }
        
        public static string UI_EnterName {
            get {
                return ResourceManager.GetString("UI_EnterName", resourceCulture);
            }
        }
        
        public static string UI_EnterOperatorID_Subtitle {
            get {
                return ResourceManager.GetString("UI_EnterOperatorID_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EnterOtherTest_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_EnterOtherTest_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_EnterPatientID {
            get {
                return ResourceManager.GetString("UI_EnterPatientID", resourceCulture);
            }
        }
        
        public static string UI_EnterPatientID_Subtitle {
            get {
                return ResourceManager.GetString("UI_EnterPatientID_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EnterPatientName_Subtitle {
            get {
                return ResourceManager.GetString("UI_EnterPatientName_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_EnterPhysician {
            get {
                return ResourceManager.GetString("UI_EnterPhysician", resourceCulture);
            }
        }
        
        public static string UI_EnterQCFile {
            get {
                return ResourceManager.GetString("UI_EnterQCFile", resourceCulture);
            }
        }
        
        public static string UI_EnterQCLevel {
            get {
                return ResourceManager.GetString("UI_EnterQCLevel", resourceCulture);
            }
        }
        
        public static string UI_EnterQCResult {
            get {
                return ResourceManager.GetString("UI_EnterQCResult", resourceCulture);
            }
        }
        
        public static string UI_EnterSymbologyInformation {
            get {
                return ResourceManager.GetString("UI_EnterSymbologyInformation", resourceCulture);
            }
        }
        
        public static string UI_EnterTestDate {
            get {
                return ResourceManager.GetString("UI_EnterTestDate", resourceCulture);
            }
        }
        
        public static string UI_EnterTestPanel {
            get {
                return ResourceManager.GetString("UI_EnterTestPanel", resourceCulture);
            }
        }
        
        public static string UI_Error_NoSavedData {
            get {
                return ResourceManager.GetString("UI_Error_NoSavedData", resourceCulture);
            }
        }
        
        public static string UI_ErrorCodeFormat {
            get {
                return ResourceManager.GetString("UI_ErrorCodeFormat", resourceCulture);
            }
        }
        
        public static string UI_ErrorCodePrefix {
            get {
                return ResourceManager.GetString("UI_ErrorCodePrefix", resourceCulture);
            }
        }
        
        public static string UI_Exit {
            get {
                return ResourceManager.GetString("UI_Exit", resourceCulture);
            }
        }
        
        public static string UI_Expdate {
            get {
                return ResourceManager.GetString("UI_Expdate", resourceCulture);
            }
        }
        
        public static string UI_ExpDate_NotAvailable {
            get {
                return ResourceManager.GetString("UI_ExpDate_NotAvailable", resourceCulture);
            }
        }
        
        public static string UI_ExpectedLimit {
            get {
                return ResourceManager.GetString("UI_ExpectedLimit", resourceCulture);
            }
        }
        
        public static string UI_ExpectedMean {
            get {
                return ResourceManager.GetString("UI_ExpectedMean", resourceCulture);
            }
        }
        
        public static string UI_ExpirationDate {
            get {
                return ResourceManager.GetString("UI_ExpirationDate", resourceCulture);
            }
        }
        
        public static string UI_ExpirationDateCanNotBeEmpty {
            get {
                return ResourceManager.GetString("UI_ExpirationDateCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string UI_ExpirationDateColon {
            get {
                return ResourceManager.GetString("UI_ExpirationDateColon", resourceCulture);
            }
        }
        
        public static string UI_ExpirationDateIsInvalid {
            get {
                return ResourceManager.GetString("UI_ExpirationDateIsInvalid", resourceCulture);
            }
        }
        
        public static string UI_ExpirationDateIsMissingOrIncorrect {
            get {
                return ResourceManager.GetString("UI_ExpirationDateIsMissingOrIncorrect", resourceCulture);
            }
        }
        
        public static string UI_ExpiredCartridgeLotLockoutAction {
            get {
                return ResourceManager.GetString("UI_ExpiredCartridgeLotLockoutAction", resourceCulture);
            }
        }
        
        public static string UI_ExpiredLotLockoutFromTesting {
            get {
                return ResourceManager.GetString("UI_ExpiredLotLockoutFromTesting", resourceCulture);
            }
        }
        
        public static string UI_ExpiredLotWarnBeforeTesting {
            get {
                return ResourceManager.GetString("UI_ExpiredLotWarnBeforeTesting", resourceCulture);
            }
        }
        
        public static string UI_ExpiredOn {
            get {
                return ResourceManager.GetString("UI_ExpiredOn", resourceCulture);
            }
        }
        
        public static string UI_ExpiredOnDate {
            get {
                return ResourceManager.GetString("UI_ExpiredOnDate", resourceCulture);
            }
        }
        
        public static string UI_ExpiresOn {
            get {
                return ResourceManager.GetString("UI_ExpiresOn", resourceCulture);
            }
        }
        
        public static string UI_ExpiresOnDate {
            get {
                return ResourceManager.GetString("UI_ExpiresOnDate", resourceCulture);
            }
        }
        
        public static string UI_Export {
            get {
                return ResourceManager.GetString("UI_Export", resourceCulture);
            }
        }
        
        public static string UI_Export_Alerts {
            get {
                return ResourceManager.GetString("UI_Export_Alerts", resourceCulture);
            }
        }
        
        public static string UI_Export_Annotations {
            get {
                return ResourceManager.GetString("UI_Export_Annotations", resourceCulture);
            }
        }
        
        public static string UI_Export_Canceled {
            get {
                return ResourceManager.GetString("UI_Export_Canceled", resourceCulture);
            }
        }
        
        public static string UI_Export_CartridgeLot {
            get {
                return ResourceManager.GetString("UI_Export_CartridgeLot", resourceCulture);
            }
        }
        
        public static string UI_Export_CartridgeLot_Completed {
            get {
                return ResourceManager.GetString("UI_Export_CartridgeLot_Completed", resourceCulture);
            }
        }
        
        public static string UI_Export_CartridgeLot_Failed {
            get {
                return ResourceManager.GetString("UI_Export_CartridgeLot_Failed", resourceCulture);
            }
        }
        
        public static string UI_Export_Complete {
            get {
                return ResourceManager.GetString("UI_Export_Complete", resourceCulture);
            }
        }
        
        public static string UI_Export_ConnectivityLogs {
            get {
                return ResourceManager.GetString("UI_Export_ConnectivityLogs", resourceCulture);
            }
        }
        
        public static string UI_Export_Failed {
            get {
                return ResourceManager.GetString("UI_Export_Failed", resourceCulture);
            }
        }
        
        public static string UI_Export_OperationLogs {
            get {
                return ResourceManager.GetString("UI_Export_OperationLogs", resourceCulture);
            }
        }
        
        public static string UI_Export_Operators {
            get {
                return ResourceManager.GetString("UI_Export_Operators", resourceCulture);
            }
        }
        
        public static string UI_Export_Operators_Completed {
            get {
                return ResourceManager.GetString("UI_Export_Operators_Completed", resourceCulture);
            }
        }
        
        public static string UI_Export_Operators_Failed {
            get {
                return ResourceManager.GetString("UI_Export_Operators_Failed", resourceCulture);
            }
        }
        
        public static string UI_Export_Progress {
            get {
                return ResourceManager.GetString("UI_Export_Progress", resourceCulture);
            }
        }
        
        public static string UI_Export_Started {
            get {
                return ResourceManager.GetString("UI_Export_Started", resourceCulture);
            }
        }
        
        public static string UI_Export_SystemStatus {
            get {
                return ResourceManager.GetString("UI_Export_SystemStatus", resourceCulture);
            }
        }
        
        public static string UI_Export_TestRecords_Progress {
            get {
                return ResourceManager.GetString("UI_Export_TestRecords_Progress", resourceCulture);
            }
        }
        
        public static string UI_Export_TestRecords_Started {
            get {
                return ResourceManager.GetString("UI_Export_TestRecords_Started", resourceCulture);
            }
        }
        
        public static string UI_Export_Tests {
            get {
                return ResourceManager.GetString("UI_Export_Tests", resourceCulture);
            }
        }
        
        public static string UI_ExportDataFormat {
            get {
                return ResourceManager.GetString("UI_ExportDataFormat", resourceCulture);
            }
        }
        
        public static string UI_ExportDataLocation {
            get {
                return ResourceManager.GetString("UI_ExportDataLocation", resourceCulture);
            }
        }
        
        public static string UI_ExportLocationSubTitle {
            get {
                return ResourceManager.GetString("UI_ExportLocationSubTitle", resourceCulture);
            }
        }
        
        public static string UI_ExportLog {
            get {
                return ResourceManager.GetString("UI_ExportLog", resourceCulture);
            }
        }
        
        public static string UI_ExportSettings {
            get {
                return ResourceManager.GetString("UI_ExportSettings", resourceCulture);
            }
        }
        
        public static string UI_ExportTerseAlert {
            get {
                return ResourceManager.GetString("UI_ExportTerseAlert", resourceCulture);
            }
        }
        
        public static string UI_ExportTerseLog {
            get {
                return ResourceManager.GetString("UI_ExportTerseLog", resourceCulture);
            }
        }
        
        public static string UI_ExportTerseMaintenanceLog {
            get {
                return ResourceManager.GetString("UI_ExportTerseMaintenanceLog", resourceCulture);
            }
        }
        
        public static string UI_ExportVerboseAlert {
            get {
                return ResourceManager.GetString("UI_ExportVerboseAlert", resourceCulture);
            }
        }
        
        public static string UI_ExportVerboseLog {
            get {
                return ResourceManager.GetString("UI_ExportVerboseLog", resourceCulture);
            }
        }
        
        public static string UI_ExportVerboseMaintenanceLog {
            get {
                return ResourceManager.GetString("UI_ExportVerboseMaintenanceLog", resourceCulture);
            }
        }
        
        public static string UI_ExternalGunScannerStatus {
            get {
                return ResourceManager.GetString("UI_ExternalGunScannerStatus", resourceCulture);
            }
        }
        
        public static string UI_ExternalPdaScannerStatus {
            get {
                return ResourceManager.GetString("UI_ExternalPdaScannerStatus", resourceCulture);
            }
        }
        
        public static string UI_ExternalScanner {
            get {
                return ResourceManager.GetString("UI_ExternalScanner", resourceCulture);
            }
        }
        
        public static string UI_ExternalSimulatorDataResultDisplayMode {
            get {
                return ResourceManager.GetString("UI_ExternalSimulatorDataResultDisplayMode", resourceCulture);
            }
        }
        
        public static string UI_F_EXIST_NO_CHNAGED {
            get {
                return ResourceManager.GetString("UI_F_EXIST_NO_CHNAGED", resourceCulture);
            }
        }
        
        public static string UI_F_NOT_EXIST_NO_SAVED {
            get {
                return ResourceManager.GetString("UI_F_NOT_EXIST_NO_SAVED", resourceCulture);
            }
        }
        
        public static string UI_Factory_settings {
            get {
                return ResourceManager.GetString("UI_Factory_settings", resourceCulture);
            }
        }
        
        public static string UI_Fail {
            get {
                return ResourceManager.GetString("UI_Fail", resourceCulture);
            }
        }
        
        public static string UI_FailedCalVerTests {
            get {
                return ResourceManager.GetString("UI_FailedCalVerTests", resourceCulture);
            }
        }
        
        public static string UI_FailedLinearityTests {
            get {
                return ResourceManager.GetString("UI_FailedLinearityTests", resourceCulture);
            }
        }
        
        public static string UI_FailedLiquidQCTests {
            get {
                return ResourceManager.GetString("UI_FailedLiquidQCTests", resourceCulture);
            }
        }
        
        public static string UI_FailedQC_MenuLink {
            get {
                return ResourceManager.GetString("UI_FailedQC_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_FailedQC_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_FailedQC_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_FailedToCancel {
            get {
                return ResourceManager.GetString("UI_FailedToCancel", resourceCulture);
            }
        }
        
        public static string UI_FailedToCancel_TryAgain {
            get {
                return ResourceManager.GetString("UI_FailedToCancel_TryAgain", resourceCulture);
            }
        }
        
        public static string UI_FailedToChangeBarcodeScanningMode_TrayAgain {
            get {
                return ResourceManager.GetString("UI_FailedToChangeBarcodeScanningMode_TrayAgain", resourceCulture);
            }
        }
        
        public static string UI_FailedToMoveTray_In {
            get {
                return ResourceManager.GetString("UI_FailedToMoveTray_In", resourceCulture);
            }
        }
        
        public static string UI_FailedToMoveTray_Out {
            get {
                return ResourceManager.GetString("UI_FailedToMoveTray_Out", resourceCulture);
            }
        }
        
        public static string UI_FailedToMoveTray_Recovered {
            get {
                return ResourceManager.GetString("UI_FailedToMoveTray_Recovered", resourceCulture);
            }
        }
        
        public static string UI_FailedToMoveTray_Recovered_TrayAgain {
            get {
                return ResourceManager.GetString("UI_FailedToMoveTray_Recovered_TrayAgain", resourceCulture);
            }
        }
        
        public static string UI_FailedToMoveTray_WaitForRecovery {
            get {
                return ResourceManager.GetString("UI_FailedToMoveTray_WaitForRecovery", resourceCulture);
            }
        }
        
        public static string UI_FailedToParkHardware {
            get {
                return ResourceManager.GetString("UI_FailedToParkHardware", resourceCulture);
            }
        }
        
        public static string UI_FailedToParkHardware_Options {
            get {
                return ResourceManager.GetString("UI_FailedToParkHardware_Options", resourceCulture);
            }
        }
        
        public static string UI_FailedToPrint {
            get {
                return ResourceManager.GetString("UI_FailedToPrint", resourceCulture);
            }
        }
        
        public static string UI_FailedToScanBarcode_TryAgain {
            get {
                return ResourceManager.GetString("UI_FailedToScanBarcode_TryAgain", resourceCulture);
            }
        }
        
        public static string UI_FailedToScanCartridgeBarcode {
            get {
                return ResourceManager.GetString("UI_FailedToScanCartridgeBarcode", resourceCulture);
            }
        }
        
        public static string UI_FailedToStart {
            get {
                return ResourceManager.GetString("UI_FailedToStart", resourceCulture);
            }
        }
        
        public static string UI_FailedToStartTest_UnloadCartridge {
            get {
                return ResourceManager.GetString("UI_FailedToStartTest_UnloadCartridge", resourceCulture);
            }
        }
        
        public static string UI_FailedWholeBloodTests {
            get {
                return ResourceManager.GetString("UI_FailedWholeBloodTests", resourceCulture);
            }
        }
        
        public static string UI_FATAL_ERROR_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_FATAL_ERROR_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_FATAL_ERROR_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_FATAL_ERROR_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_Fatal_OperationLogEventVolume {
            get {
                return ResourceManager.GetString("UI_Fatal_OperationLogEventVolume", resourceCulture);
            }
        }
        
        public static string UI_FeatureNotImplemented {
            get {
                return ResourceManager.GetString("UI_FeatureNotImplemented", resourceCulture);
            }
        }
        
        public static string UI_Female {
            get {
                return ResourceManager.GetString("UI_Female", resourceCulture);
            }
        }
        
        public static string UI_File {
            get {
                return ResourceManager.GetString("UI_File", resourceCulture);
            }
        }
        
        public static string UI_File_Deleted {
            get {
                return ResourceManager.GetString("UI_File_Deleted", resourceCulture);
            }
        }
        
        public static string UI_Filter_Options {
            get {
                return ResourceManager.GetString("UI_Filter_Options", resourceCulture);
            }
        }
        
        public static string UI_Filter_Partial_Subtitle {
            get {
                return ResourceManager.GetString("UI_Filter_Partial_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Filter_Results {
            get {
                return ResourceManager.GetString("UI_Filter_Results", resourceCulture);
            }
        }
        
        public static string UI_Filter_Subtitle {
            get {
                return ResourceManager.GetString("UI_Filter_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_FilterList {
            get {
                return ResourceManager.GetString("UI_FilterList", resourceCulture);
            }
        }
        
        public static string UI_Find {
            get {
                return ResourceManager.GetString("UI_Find", resourceCulture);
            }
        }
        
        public static string UI_Find_Patient_Tests {
            get {
                return ResourceManager.GetString("UI_Find_Patient_Tests", resourceCulture);
            }
        }
        
        public static string UI_Find_Tests_Subtitle {
            get {
                return ResourceManager.GetString("UI_Find_Tests_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Finished {
            get {
                return ResourceManager.GetString("UI_Finished", resourceCulture);
            }
        }
    }
}
