namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string UI_DataAcquisitionMode_PatientID {
            get {
                return ResourceManager.GetString("UI_DataAcquisitionMode_PatientID", resourceCulture);
            }
        }
        
        public static string UI_DataAcquisitionMode_SampleID {
            get {
                return ResourceManager.GetString("UI_DataAcquisitionMode_SampleID", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Insert_Cartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Insert_Cartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Insert_Valid_Cartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Insert_Valid_Cartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_LoadCartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_LoadCartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_Cartridge_PatientDOB {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_Cartridge_PatientDOB", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_Cartridge_PatientDoctor {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_Cartridge_PatientDoctor", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_Cartridge_PatientID {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_Cartridge_PatientID", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_CartridgeDoorClosed {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_CartridgeDoorClosed", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_CartridgeDoorOpened {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_CartridgeDoorOpened", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_CartridgeLoaded {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_CartridgeLoaded", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_InsertCartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_InsertCartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_OpenCartridgeDoor {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_OpenCartridgeDoor", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_RemoveCartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_RemoveCartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_TestComplete {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_TestComplete", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_TestProgress {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_TestProgress", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Patient_TestType {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Patient_TestType", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Subtitle_CartridgeLoaded {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Subtitle_CartridgeLoaded", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_Subtitle_LoadCartridge {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_Subtitle_LoadCartridge", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_TrayIn {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_TrayIn", resourceCulture);
            }
        }
        
        public static string UI_DataAcquistion_TrayOut {
            get {
                return ResourceManager.GetString("UI_DataAcquistion_TrayOut", resourceCulture);
            }
        }
        
        public static string UI_DataAquisition_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_DataAquisition_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_DataAquisition_OPCTestStartLink {
            get {
                return ResourceManager.GetString("UI_DataAquisition_OPCTestStartLink", resourceCulture);
            }
        }
        
        public static string UI_DataEntryRequired {
            get {
                return ResourceManager.GetString("UI_DataEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_DataEntryStatus {
            get {
                return ResourceManager.GetString("UI_DataEntryStatus", resourceCulture);
            }
        }
        
        public static string UI_DataEntryValidation {
            get {
                return ResourceManager.GetString("UI_DataEntryValidation", resourceCulture);
            }
        }
        
        public static string UI_DataExpirationSchedules {
            get {
                return ResourceManager.GetString("UI_DataExpirationSchedules", resourceCulture);
            }
        }
        
        public static string UI_DataExpirationSchedulesScreenTitle {
            get {
                return ResourceManager.GetString("UI_DataExpirationSchedulesScreenTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManager2AdvancedSettingsMenuView {
            get {
                return ResourceManager.GetString("UI_DataManager2AdvancedSettingsMenuView", resourceCulture);
            }
        }
        
        public static string UI_DataManager2SettingsTitle {
            get {
                return ResourceManager.GetString("UI_DataManager2SettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerAdvancedSettingsMenuView {
            get {
                return ResourceManager.GetString("UI_DataManagerAdvancedSettingsMenuView", resourceCulture);
            }
        }
        
        public static string UI_DataManagerConnectionSettings {
            get {
                return ResourceManager.GetString("UI_DataManagerConnectionSettings", resourceCulture);
            }
        }
        
        public static string UI_DataManagerConnectionTimeout {
            get {
                return ResourceManager.GetString("UI_DataManagerConnectionTimeout", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostAddress {
            get {
                return ResourceManager.GetString("UI_DataManagerHostAddress", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostAddressLabel {
            get {
                return ResourceManager.GetString("UI_DataManagerHostAddressLabel", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostAddressSubTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostAddressSubTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostAddressTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostAddressTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryCount {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryCount", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryCountLabel {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryCountLabel", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryCountSubTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryCountSubTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryCountTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryCountTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryTime {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryTime", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryTimeLabel {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryTimeLabel", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryTimeSubTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryTimeSubTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostConnectionRetryTimeTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerHostConnectionRetryTimeTitle", resourceCulture);
            }
        }
        
        public static string UI_DataManagerHostQueryResponseTimeout {
            get {
                return ResourceManager.GetString("UI_DataManagerHostQueryResponseTimeout", resourceCulture);
            }
        }
        
        public static string UI_DataManagerInterfaceStatus {
            get {
                return ResourceManager.GetString("UI_DataManagerInterfaceStatus", resourceCulture);
            }
        }
        
        public static string UI_DataManagerMaximumRetry {
            get {
                return ResourceManager.GetString("UI_DataManagerMaximumRetry", resourceCulture);
            }
        }
        
        public static string UI_DataManagerNumber2 {
            get {
                return ResourceManager.GetString("UI_DataManagerNumber2", resourceCulture);
            }
        }
        
        public static string UI_DataManagerPort {
            get {
                return ResourceManager.GetString("UI_DataManagerPort", resourceCulture);
            }
        }
        
        public static string UI_DataManagerSendResponseTimeout {
            get {
                return ResourceManager.GetString("UI_DataManagerSendResponseTimeout", resourceCulture);
            }
        }
        
        public static string UI_DataManagerSettingsTitle {
            get {
                return ResourceManager.GetString("UI_DataManagerSettingsTitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_AddComments {
            get {
                return ResourceManager.GetString("UI_DataReview_AddComments", resourceCulture);
            }
        }
        
        public static string UI_DataReview_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_DataReview_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_DataReview_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_DataReview_MainMenuLink", resourceCulture);
            }
        }
        
        public static string UI_DataReview_MenuSubTitle {
            get {
                return ResourceManager.GetString("UI_DataReview_MenuSubTitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_MenuTitle {
            get {
                return ResourceManager.GetString("UI_DataReview_MenuTitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_PastResults_FullView {
            get {
                return ResourceManager.GetString("UI_DataReview_PastResults_FullView", resourceCulture);
            }
        }
        
        public static string UI_DataReview_PatientListSubtitle {
            get {
                return ResourceManager.GetString("UI_DataReview_PatientListSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_ResultsByGroup {
            get {
                return ResourceManager.GetString("UI_DataReview_ResultsByGroup", resourceCulture);
            }
        }
        
        public static string UI_DataReview_Review_CalVer {
            get {
                return ResourceManager.GetString("UI_DataReview_Review_CalVer", resourceCulture);
            }
        }
        
        public static string UI_DataReview_Review_Linearity_Set {
            get {
                return ResourceManager.GetString("UI_DataReview_Review_Linearity_Set", resourceCulture);
            }
        }
        
        public static string UI_DataReview_Review_LiquidQC {
            get {
                return ResourceManager.GetString("UI_DataReview_Review_LiquidQC", resourceCulture);
            }
        }
        
        public static string UI_DataReview_Review_Proficiency {
            get {
                return ResourceManager.GetString("UI_DataReview_Review_Proficiency", resourceCulture);
            }
        }
        
        public static string UI_DataReview_Review_WholeBlood {
            get {
                return ResourceManager.GetString("UI_DataReview_Review_WholeBlood", resourceCulture);
            }
        }
        
        public static string UI_DataReview_SelectCalVerFileSubtitle {
            get {
                return ResourceManager.GetString("UI_DataReview_SelectCalVerFileSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_SelectLinearityQCFileSubtitle {
            get {
                return ResourceManager.GetString("UI_DataReview_SelectLinearityQCFileSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_SelectLiquidQCFileSubtitle {
            get {
                return ResourceManager.GetString("UI_DataReview_SelectLiquidQCFileSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_SelectWholeBloodQCFileSubtitle {
            get {
                return ResourceManager.GetString("UI_DataReview_SelectWholeBloodQCFileSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DataReview_TestCompleted_FullResults {
            get {
                return ResourceManager.GetString("UI_DataReview_TestCompleted_FullResults", resourceCulture);
            }
        }
        
        public static string UI_DataReview_TestCompleted_QCResults {
            get {
                return ResourceManager.GetString("UI_DataReview_TestCompleted_QCResults", resourceCulture);
            }
        }
        
        public static string UI_DataReview_TestRecordFooter {
            get {
                return ResourceManager.GetString("UI_DataReview_TestRecordFooter", resourceCulture);
            }
        }
        
        public static string UI_DateLaterThan {
            get {
                return ResourceManager.GetString("UI_DateLaterThan", resourceCulture);
            }
        }
        
        public static string UI_DateofBirthEntryRequired {
            get {
                return ResourceManager.GetString("UI_DateofBirthEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_DateofBirthEntryStatus {
            get {
                return ResourceManager.GetString("UI_DateofBirthEntryStatus", resourceCulture);
            }
        }
        
        public static string UI_DateRange {
            get {
                return ResourceManager.GetString("UI_DateRange", resourceCulture);
            }
        }
        
        public static string UI_DayofMonth {
            get {
                return ResourceManager.GetString("UI_DayofMonth", resourceCulture);
            }
        }
        
        public static string UI_DayofWeek {
            get {
                return ResourceManager.GetString("UI_DayofWeek", resourceCulture);
            }
        }
        
        public static string UI_Days {
            get {
                return ResourceManager.GetString("UI_Days", resourceCulture);
            }
        }
        
        public static string UI_ddmmyyyy {
            get {
                return ResourceManager.GetString("UI_ddmmyyyy", resourceCulture);
            }
        }
        
        public static string UI_Debug {
            get {
                return ResourceManager.GetString("UI_Debug", resourceCulture);
            }
        }
        
        public static string UI_Default_Configuration {
            get {
                return ResourceManager.GetString("UI_Default_Configuration", resourceCulture);
            }
        }
        
        public static string UI_DefaultDiffDisplauUnit {
            get {
                return ResourceManager.GetString("UI_DefaultDiffDisplauUnit", resourceCulture);
            }
        }
        
        public static string UI_DefaultDifferentialDisplayUnit {
            get {
                return ResourceManager.GetString("UI_DefaultDifferentialDisplayUnit", resourceCulture);
            }
        }
        
        public static string UI_DefaultDifferentialDisplayUnit_Number {
            get {
                return ResourceManager.GetString("UI_DefaultDifferentialDisplayUnit_Number", resourceCulture);
            }
        }
        
        public static string UI_DefaultDifferentialDisplayUnit_Percentage {
            get {
                return ResourceManager.GetString("UI_DefaultDifferentialDisplayUnit_Percentage", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperator {
            get {
                return ResourceManager.GetString("UI_DefaultOperator", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorGroup {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorGroup", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorGroup_MenuLink {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorGroup_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorGroup_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorGroup_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorGroupOptionSummary {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorGroupOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorGroupTitle {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorGroupTitle", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorID {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorID", resourceCulture);
            }
        }
        
        public static string UI_DefaultOperatorIDStatus {
            get {
                return ResourceManager.GetString("UI_DefaultOperatorIDStatus", resourceCulture);
            }
        }
        
        public static string UI_DefaultPatientID {
            get {
                return ResourceManager.GetString("UI_DefaultPatientID", resourceCulture);
            }
        }
        
        public static string UI_DefaultPrinter {
            get {
                return ResourceManager.GetString("UI_DefaultPrinter", resourceCulture);
            }
        }
        
        public static string UI_DefaultSortOrder {
            get {
                return ResourceManager.GetString("UI_DefaultSortOrder", resourceCulture);
            }
        }
        
        public static string UI_Delete {
            get {
                return ResourceManager.GetString("UI_Delete", resourceCulture);
            }
        }
        
        public static string UI_DeleteAll {
            get {
                return ResourceManager.GetString("UI_DeleteAll", resourceCulture);
            }
        }
        
        public static string UI_DeleteAllAlerts {
            get {
                return ResourceManager.GetString("UI_DeleteAllAlerts", resourceCulture);
            }
        }
        
        public static string UI_DeleteAllLiquidQCFiles {
            get {
                return ResourceManager.GetString("UI_DeleteAllLiquidQCFiles", resourceCulture);
            }
        }
        
        public static string UI_DeleteAnalyteRange {
            get {
                return ResourceManager.GetString("UI_DeleteAnalyteRange", resourceCulture);
            }
        }
        
        public static string UI_DeleteComment {
            get {
                return ResourceManager.GetString("UI_DeleteComment", resourceCulture);
            }
        }
        
        public static string UI_DeleteInXDaysLabel {
            get {
                return ResourceManager.GetString("UI_DeleteInXDaysLabel", resourceCulture);
            }
        }
        
        public static string UI_DeleteLinearity {
            get {
                return ResourceManager.GetString("UI_DeleteLinearity", resourceCulture);
            }
        }
        
        public static string UI_DeleteQCFileWithTestRecord {
            get {
                return ResourceManager.GetString("UI_DeleteQCFileWithTestRecord", resourceCulture);
            }
        }
        
        public static string UI_DeleteThisFile {
            get {
                return ResourceManager.GetString("UI_DeleteThisFile", resourceCulture);
            }
        }
        
        public static string UI_DeleteThisVial {
            get {
                return ResourceManager.GetString("UI_DeleteThisVial", resourceCulture);
            }
        }
        
        public static string UI_DeletingPanelMessage {
            get {
                return ResourceManager.GetString("UI_DeletingPanelMessage", resourceCulture);
            }
        }
        
        public static string UI_DeletingRangeMessage {
            get {
                return ResourceManager.GetString("UI_DeletingRangeMessage", resourceCulture);
            }
        }
        
        public static string UI_Detail {
            get {
                return ResourceManager.GetString("UI_Detail", resourceCulture);
            }
        }
        
        public static string UI_Details {
            get {
                return ResourceManager.GetString("UI_Details", resourceCulture);
            }
        }
        
        public static string UI_Device {
            get {
                return ResourceManager.GetString("UI_Device", resourceCulture);
            }
        }
        
        public static string UI_Device_Components_Shutdown_Message {
            get {
                return ResourceManager.GetString("UI_Device_Components_Shutdown_Message", resourceCulture);
            }
        }
        
        public static string UI_Device_Components_Startup_Message {
            get {
                return ResourceManager.GetString("UI_Device_Components_Startup_Message", resourceCulture);
            }
        }
        
        public static string UI_Device_Installed_SWVersion {
            get {
                return ResourceManager.GetString("UI_Device_Installed_SWVersion", resourceCulture);
            }
        }
        
        public static string UI_DeviceConfigurations {
            get {
                return ResourceManager.GetString("UI_DeviceConfigurations", resourceCulture);
            }
        }
        
        public static string UI_DeviceConfigurationsOptionSummary {
            get {
                return ResourceManager.GetString("UI_DeviceConfigurationsOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_DeviceDiagnosticsMenu {
            get {
                return ResourceManager.GetString("UI_DeviceDiagnosticsMenu", resourceCulture);
            }
        }
        
        public static string UI_DeviceDiagnosticsMenu_Subtext {
            get {
                return ResourceManager.GetString("UI_DeviceDiagnosticsMenu_Subtext", resourceCulture);
            }
        }
        
        public static string UI_DeviceDiskFull {
            get {
                return ResourceManager.GetString("UI_DeviceDiskFull", resourceCulture);
            }
        }
        
        public static string UI_DeviceListeningPort {
            get {
                return ResourceManager.GetString("UI_DeviceListeningPort", resourceCulture);
            }
        }
        
        public static string UI_DeviceLocation {
            get {
                return ResourceManager.GetString("UI_DeviceLocation", resourceCulture);
            }
        }
        
        public static string UI_DeviceName {
            get {
                return ResourceManager.GetString("UI_DeviceName", resourceCulture);
            }
        }
        
        public static string UI_DevicePort {
            get {
                return ResourceManager.GetString("UI_DevicePort", resourceCulture);
            }
        }
        
        public static string UI_DeviceProfilePicture {
            get {
                return ResourceManager.GetString("UI_DeviceProfilePicture", resourceCulture);
            }
        }
        
        public static string UI_DeviceProfilePictureSubTitle {
            get {
                return ResourceManager.GetString("UI_DeviceProfilePictureSubTitle", resourceCulture);
            }
        }
        
        public static string UI_DeviceSerialNumber {
            get {
                return ResourceManager.GetString("UI_DeviceSerialNumber", resourceCulture);
            }
        }
        
        public static string UI_DeviceVibration {
            get {
                return ResourceManager.GetString("UI_DeviceVibration", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic {
            get {
                return ResourceManager.GetString("UI_Diagnostic", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic_Complete {
            get {
                return ResourceManager.GetString("UI_Diagnostic_Complete", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic_Details {
            get {
                return ResourceManager.GetString("UI_Diagnostic_Details", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic_Error {
            get {
                return ResourceManager.GetString("UI_Diagnostic_Error", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic_FailedToStart {
            get {
                return ResourceManager.GetString("UI_Diagnostic_FailedToStart", resourceCulture);
            }
        }
        
        public static string UI_Diagnostic_Progress {
            get {
                return ResourceManager.GetString("UI_Diagnostic_Progress", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticDetails_NoData {
            get {
                return ResourceManager.GetString("UI_DiagnosticDetails_NoData", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticDetails_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiagnosticDetails_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticMessage {
            get {
                return ResourceManager.GetString("UI_DiagnosticMessage", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticRunning {
            get {
                return ResourceManager.GetString("UI_DiagnosticRunning", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_CompletionStatus {
            get {
                return ResourceManager.GetString("UI_Diagnostics_CompletionStatus", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_ExpirationDate {
            get {
                return ResourceManager.GetString("UI_Diagnostics_ExpirationDate", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_Expired {
            get {
                return ResourceManager.GetString("UI_Diagnostics_Expired", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_LastRunDate {
            get {
                return ResourceManager.GetString("UI_Diagnostics_LastRunDate", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_StartStop_Diagnostic {
            get {
                return ResourceManager.GetString("UI_Diagnostics_StartStop_Diagnostic", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_TimeToCompletion {
            get {
                return ResourceManager.GetString("UI_Diagnostics_TimeToCompletion", resourceCulture);
            }
        }
        
        public static string UI_Diagnostics_ViewResults {
            get {
                return ResourceManager.GetString("UI_Diagnostics_ViewResults", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_DiagnosticsMenuLink {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_DiagnosticsMenuLink", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_DiagnosticsMenuLink_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_DiagnosticsMenuLink_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_DiagnosticsMenuLinkSubtext {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_DiagnosticsMenuLinkSubtext", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_MainMenuLink", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_Options_PrintAll {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_Options_PrintAll", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_Options_RunAll {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_Options_RunAll", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_Options_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_Options_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_DiagnosticsMenu_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiagnosticsMenu_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Differential {
            get {
                return ResourceManager.GetString("UI_Differential", resourceCulture);
            }
        }
        
        public static string UI_Disabled {
            get {
                return ResourceManager.GetString("UI_Disabled", resourceCulture);
            }
        }
        
        public static string UI_DisabledManualSelectionOnly {
            get {
                return ResourceManager.GetString("UI_DisabledManualSelectionOnly", resourceCulture);
            }
        }
        
        public static string UI_Discard {
            get {
                return ResourceManager.GetString("UI_Discard", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_OVERRIDE {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_OVERRIDE", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_REMINDER {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_REMINDER", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_WARNING {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_WARNING", resourceCulture);
            }
        }
        
        public static string UI_DISK_FULL_WARNING_Message {
            get {
                return ResourceManager.GetString("UI_DISK_FULL_WARNING_Message", resourceCulture);
            }
        }
        
        public static string UI_DiskFull {
            get {
                return ResourceManager.GetString("UI_DiskFull", resourceCulture);
            }
        }
        
        public static string UI_DiskFullConditionEditLabel {
            get {
                return ResourceManager.GetString("UI_DiskFullConditionEditLabel", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededAction {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededAction", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededActionSubtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededActionSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededCondition {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededCondition", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededConditionButton {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededConditionButton", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededConditionTitle {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededConditionTitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededSettings {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededSettings", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededSettings_Subtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededSettings_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededSettingsButton {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededSettingsButton", resourceCulture);
            }
        }
        
        public static string UI_DiskFullExceededSettingsSummary {
            get {
                return ResourceManager.GetString("UI_DiskFullExceededSettingsSummary", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockout_WarnBeforeUse {
            get {
                return ResourceManager.GetString("UI_DiskFullLockout_WarnBeforeUse", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutSettings {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutSettings", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutSettingsSubtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutSettingsSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutSettingsSummary {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutSettingsSummary", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTestOverride {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTestOverride", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTestOverrideLabel {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTestOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTestOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTestOverrideSubtitle", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTimeOverride {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTimeOverride", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTimeOverrideLabel {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTimeOverrideLabel", resourceCulture);
            }
        }
        
        public static string UI_DiskFullLockoutTimeOverrideSubtitle {
            get {
                return ResourceManager.GetString("UI_DiskFullLockoutTimeOverrideSubtitle", resourceCulture);
            }
        }
    }
}
