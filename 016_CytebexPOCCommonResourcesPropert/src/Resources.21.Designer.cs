namespace Cytebex.POC.Common.Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string UI_ShortPatientDOB {
            get {
                return ResourceManager.GetString("UI_ShortPatientDOB", resourceCulture);
            }
        }
        
        public static string UI_ShortPatientID {
            get {
                return ResourceManager.GetString("UI_ShortPatientID", resourceCulture);
            }
        }
        
        public static string UI_ShowAll {
            get {
                return ResourceManager.GetString("UI_ShowAll", resourceCulture);
            }
        }
        
        public static string UI_ShowDiffNumber {
            get {
                return ResourceManager.GetString("UI_ShowDiffNumber", resourceCulture);
            }
        }
        
        public static string UI_ShowDiffPercent {
            get {
                return ResourceManager.GetString("UI_ShowDiffPercent", resourceCulture);
            }
        }
        
        public static string UI_Shutdown {
            get {
                return ResourceManager.GetString("UI_Shutdown", resourceCulture);
            }
        }
        
        public static string UI_ShutdownInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_ShutdownInactivityTimeout", resourceCulture);
            }
        }
        
        public static string UI_ShutdownInactivityTimeoutStatus {
            get {
                return ResourceManager.GetString("UI_ShutdownInactivityTimeoutStatus", resourceCulture);
            }
        }
        
        public static string UI_ShutdownOS {
            get {
                return ResourceManager.GetString("UI_ShutdownOS", resourceCulture);
            }
        }
        
        public static string UI_ShutdownToReplaceAirFilter {
            get {
                return ResourceManager.GetString("UI_ShutdownToReplaceAirFilter", resourceCulture);
            }
        }
        
        public static string UI_Shutting_Down {
            get {
                return ResourceManager.GetString("UI_Shutting_Down", resourceCulture);
            }
        }
        
        public static string UI_SI {
            get {
                return ResourceManager.GetString("UI_SI", resourceCulture);
            }
        }
        
        public static string UI_SI_MOD {
            get {
                return ResourceManager.GetString("UI_SI_MOD", resourceCulture);
            }
        }
        
        public static string UI_SingleTransport {
            get {
                return ResourceManager.GetString("UI_SingleTransport", resourceCulture);
            }
        }
        
        public static string UI_Slash {
            get {
                return ResourceManager.GetString("UI_Slash", resourceCulture);
            }
        }
        
        public static string UI_SleepInactivityTimeout {
            get {
                return ResourceManager.GetString("UI_SleepInactivityTimeout", resourceCulture);
            }
        }
        
        public static string UI_SleepInactivityTimeoutStatus {
            get {
                return ResourceManager.GetString("UI_SleepInactivityTimeoutStatus", resourceCulture);
            }
        }
        
        public static string UI_SmearImageFileNotFound {
            get {
                return ResourceManager.GetString("UI_SmearImageFileNotFound", resourceCulture);
            }
        }
        
        public static string UI_SNOMEDStatus {
            get {
                return ResourceManager.GetString("UI_SNOMEDStatus", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Analyzer {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Analyzer", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Backup {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Backup", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Communicator {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Communicator", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Connectivity {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Connectivity", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_HandheldManager {
            get {
                return ResourceManager.GetString("UI_SoftwareException_HandheldManager", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Help {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Help", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_InstrumentManager {
            get {
                return ResourceManager.GetString("UI_SoftwareException_InstrumentManager", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_ScanManager {
            get {
                return ResourceManager.GetString("UI_SoftwareException_ScanManager", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_Simulator {
            get {
                return ResourceManager.GetString("UI_SoftwareException_Simulator", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_SystemManager {
            get {
                return ResourceManager.GetString("UI_SoftwareException_SystemManager", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_UI {
            get {
                return ResourceManager.GetString("UI_SoftwareException_UI", resourceCulture);
            }
        }
        
        public static string UI_SoftwareException_UnknownModule {
            get {
                return ResourceManager.GetString("UI_SoftwareException_UnknownModule", resourceCulture);
            }
        }
        
        public static string UI_Some_Tests_Previously_Sent {
            get {
                return ResourceManager.GetString("UI_Some_Tests_Previously_Sent", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByCalVerLot_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByCalVerLot_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByCalVerLot_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByCalVerLot_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLinearityLevel_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLinearityLevel_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLinearityLevel_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLinearityLevel_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLinearityLot_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLinearityLot_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLinearityLot_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLinearityLot_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLiquidQCLevel_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLiquidQCLevel_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLiquidQCLevel_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLiquidQCLevel_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLiquidQCLot_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLiquidQCLot_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByLiquidQCLot_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByLiquidQCLot_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByOriginalSpecID_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByOriginalSpecID_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByOriginalSpecID_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByOriginalSpecID_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_BySampleID_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_BySampleID_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_BySampleID_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_BySampleID_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByWholeBloodFile_Ascending {
            get {
                return ResourceManager.GetString("UI_Sort_ByWholeBloodFile_Ascending", resourceCulture);
            }
        }
        
        public static string UI_Sort_ByWholeBloodFile_Descending {
            get {
                return ResourceManager.GetString("UI_Sort_ByWholeBloodFile_Descending", resourceCulture);
            }
        }
        
        public static string UI_Sort_Options {
            get {
                return ResourceManager.GetString("UI_Sort_Options", resourceCulture);
            }
        }
        
        public static string UI_Sort_Partial_Subtitle {
            get {
                return ResourceManager.GetString("UI_Sort_Partial_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Sort_Results {
            get {
                return ResourceManager.GetString("UI_Sort_Results", resourceCulture);
            }
        }
        
        public static string UI_Sort_Subtitle {
            get {
                return ResourceManager.GetString("UI_Sort_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_SortList {
            get {
                return ResourceManager.GetString("UI_SortList", resourceCulture);
            }
        }
        
        public static string UI_SP_Name {
            get {
                return ResourceManager.GetString("UI_SP_Name", resourceCulture);
            }
        }
        
        public static string UI_SP_Status_Disabled {
            get {
                return ResourceManager.GetString("UI_SP_Status_Disabled", resourceCulture);
            }
        }
        
        public static string UI_Spanish {
            get {
                return ResourceManager.GetString("UI_Spanish", resourceCulture);
            }
        }
        
        public static string UI_SPDropboxPath {
            get {
                return ResourceManager.GetString("UI_SPDropboxPath", resourceCulture);
            }
        }
        
        public static string UI_SpecID {
            get {
                return ResourceManager.GetString("UI_SpecID", resourceCulture);
            }
        }
        
        public static string UI_SpeciesEntryRequired {
            get {
                return ResourceManager.GetString("UI_SpeciesEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_SpeciesEntryStatus {
            get {
                return ResourceManager.GetString("UI_SpeciesEntryStatus", resourceCulture);
            }
        }
        
        public static string UI_SPHttpCompression {
            get {
                return ResourceManager.GetString("UI_SPHttpCompression", resourceCulture);
            }
        }
        
        public static string UI_SPProxyPassword {
            get {
                return ResourceManager.GetString("UI_SPProxyPassword", resourceCulture);
            }
        }
        
        public static string UI_SPProxyPort {
            get {
                return ResourceManager.GetString("UI_SPProxyPort", resourceCulture);
            }
        }
        
        public static string UI_SPProxyURL {
            get {
                return ResourceManager.GetString("UI_SPProxyURL", resourceCulture);
            }
        }
        
        public static string UI_SPProxyUserName {
            get {
                return ResourceManager.GetString("UI_SPProxyUserName", resourceCulture);
            }
        }
        
        public static string UI_SPRemoteControlStatus {
            get {
                return ResourceManager.GetString("UI_SPRemoteControlStatus", resourceCulture);
            }
        }
        
        public static string UI_SPServiceURL {
            get {
                return ResourceManager.GetString("UI_SPServiceURL", resourceCulture);
            }
        }
        
        public static string UI_StandardDeviations {
            get {
                return ResourceManager.GetString("UI_StandardDeviations", resourceCulture);
            }
        }
        
        public static string UI_Start {
            get {
                return ResourceManager.GetString("UI_Start", resourceCulture);
            }
        }
        
        public static string UI_Start_Data_Date {
            get {
                return ResourceManager.GetString("UI_Start_Data_Date", resourceCulture);
            }
        }
        
        public static string UI_StartAge {
            get {
                return ResourceManager.GetString("UI_StartAge", resourceCulture);
            }
        }
        
        public static string UI_StartAgeDays {
            get {
                return ResourceManager.GetString("UI_StartAgeDays", resourceCulture);
            }
        }
        
        public static string UI_StartAgeMonths {
            get {
                return ResourceManager.GetString("UI_StartAgeMonths", resourceCulture);
            }
        }
        
        public static string UI_StartAgeYears {
            get {
                return ResourceManager.GetString("UI_StartAgeYears", resourceCulture);
            }
        }
        
        public static string UI_StartCBC {
            get {
                return ResourceManager.GetString("UI_StartCBC", resourceCulture);
            }
        }
        
        public static string UI_StartDate {
            get {
                return ResourceManager.GetString("UI_StartDate", resourceCulture);
            }
        }
        
        public static string UI_StartDateColon {
            get {
                return ResourceManager.GetString("UI_StartDateColon", resourceCulture);
            }
        }
        
        public static string UI_Starting_Up {
            get {
                return ResourceManager.GetString("UI_Starting_Up", resourceCulture);
            }
        }
        
        public static string UI_StartNewTest_PressXButton {
            get {
                return ResourceManager.GetString("UI_StartNewTest_PressXButton", resourceCulture);
            }
        }
        
        public static string UI_Status_Faulted {
            get {
                return ResourceManager.GetString("UI_Status_Faulted", resourceCulture);
            }
        }
        
        public static string UI_StatusBarcodeReader {
            get {
                return ResourceManager.GetString("UI_StatusBarcodeReader", resourceCulture);
            }
        }
        
        public static string UI_StatusBluetoothAdapter {
            get {
                return ResourceManager.GetString("UI_StatusBluetoothAdapter", resourceCulture);
            }
        }
        
        public static string UI_StatusColon {
            get {
                return ResourceManager.GetString("UI_StatusColon", resourceCulture);
            }
        }
        
        public static string UI_StatusConnected {
            get {
                return ResourceManager.GetString("UI_StatusConnected", resourceCulture);
            }
        }
        
        public static string UI_StatusConnectedWithCount {
            get {
                return ResourceManager.GetString("UI_StatusConnectedWithCount", resourceCulture);
            }
        }
        
        public static string UI_StatusDevice {
            get {
                return ResourceManager.GetString("UI_StatusDevice", resourceCulture);
            }
        }
        
        public static string UI_StatusDisabled {
            get {
                return ResourceManager.GetString("UI_StatusDisabled", resourceCulture);
            }
        }
        
        public static string UI_StatusDisconnected {
            get {
                return ResourceManager.GetString("UI_StatusDisconnected", resourceCulture);
            }
        }
        
        public static string UI_StatusDiskFull {
            get {
                return ResourceManager.GetString("UI_StatusDiskFull", resourceCulture);
            }
        }
        
        public static string UI_StatusDMInterface {
            get {
                return ResourceManager.GetString("UI_StatusDMInterface", resourceCulture);
            }
        }
        
        public static string UI_StatusFaulted {
            get {
                return ResourceManager.GetString("UI_StatusFaulted", resourceCulture);
            }
        }
        
        public static string UI_StatusHandheld {
            get {
                return ResourceManager.GetString("UI_StatusHandheld", resourceCulture);
            }
        }
        
        public static string UI_StatusHISInterface {
            get {
                return ResourceManager.GetString("UI_StatusHISInterface", resourceCulture);
            }
        }
        
        public static string UI_StatusLISInterface {
            get {
                return ResourceManager.GetString("UI_StatusLISInterface", resourceCulture);
            }
        }
        
        public static string UI_StatusNetwork {
            get {
                return ResourceManager.GetString("UI_StatusNetwork", resourceCulture);
            }
        }
        
        public static string UI_StatusNoAdapter {
            get {
                return ResourceManager.GetString("UI_StatusNoAdapter", resourceCulture);
            }
        }
        
        public static string UI_StatusNotPresent {
            get {
                return ResourceManager.GetString("UI_StatusNotPresent", resourceCulture);
            }
        }
        
        public static string UI_StatusNotReady {
            get {
                return ResourceManager.GetString("UI_StatusNotReady", resourceCulture);
            }
        }
        
        public static string UI_StatusReady {
            get {
                return ResourceManager.GetString("UI_StatusReady", resourceCulture);
            }
        }
        
        public static string UI_StatusRFIDReader {
            get {
                return ResourceManager.GetString("UI_StatusRFIDReader", resourceCulture);
            }
        }
        
        public static string UI_StatusSerialPort {
            get {
                return ResourceManager.GetString("UI_StatusSerialPort", resourceCulture);
            }
        }
        
        public static string UI_StatusServicePortalInterface {
            get {
                return ResourceManager.GetString("UI_StatusServicePortalInterface", resourceCulture);
            }
        }
        
        public static string UI_StatusTabText {
            get {
                return ResourceManager.GetString("UI_StatusTabText", resourceCulture);
            }
        }
        
        public static string UI_StatusUnpaired {
            get {
                return ResourceManager.GetString("UI_StatusUnpaired", resourceCulture);
            }
        }
        
        public static string UI_Stop {
            get {
                return ResourceManager.GetString("UI_Stop", resourceCulture);
            }
        }
        
        public static string UI_StopTest {
            get {
                return ResourceManager.GetString("UI_StopTest", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_AdvancedSearch {
            get {
                return ResourceManager.GetString("UI_Subtitle_AdvancedSearch", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_Copyright_Disclaimers {
            get {
                return ResourceManager.GetString("UI_Subtitle_Copyright_Disclaimers", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_Customer_Service_Contacts {
            get {
                return ResourceManager.GetString("UI_Subtitle_Customer_Service_Contacts", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_LinearityDisplay {
            get {
                return ResourceManager.GetString("UI_SubTitle_LinearityDisplay", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_OKCancel {
            get {
                return ResourceManager.GetString("UI_Subtitle_OKCancel", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_QCFileDisplay {
            get {
                return ResourceManager.GetString("UI_SubTitle_QCFileDisplay", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_QCFileEditRanges {
            get {
                return ResourceManager.GetString("UI_SubTitle_QCFileEditRanges", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_QCVialWalkup {
            get {
                return ResourceManager.GetString("UI_SubTitle_QCVialWalkup", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_Scan_CalVer {
            get {
                return ResourceManager.GetString("UI_Subtitle_Scan_CalVer", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_Scan_Linearity {
            get {
                return ResourceManager.GetString("UI_Subtitle_Scan_Linearity", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_Scan_LiquidQC {
            get {
                return ResourceManager.GetString("UI_Subtitle_Scan_LiquidQC", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_ScanCalVEr_Enter_Manually {
            get {
                return ResourceManager.GetString("UI_SubTitle_ScanCalVEr_Enter_Manually", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_ScanLinearity_Enter_Manually {
            get {
                return ResourceManager.GetString("UI_SubTitle_ScanLinearity_Enter_Manually", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_ScannedQCMaterial {
            get {
                return ResourceManager.GetString("UI_SubTitle_ScannedQCMaterial", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_ScanOrSelect_CalVer {
            get {
                return ResourceManager.GetString("UI_Subtitle_ScanOrSelect_CalVer", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_ScanOrSelect_Linearity {
            get {
                return ResourceManager.GetString("UI_Subtitle_ScanOrSelect_Linearity", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_ScanOrSelect_LiquidQC {
            get {
                return ResourceManager.GetString("UI_Subtitle_ScanOrSelect_LiquidQC", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_ScanQCMaterial_Enter_Manually {
            get {
                return ResourceManager.GetString("UI_SubTitle_ScanQCMaterial_Enter_Manually", resourceCulture);
            }
        }
        
        public static string UI_SubTitle_ScanQCVial_Enter_Manually {
            get {
                return ResourceManager.GetString("UI_SubTitle_ScanQCVial_Enter_Manually", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_SelectOrTypeComment {
            get {
                return ResourceManager.GetString("UI_Subtitle_SelectOrTypeComment", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_TrainingOptions {
            get {
                return ResourceManager.GetString("UI_Subtitle_TrainingOptions", resourceCulture);
            }
        }
        
        public static string UI_Subtitle_ViewPastResults {
            get {
                return ResourceManager.GetString("UI_Subtitle_ViewPastResults", resourceCulture);
            }
        }
        
        public static string UI_Summary {
            get {
                return ResourceManager.GetString("UI_Summary", resourceCulture);
            }
        }
        
        public static string UI_SummaryTabText {
            get {
                return ResourceManager.GetString("UI_SummaryTabText", resourceCulture);
            }
        }
        
        public static string UI_SundayAutomaticBackupStatus {
            get {
                return ResourceManager.GetString("UI_SundayAutomaticBackupStatus", resourceCulture);
            }
        }
        
        public static string UI_Suspect_AML_CML {
            get {
                return ResourceManager.GetString("UI_Suspect_AML_CML", resourceCulture);
            }
        }
        
        public static string UI_Suspect_Hemolysis {
            get {
                return ResourceManager.GetString("UI_Suspect_Hemolysis", resourceCulture);
            }
        }
        
        public static string UI_Suspect_PLT {
            get {
                return ResourceManager.GetString("UI_Suspect_PLT", resourceCulture);
            }
        }
        
        public static string UI_Suspect_RBC {
            get {
                return ResourceManager.GetString("UI_Suspect_RBC", resourceCulture);
            }
        }
        
        public static string UI_Suspect_WBC {
            get {
                return ResourceManager.GetString("UI_Suspect_WBC", resourceCulture);
            }
        }
        
        public static string UI_Swedish {
            get {
                return ResourceManager.GetString("UI_Swedish", resourceCulture);
            }
        }
        
        public static string UI_SynchSchedule {
            get {
                return ResourceManager.GetString("UI_SynchSchedule", resourceCulture);
            }
        }
        
        public static string UI_SynchTime {
            get {
                return ResourceManager.GetString("UI_SynchTime", resourceCulture);
            }
        }
        
        public static string UI_SynchTimewithDataManagerSchedule {
            get {
                return ResourceManager.GetString("UI_SynchTimewithDataManagerSchedule", resourceCulture);
            }
        }
        
        public static string UI_SynchTimewithDataManagerStatus {
            get {
                return ResourceManager.GetString("UI_SynchTimewithDataManagerStatus", resourceCulture);
            }
        }
        
        public static string UI_System_DateTimeEditingMode {
            get {
                return ResourceManager.GetString("UI_System_DateTimeEditingMode", resourceCulture);
            }
        }
        
        public static string UI_System_Logoff_Message {
            get {
                return ResourceManager.GetString("UI_System_Logoff_Message", resourceCulture);
            }
        }
        
        public static string UI_System_Reboot_Message {
            get {
                return ResourceManager.GetString("UI_System_Reboot_Message", resourceCulture);
            }
        }
        
        public static string UI_System_Shutdown_Message {
            get {
                return ResourceManager.GetString("UI_System_Shutdown_Message", resourceCulture);
            }
        }
        
        public static string UI_System_Status_Export_Complete {
            get {
                return ResourceManager.GetString("UI_System_Status_Export_Complete", resourceCulture);
            }
        }
        
        public static string UI_System_Timeout {
            get {
                return ResourceManager.GetString("UI_System_Timeout", resourceCulture);
            }
        }
        
        public static string UI_SystemBackup_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_SystemBackup_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_SystemBackup_MenuSubText {
            get {
                return ResourceManager.GetString("UI_SystemBackup_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_SystemBusy_OneMomentPlease {
            get {
                return ResourceManager.GetString("UI_SystemBusy_OneMomentPlease", resourceCulture);
            }
        }
        
        public static string UI_SystemConfigurations {
            get {
                return ResourceManager.GetString("UI_SystemConfigurations", resourceCulture);
            }
        }
        
        public static string UI_SystemConfigurationsOptionSummary {
            get {
                return ResourceManager.GetString("UI_SystemConfigurationsOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_SystemCurrentDate {
            get {
                return ResourceManager.GetString("UI_SystemCurrentDate", resourceCulture);
            }
        }
        
        public static string UI_SystemCurrentDateTime {
            get {
                return ResourceManager.GetString("UI_SystemCurrentDateTime", resourceCulture);
            }
        }
        
        public static string UI_SystemCurrentTime {
            get {
                return ResourceManager.GetString("UI_SystemCurrentTime", resourceCulture);
            }
        }
        
        public static string UI_SystemDateDelimiter {
            get {
                return ResourceManager.GetString("UI_SystemDateDelimiter", resourceCulture);
            }
        }
        
        public static string UI_SystemDateFormat {
            get {
                return ResourceManager.GetString("UI_SystemDateFormat", resourceCulture);
            }
        }
        
        public static string UI_SystemError_ExceptionCode {
            get {
                return ResourceManager.GetString("UI_SystemError_ExceptionCode", resourceCulture);
            }
        }
        
        public static string UI_SystemInactivityConfigurations {
            get {
                return ResourceManager.GetString("UI_SystemInactivityConfigurations", resourceCulture);
            }
        }
        
        public static string UI_SystemInactivityConfigurationsOptionSummary {
            get {
                return ResourceManager.GetString("UI_SystemInactivityConfigurationsOptionSummary", resourceCulture);
            }
        }
        
        public static string UI_SystemInactivityTitle {
            get {
                return ResourceManager.GetString("UI_SystemInactivityTitle", resourceCulture);
            }
        }
        
        public static string UI_SystemLanguage {
            get {
                return ResourceManager.GetString("UI_SystemLanguage", resourceCulture);
            }
        }
        
        public static string UI_SystemNameDisplayFormat {
            get {
                return ResourceManager.GetString("UI_SystemNameDisplayFormat", resourceCulture);
            }
        }
        
        public static string UI_SystemNotResponding_RebootIn5 {
            get {
                return ResourceManager.GetString("UI_SystemNotResponding_RebootIn5", resourceCulture);
            }
        }
        
        public static string UI_SystemNumericFormat {
            get {
                return ResourceManager.GetString("UI_SystemNumericFormat", resourceCulture);
            }
        }
        
        public static string UI_SystemStatus_Link_Subtitle {
            get {
                return ResourceManager.GetString("UI_SystemStatus_Link_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_SystemStatus_Link_Title {
            get {
                return ResourceManager.GetString("UI_SystemStatus_Link_Title", resourceCulture);
            }
        }
        
        public static string UI_SystemStatus_View_Subtitle {
            get {
                return ResourceManager.GetString("UI_SystemStatus_View_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_SystemTimeFormat {
            get {
                return ResourceManager.GetString("UI_SystemTimeFormat", resourceCulture);
            }
        }
        
        public static string UI_SystemTimeout_Rebooting {
            get {
                return ResourceManager.GetString("UI_SystemTimeout_Rebooting", resourceCulture);
            }
        }
        
        public static string UI_SystemTimeZone {
            get {
                return ResourceManager.GetString("UI_SystemTimeZone", resourceCulture);
            }
        }
        
        public static string UI_SystemUnableToHandleRequestedOperation {
            get {
                return ResourceManager.GetString("UI_SystemUnableToHandleRequestedOperation", resourceCulture);
            }
        }
        
        public static string UI_Tab_Asc {
            get {
                return ResourceManager.GetString("UI_Tab_Asc", resourceCulture);
            }
        }
        
        public static string UI_Tab_Des {
            get {
                return ResourceManager.GetString("UI_Tab_Des", resourceCulture);
            }
        }
        
        public static string UI_Tab_Filter {
            get {
                return ResourceManager.GetString("UI_Tab_Filter", resourceCulture);
            }
        }
        
        public static string UI_Tab_FilterFrom {
            get {
                return ResourceManager.GetString("UI_Tab_FilterFrom", resourceCulture);
            }
        }
        
        public static string UI_Tab_FilterName {
            get {
                return ResourceManager.GetString("UI_Tab_FilterName", resourceCulture);
            }
        }
        
        public static string UI_Tab_FilterTo {
            get {
                return ResourceManager.GetString("UI_Tab_FilterTo", resourceCulture);
            }
        }
        
        public static string UI_Tab_Search {
            get {
                return ResourceManager.GetString("UI_Tab_Search", resourceCulture);
            }
        }
        
        public static string UI_Tab_SearchFor {
            get {
                return ResourceManager.GetString("UI_Tab_SearchFor", resourceCulture);
            }
        }
        
        public static string UI_Tab_SearchOn {
            get {
                return ResourceManager.GetString("UI_Tab_SearchOn", resourceCulture);
            }
        }
        
        public static string UI_Tab_Sort {
            get {
                return ResourceManager.GetString("UI_Tab_Sort", resourceCulture);
            }
        }
        
        public static string UI_Tab_SortBy {
            get {
                return ResourceManager.GetString("UI_Tab_SortBy", resourceCulture);
            }
        }
        
        public static string UI_Target {
            get {
                return ResourceManager.GetString("UI_Target", resourceCulture);
            }
        }
        
        public static string UI_TEMPERATURE_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_TEMPERATURE_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_TEMPERATURE_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_TEMPERATURE_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_TemperatureOutofRange {
            get {
                return ResourceManager.GetString("UI_TemperatureOutofRange", resourceCulture);
            }
        }
        
        public static string UI_Test_Records_Sent_To_DMorIS {
            get {
                return ResourceManager.GetString("UI_Test_Records_Sent_To_DMorIS", resourceCulture);
            }
        }
        
        public static string UI_Test_Sort_By_TestDateTime_Asc {
            get {
                return ResourceManager.GetString("UI_Test_Sort_By_TestDateTime_Asc", resourceCulture);
            }
        }
        
        public static string UI_Test_Sort_By_TestDateTime_Desc {
            get {
                return ResourceManager.GetString("UI_Test_Sort_By_TestDateTime_Desc", resourceCulture);
            }
        }
        
        public static string UI_TestCanceled {
            get {
                return ResourceManager.GetString("UI_TestCanceled", resourceCulture);
            }
        }
        
        public static string UI_TestCanceled_BeforeCatridgeIsRun {
            get {
                return ResourceManager.GetString("UI_TestCanceled_BeforeCatridgeIsRun", resourceCulture);
            }
        }
        
        public static string UI_TestComplete_RunNextTest {
            get {
                return ResourceManager.GetString("UI_TestComplete_RunNextTest", resourceCulture);
            }
        }
        
        public static string UI_TestCompleted_Date {
            get {
                return ResourceManager.GetString("UI_TestCompleted_Date", resourceCulture);
            }
        }
        
        public static string UI_TestCompleteEventVolume {
            get {
                return ResourceManager.GetString("UI_TestCompleteEventVolume", resourceCulture);
            }
        }
        
        public static string UI_TestDataValidationError_NoResultsDisplayed {
            get {
                return ResourceManager.GetString("UI_TestDataValidationError_NoResultsDisplayed", resourceCulture);
            }
        }
        
        public static string UI_TestDateRange {
            get {
                return ResourceManager.GetString("UI_TestDateRange", resourceCulture);
            }
        }
        
        public static string UI_TestInfo {
            get {
                return ResourceManager.GetString("UI_TestInfo", resourceCulture);
            }
        }
        
        public static string UI_TestingDataEntryRequired {
            get {
                return ResourceManager.GetString("UI_TestingDataEntryRequired", resourceCulture);
            }
        }
        
        public static string UI_TestingDataEntryStatus {
            get {
                return ResourceManager.GetString("UI_TestingDataEntryStatus", resourceCulture);
            }
        }
    }
}
