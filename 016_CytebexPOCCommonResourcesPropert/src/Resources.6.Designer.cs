namespace Cytebex.POC.Common.Resources.Properties {
    public partial class Resources {
        
        public static string LNEX_35190 {
            get {
                return ResourceManager.GetString("LNEX_35190", resourceCulture);
            }
        }
        
        public static string LNEX_35191 {
            get {
                return ResourceManager.GetString("LNEX_35191", resourceCulture);
            }
        }
        
        public static string LocationMenuView {
            get {
                return ResourceManager.GetString("LocationMenuView", resourceCulture);
            }
        }
        
        public static string LocationView {
            get {
                return ResourceManager.GetString("LocationView", resourceCulture);
            }
        }
        
        public static string LogEntry {
            get {
                return ResourceManager.GetString("LogEntry", resourceCulture);
            }
        }
        
        public static string LogMenuView {
            get {
                return ResourceManager.GetString("LogMenuView", resourceCulture);
            }
        }
        
        public static string MainMenuView {
            get {
                return ResourceManager.GetString("MainMenuView", resourceCulture);
            }
        }
        
        public static string MaintenanceLogListView {
            get {
                return ResourceManager.GetString("MaintenanceLogListView", resourceCulture);
            }
        }
        
        public static string MaintenanceMenuView {
            get {
                return ResourceManager.GetString("MaintenanceMenuView", resourceCulture);
            }
        }
        
        public static string ManufacturingCalibration {
            get {
                return ResourceManager.GetString("ManufacturingCalibration", resourceCulture);
            }
        }
        
        public static string ManufacturingDiagnosticsMenuView {
            get {
                return ResourceManager.GetString("ManufacturingDiagnosticsMenuView", resourceCulture);
            }
        }
        
        public static string ManufacturingPerformanceTest {
            get {
                return ResourceManager.GetString("ManufacturingPerformanceTest", resourceCulture);
            }
        }
        
        public static string MasterConfigFileDirDoesNotExist {
            get {
                return ResourceManager.GetString("MasterConfigFileDirDoesNotExist", resourceCulture);
            }
        }
        
        public static string MFGCalibration {
            get {
                return ResourceManager.GetString("MFGCalibration", resourceCulture);
            }
        }
        
        public static string MFGPerformanceTest {
            get {
                return ResourceManager.GetString("MFGPerformanceTest", resourceCulture);
            }
        }
        
        public static string NewCartridgeLotDetailView {
            get {
                return ResourceManager.GetString("NewCartridgeLotDetailView", resourceCulture);
            }
        }
        
        public static string NewLocationView {
            get {
                return ResourceManager.GetString("NewLocationView", resourceCulture);
            }
        }
        
        public static string NewOperatorCertificationView {
            get {
                return ResourceManager.GetString("NewOperatorCertificationView", resourceCulture);
            }
        }
        
        public static string NewOperatorDetailsAdvancedView {
            get {
                return ResourceManager.GetString("NewOperatorDetailsAdvancedView", resourceCulture);
            }
        }
        
        public static string NewOperatorDetailsView {
            get {
                return ResourceManager.GetString("NewOperatorDetailsView", resourceCulture);
            }
        }
        
        public static string NewOperatorIDView {
            get {
                return ResourceManager.GetString("NewOperatorIDView", resourceCulture);
            }
        }
        
        public static string NewOperatorNameView {
            get {
                return ResourceManager.GetString("NewOperatorNameView", resourceCulture);
            }
        }
        
        public static string NotViewed {
            get {
                return ResourceManager.GetString("NotViewed", resourceCulture);
            }
        }
        
        public static string NumOfPatients {
            get {
                return ResourceManager.GetString("NumOfPatients", resourceCulture);
            }
        }
        
        public static string OD_Normalization_Mfg {
            get {
                return ResourceManager.GetString("OD_Normalization_Mfg", resourceCulture);
            }
        }
        
        public static string OD_Normalization_Site {
            get {
                return ResourceManager.GetString("OD_Normalization_Site", resourceCulture);
            }
        }
        
        public static string OD_Reference {
            get {
                return ResourceManager.GetString("OD_Reference", resourceCulture);
            }
        }
        
        public static string OperationLogDetailMainView {
            get {
                return ResourceManager.GetString("OperationLogDetailMainView", resourceCulture);
            }
        }
        
        public static string OperationLogDetailOptionsView {
            get {
                return ResourceManager.GetString("OperationLogDetailOptionsView", resourceCulture);
            }
        }
        
        public static string OperationLogListView {
            get {
                return ResourceManager.GetString("OperationLogListView", resourceCulture);
            }
        }
        
        public static string OperationLogOptionsView {
            get {
                return ResourceManager.GetString("OperationLogOptionsView", resourceCulture);
            }
        }
        
        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        public static string OperatorCertificationView {
            get {
                return ResourceManager.GetString("OperatorCertificationView", resourceCulture);
            }
        }
        
        public static string OperatorDetailsAdvancedView {
            get {
                return ResourceManager.GetString("OperatorDetailsAdvancedView", resourceCulture);
            }
        }
        
        public static string OperatorDetailsView {
            get {
                return ResourceManager.GetString("OperatorDetailsView", resourceCulture);
            }
        }
        
        public static string OperatorDetailView {
            get {
                return ResourceManager.GetString("OperatorDetailView", resourceCulture);
            }
        }
        
        public static string OperatorIDView {
            get {
                return ResourceManager.GetString("OperatorIDView", resourceCulture);
            }
        }
        
        public static string OperatorListView {
            get {
                return ResourceManager.GetString("OperatorListView", resourceCulture);
            }
        }
        
        public static string OperatorMenuOptionsView {
            get {
                return ResourceManager.GetString("OperatorMenuOptionsView", resourceCulture);
            }
        }
        
        public static string OperatorMenuView {
            get {
                return ResourceManager.GetString("OperatorMenuView", resourceCulture);
            }
        }
        
        public static string OperatorNameView {
            get {
                return ResourceManager.GetString("OperatorNameView", resourceCulture);
            }
        }
        
        public static string OperatorReviewView {
            get {
                return ResourceManager.GetString("OperatorReviewView", resourceCulture);
            }
        }
        
        public static string OperatorView {
            get {
                return ResourceManager.GetString("OperatorView", resourceCulture);
            }
        }
        
        public static string Optical_Contrast {
            get {
                return ResourceManager.GetString("Optical_Contrast", resourceCulture);
            }
        }
        
        public static string Optical_Sensitivity {
            get {
                return ResourceManager.GetString("Optical_Sensitivity", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string PanelListOptionsView {
            get {
                return ResourceManager.GetString("PanelListOptionsView", resourceCulture);
            }
        }
        
        public static string PanelListView {
            get {
                return ResourceManager.GetString("PanelListView", resourceCulture);
            }
        }
        
        public static string PanelView {
            get {
                return ResourceManager.GetString("PanelView", resourceCulture);
            }
        }
        
        public static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        public static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        public static string PatientAnnotationSettingsView {
            get {
                return ResourceManager.GetString("PatientAnnotationSettingsView", resourceCulture);
            }
        }
        
        public static string PatientAnnotationsMenuView {
            get {
                return ResourceManager.GetString("PatientAnnotationsMenuView", resourceCulture);
            }
        }
        
        public static string PatientDataReviewModule {
            get {
                return ResourceManager.GetString("PatientDataReviewModule", resourceCulture);
            }
        }
        
        public static string PatientDataReviewView {
            get {
                return ResourceManager.GetString("PatientDataReviewView", resourceCulture);
            }
        }
        
        public static string PatientEntryView {
            get {
                return ResourceManager.GetString("PatientEntryView", resourceCulture);
            }
        }
        
        public static string PatientListView {
            get {
                return ResourceManager.GetString("PatientListView", resourceCulture);
            }
        }
        
        public static string PatientPredefinedAnnotationsView {
            get {
                return ResourceManager.GetString("PatientPredefinedAnnotationsView", resourceCulture);
            }
        }
        
        public static string PatientTest {
            get {
                return ResourceManager.GetString("PatientTest", resourceCulture);
            }
        }
        
        public static string PatientTestView {
            get {
                return ResourceManager.GetString("PatientTestView", resourceCulture);
            }
        }
        
        public static string PatientView {
            get {
                return ResourceManager.GetString("PatientView", resourceCulture);
            }
        }
        
        public static string PatientWalkupView {
            get {
                return ResourceManager.GetString("PatientWalkupView", resourceCulture);
            }
        }
        
        public static string Pattern_Tilt {
            get {
                return ResourceManager.GetString("Pattern_Tilt", resourceCulture);
            }
        }
        
        public static string PerformanceTest {
            get {
                return ResourceManager.GetString("PerformanceTest", resourceCulture);
            }
        }
        
        public static string PerformanceTestsMenuOptionsView {
            get {
                return ResourceManager.GetString("PerformanceTestsMenuOptionsView", resourceCulture);
            }
        }
        
        public static string PerformanceTestsMenuView {
            get {
                return ResourceManager.GetString("PerformanceTestsMenuView", resourceCulture);
            }
        }
        
        public static string PerformanceTestsView {
            get {
                return ResourceManager.GetString("PerformanceTestsView", resourceCulture);
            }
        }
        
        public static string Platten_Tilt {
            get {
                return ResourceManager.GetString("Platten_Tilt", resourceCulture);
            }
        }
        
        public static string PrismModuleIsNotPresent {
            get {
                return ResourceManager.GetString("PrismModuleIsNotPresent", resourceCulture);
            }
        }
        
        public static string QC {
            get {
                return ResourceManager.GetString("QC", resourceCulture);
            }
        }
        
        public static string QCAnnotationSettingsView {
            get {
                return ResourceManager.GetString("QCAnnotationSettingsView", resourceCulture);
            }
        }
        
        public static string QCAnnotationsMenuView {
            get {
                return ResourceManager.GetString("QCAnnotationsMenuView", resourceCulture);
            }
        }
        
        public static string QCPredefinedAnnotationsView {
            get {
                return ResourceManager.GetString("QCPredefinedAnnotationsView", resourceCulture);
            }
        }
        
        public static string QCTest {
            get {
                return ResourceManager.GetString("QCTest", resourceCulture);
            }
        }
        
        public static string Record_Position_CALTARGET {
            get {
                return ResourceManager.GetString("Record_Position_CALTARGET", resourceCulture);
            }
        }
        
        public static string Record_Position_COVER_PLATE_ENGAGE {
            get {
                return ResourceManager.GetString("Record_Position_COVER_PLATE_ENGAGE", resourceCulture);
            }
        }
        
        public static string Record_Position_LOAD {
            get {
                return ResourceManager.GetString("Record_Position_LOAD", resourceCulture);
            }
        }
        
        public static string RegistrationView {
            get {
                return ResourceManager.GetString("RegistrationView", resourceCulture);
            }
        }
        
        public static string RfidDiagnosticsView {
            get {
                return ResourceManager.GetString("RfidDiagnosticsView", resourceCulture);
            }
        }
        
        public static string Running {
            get {
                return ResourceManager.GetString("Running", resourceCulture);
            }
        }
        
        public static string ScreenSettingsMenuView {
            get {
                return ResourceManager.GetString("ScreenSettingsMenuView", resourceCulture);
            }
        }
        
        public static string SecuritySettingsMenuView {
            get {
                return ResourceManager.GetString("SecuritySettingsMenuView", resourceCulture);
            }
        }
        
        public static string SERVICEID_ANALYSIS_PROCESS {
            get {
                return ResourceManager.GetString("SERVICEID_ANALYSIS_PROCESS", resourceCulture);
            }
        }
        
        public static string SERVICEID_ENVIRONMENT {
            get {
                return ResourceManager.GetString("SERVICEID_ENVIRONMENT", resourceCulture);
            }
        }
        
        public static string SERVICEID_FILLING_CHAMBER {
            get {
                return ResourceManager.GetString("SERVICEID_FILLING_CHAMBER", resourceCulture);
            }
        }
        
        public static string SERVICEID_IMAGE_ANALYSIS {
            get {
                return ResourceManager.GetString("SERVICEID_IMAGE_ANALYSIS", resourceCulture);
            }
        }
        
        public static string SERVICEID_IMAGING_PROCESS {
            get {
                return ResourceManager.GetString("SERVICEID_IMAGING_PROCESS", resourceCulture);
            }
        }
        
        public static string SERVICEID_INTEGRITY_CARTRIDGE {
            get {
                return ResourceManager.GetString("SERVICEID_INTEGRITY_CARTRIDGE", resourceCulture);
            }
        }
        
        public static string SERVICEID_INTEGRITY_SAMPLE {
            get {
                return ResourceManager.GetString("SERVICEID_INTEGRITY_SAMPLE", resourceCulture);
            }
        }
        
        public static string SERVICEID_INVALID {
            get {
                return ResourceManager.GetString("SERVICEID_INVALID", resourceCulture);
            }
        }
        
        public static string SERVICEID_MANUFACTURING_ONLY {
            get {
                return ResourceManager.GetString("SERVICEID_MANUFACTURING_ONLY", resourceCulture);
            }
        }
        
        public static string SERVICEID_MIXING_PROCESS {
            get {
                return ResourceManager.GetString("SERVICEID_MIXING_PROCESS", resourceCulture);
            }
        }
        
        public static string SERVICEID_NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("SERVICEID_NOT_APPLICABLE", resourceCulture);
            }
        }
        
        public static string SERVICEID_SAMPLING_PROCESS {
            get {
                return ResourceManager.GetString("SERVICEID_SAMPLING_PROCESS", resourceCulture);
            }
        }
        
        public static string SERVICEID_SCAN_BARCODE {
            get {
                return ResourceManager.GetString("SERVICEID_SCAN_BARCODE", resourceCulture);
            }
        }
        
        public static string SERVICEID_SELF_ADJUSTMENT {
            get {
                return ResourceManager.GetString("SERVICEID_SELF_ADJUSTMENT", resourceCulture);
            }
        }
        
        public static string SERVICEID_STAINING_PROCESS {
            get {
                return ResourceManager.GetString("SERVICEID_STAINING_PROCESS", resourceCulture);
            }
        }
        
        public static string SERVICEID_TESTING_INITIALIZATION {
            get {
                return ResourceManager.GetString("SERVICEID_TESTING_INITIALIZATION", resourceCulture);
            }
        }
        
        public static string SetupAnalyteRangeEditGenderView {
            get {
                return ResourceManager.GetString("SetupAnalyteRangeEditGenderView", resourceCulture);
            }
        }
        
        public static string SetupAnalyteRangeView {
            get {
                return ResourceManager.GetString("SetupAnalyteRangeView", resourceCulture);
            }
        }
        
        public static string Severe {
            get {
                return ResourceManager.GetString("Severe", resourceCulture);
            }
        }
        
        public static string Stage_Limit_Settings_X {
            get {
                return ResourceManager.GetString("Stage_Limit_Settings_X", resourceCulture);
            }
        }
        
        public static string Stage_Limit_Settings_Y {
            get {
                return ResourceManager.GetString("Stage_Limit_Settings_Y", resourceCulture);
            }
        }
        
        public static string Stage_Motion {
            get {
                return ResourceManager.GetString("Stage_Motion", resourceCulture);
            }
        }
        
        public static string Stage_Motion_X {
            get {
                return ResourceManager.GetString("Stage_Motion_X", resourceCulture);
            }
        }
        
        public static string Stage_Motion_Y {
            get {
                return ResourceManager.GetString("Stage_Motion_Y", resourceCulture);
            }
        }
        
        public static string Stage_Motion_Z {
            get {
                return ResourceManager.GetString("Stage_Motion_Z", resourceCulture);
            }
        }
        
        public static string Stage_Mount_Tilt {
            get {
                return ResourceManager.GetString("Stage_Mount_Tilt", resourceCulture);
            }
        }
        
        public static string Stage_Mount_Tilt_Chamber {
            get {
                return ResourceManager.GetString("Stage_Mount_Tilt_Chamber", resourceCulture);
            }
        }
        
        public static string Stage_Repeatability_X {
            get {
                return ResourceManager.GetString("Stage_Repeatability_X", resourceCulture);
            }
        }
        
        public static string Stage_Repeatability_Y {
            get {
                return ResourceManager.GetString("Stage_Repeatability_Y", resourceCulture);
            }
        }
        
        public static string Stage_Repeatability_Z {
            get {
                return ResourceManager.GetString("Stage_Repeatability_Z", resourceCulture);
            }
        }
        
        public static string Stage_Vibration {
            get {
                return ResourceManager.GetString("Stage_Vibration", resourceCulture);
            }
        }
        
        public static string Start_All_Components {
            get {
                return ResourceManager.GetString("Start_All_Components", resourceCulture);
            }
        }
        
        public static string Starting_Stopping {
            get {
                return ResourceManager.GetString("Starting_Stopping", resourceCulture);
            }
        }
        
        public static string StartupErrorInSystemManager {
            get {
                return ResourceManager.GetString("StartupErrorInSystemManager", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        public static string Stop_All_Components {
            get {
                return ResourceManager.GetString("Stop_All_Components", resourceCulture);
            }
        }
        
        public static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        public static string System_Error {
            get {
                return ResourceManager.GetString("System_Error", resourceCulture);
            }
        }
        
        public static string System_Fatal_Error_Occurred {
            get {
                return ResourceManager.GetString("System_Fatal_Error_Occurred", resourceCulture);
            }
        }
        
        public static string System_Is_Not_Functional {
            get {
                return ResourceManager.GetString("System_Is_Not_Functional", resourceCulture);
            }
        }
        
        public static string System_Is_Rebooting {
            get {
                return ResourceManager.GetString("System_Is_Rebooting", resourceCulture);
            }
        }
        
        public static string System_Is_Shutting_Down {
            get {
                return ResourceManager.GetString("System_Is_Shutting_Down", resourceCulture);
            }
        }
        
        public static string System_Will_Reboot {
            get {
                return ResourceManager.GetString("System_Will_Reboot", resourceCulture);
            }
        }
        
        public static string SystemRequestedAllComponentsRestart {
            get {
                return ResourceManager.GetString("SystemRequestedAllComponentsRestart", resourceCulture);
            }
        }
        
        public static string SystemStatusView {
            get {
                return ResourceManager.GetString("SystemStatusView", resourceCulture);
            }
        }
        
        public static string TestInfoView {
            get {
                return ResourceManager.GetString("TestInfoView", resourceCulture);
            }
        }
        
        public static string TestQueryInputView {
            get {
                return ResourceManager.GetString("TestQueryInputView", resourceCulture);
            }
        }
        
        public static string TestResults {
            get {
                return ResourceManager.GetString("TestResults", resourceCulture);
            }
        }
        
        public static string TestSettingsMenuView {
            get {
                return ResourceManager.GetString("TestSettingsMenuView", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string TL_Normalization {
            get {
                return ResourceManager.GetString("TL_Normalization", resourceCulture);
            }
        }
        
        public static string Transfer_Status_In_Transit {
            get {
                return ResourceManager.GetString("Transfer_Status_In_Transit", resourceCulture);
            }
        }
        
        public static string Transfer_Status_NoResponse {
            get {
                return ResourceManager.GetString("Transfer_Status_NoResponse", resourceCulture);
            }
        }
        
        public static string Transfer_Status_Ready {
            get {
                return ResourceManager.GetString("Transfer_Status_Ready", resourceCulture);
            }
        }
        
        public static string Transfer_Status_Rejected {
            get {
                return ResourceManager.GetString("Transfer_Status_Rejected", resourceCulture);
            }
        }
        
        public static string Transfer_Status_Success {
            get {
                return ResourceManager.GetString("Transfer_Status_Success", resourceCulture);
            }
        }
        
        public static string Transport_Repeatability {
            get {
                return ResourceManager.GetString("Transport_Repeatability", resourceCulture);
            }
        }
        
        public static string Transporter {
            get {
                return ResourceManager.GetString("Transporter", resourceCulture);
            }
        }
        
        public static string TrayCartridgeView {
            get {
                return ResourceManager.GetString("TrayCartridgeView", resourceCulture);
            }
        }
        
        public static string UI_1200 {
            get {
                return ResourceManager.GetString("UI_1200", resourceCulture);
            }
        }
        
        public static string UI_12hr {
            get {
                return ResourceManager.GetString("UI_12hr", resourceCulture);
            }
        }
        
        public static string UI_14Days {
            get {
                return ResourceManager.GetString("UI_14Days", resourceCulture);
            }
        }
        
        public static string UI_19200 {
            get {
                return ResourceManager.GetString("UI_19200", resourceCulture);
            }
        }
        
        public static string UI_1comma999period00 {
            get {
                return ResourceManager.GetString("UI_1comma999period00", resourceCulture);
            }
        }
        
        public static string UI_1DBarcode {
            get {
                return ResourceManager.GetString("UI_1DBarcode", resourceCulture);
            }
        }
        
        public static string UI_1DBarcodeSymbology {
            get {
                return ResourceManager.GetString("UI_1DBarcodeSymbology", resourceCulture);
            }
        }
        
        public static string UI_1period999comma00 {
            get {
                return ResourceManager.GetString("UI_1period999comma00", resourceCulture);
            }
        }
        
        public static string UI_2400 {
            get {
                return ResourceManager.GetString("UI_2400", resourceCulture);
            }
        }
        
        public static string UI_24hr {
            get {
                return ResourceManager.GetString("UI_24hr", resourceCulture);
            }
        }
        
        public static string UI_2DBarcode {
            get {
                return ResourceManager.GetString("UI_2DBarcode", resourceCulture);
            }
        }
        
        public static string UI_2DBarcodeSymbology {
            get {
                return ResourceManager.GetString("UI_2DBarcodeSymbology", resourceCulture);
            }
        }
        
        public static string UI_30Days {
            get {
                return ResourceManager.GetString("UI_30Days", resourceCulture);
            }
        }
        
        public static string UI_4800 {
            get {
                return ResourceManager.GetString("UI_4800", resourceCulture);
            }
        }
        
        public static string UI_60Days {
            get {
                return ResourceManager.GetString("UI_60Days", resourceCulture);
            }
        }
        
        public static string UI_7Days {
            get {
                return ResourceManager.GetString("UI_7Days", resourceCulture);
            }
        }
        
        public static string UI_9600 {
            get {
                return ResourceManager.GetString("UI_9600", resourceCulture);
            }
        }
        
        public static string UI_Abnormal_Morphology {
            get {
                return ResourceManager.GetString("UI_Abnormal_Morphology", resourceCulture);
            }
        }
        
        public static string UI_AbnormalResults_MenuLink {
            get {
                return ResourceManager.GetString("UI_AbnormalResults_MenuLink", resourceCulture);
            }
        }
        
        public static string UI_AbnormalResults_MenuLinkSubText {
            get {
                return ResourceManager.GetString("UI_AbnormalResults_MenuLinkSubText", resourceCulture);
            }
        }
        
        public static string UI_Abort {
            get {
                return ResourceManager.GetString("UI_Abort", resourceCulture);
            }
        }
        
        public static string UI_About_IVIS_Hem {
            get {
                return ResourceManager.GetString("UI_About_IVIS_Hem", resourceCulture);
            }
        }
        
        public static string UI_AccessDenied {
            get {
                return ResourceManager.GetString("UI_AccessDenied", resourceCulture);
            }
        }
        
        public static string UI_AccessDenied_Message {
            get {
                return ResourceManager.GetString("UI_AccessDenied_Message", resourceCulture);
            }
        }
        
        public static string UI_Add {
            get {
                return ResourceManager.GetString("UI_Add", resourceCulture);
            }
        }
        
        public static string UI_AddNew {
            get {
                return ResourceManager.GetString("UI_AddNew", resourceCulture);
            }
        }
        
        public static string UI_AddNewAnalyteRange {
            get {
                return ResourceManager.GetString("UI_AddNewAnalyteRange", resourceCulture);
            }
        }
        
        public static string UI_AddNewHomeDepartment_EntryName {
            get {
                return ResourceManager.GetString("UI_AddNewHomeDepartment_EntryName", resourceCulture);
            }
        }
        
        public static string UI_AddNewHomeDepartment_Title {
            get {
                return ResourceManager.GetString("UI_AddNewHomeDepartment_Title", resourceCulture);
            }
        }
        
        public static string UI_AddNewHomeLocation_EntryName {
            get {
                return ResourceManager.GetString("UI_AddNewHomeLocation_EntryName", resourceCulture);
            }
        }
        
        public static string UI_AddNewHomeLocation_Title {
            get {
                return ResourceManager.GetString("UI_AddNewHomeLocation_Title", resourceCulture);
            }
        }
        
        public static string UI_AddNewLiquidQCFile {
            get {
                return ResourceManager.GetString("UI_AddNewLiquidQCFile", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsCriticalRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsCriticalRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsCritMeasRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsCritMeasRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsCritNormalRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsCritNormalRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsInstrumentRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsInstrumentRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsLowHigh {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsLowHigh", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsMeasCritRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsMeasCritRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsMeasNormalRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsMeasNormalRange", resourceCulture);
            }
        }
        
        public static string UI_AdjustLimitsMeasurableRange {
            get {
                return ResourceManager.GetString("UI_AdjustLimitsMeasurableRange", resourceCulture);
            }
        }
        
        public static string UI_Adjustment_FailedToStart {
            get {
                return ResourceManager.GetString("UI_Adjustment_FailedToStart", resourceCulture);
            }
        }
        
        public static string UI_AdjustRangeAgesExist {
            get {
                return ResourceManager.GetString("UI_AdjustRangeAgesExist", resourceCulture);
            }
        }
        
        public static string UI_AdjustRangeAgeStartEnd {
            get {
                return ResourceManager.GetString("UI_AdjustRangeAgeStartEnd", resourceCulture);
            }
        }
        
        public static string UI_AdjustRangeMonthsStartEnd {
            get {
                return ResourceManager.GetString("UI_AdjustRangeMonthsStartEnd", resourceCulture);
            }
        }
        
        public static string UI_AdjustRangeYearsStartEnd {
            get {
                return ResourceManager.GetString("UI_AdjustRangeYearsStartEnd", resourceCulture);
            }
        }
        
        public static string UI_ADMINISTRATIVE_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_ADMINISTRATIVE_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_ADMINISTRATIVE_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_ADMINISTRATIVE_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_Advanced {
            get {
                return ResourceManager.GetString("UI_Advanced", resourceCulture);
            }
        }
        
        public static string UI_Advanced_Search_Subtitle {
            get {
                return ResourceManager.GetString("UI_Advanced_Search_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_Advanced_Search_Title {
            get {
                return ResourceManager.GetString("UI_Advanced_Search_Title", resourceCulture);
            }
        }
        
        public static string UI_AdvancedMenu_MainMenuLink {
            get {
                return ResourceManager.GetString("UI_AdvancedMenu_MainMenuLink", resourceCulture);
            }
        }
        
        public static string UI_AdvancedSearch {
            get {
                return ResourceManager.GetString("UI_AdvancedSearch", resourceCulture);
            }
        }
        
        public static string UI_AdvancedSettings_HomeMenuLink {
            get {
                return ResourceManager.GetString("UI_AdvancedSettings_HomeMenuLink", resourceCulture);
            }
        }
        
        public static string UI_AdvancedSettings_MenuSubText {
            get {
                return ResourceManager.GetString("UI_AdvancedSettings_MenuSubText", resourceCulture);
            }
        }
        
        public static string UI_AgeRangeAlreadyExists {
            get {
                return ResourceManager.GetString("UI_AgeRangeAlreadyExists", resourceCulture);
            }
        }
        
        public static string UI_Air_Filter_Confirmation {
            get {
                return ResourceManager.GetString("UI_Air_Filter_Confirmation", resourceCulture);
            }
        }
        
        public static string UI_AIR_FILTER_LOCKOUT {
            get {
                return ResourceManager.GetString("UI_AIR_FILTER_LOCKOUT", resourceCulture);
            }
        }
        
        public static string UI_AIR_FILTER_LOCKOUT_Message {
            get {
                return ResourceManager.GetString("UI_AIR_FILTER_LOCKOUT_Message", resourceCulture);
            }
        }
        
        public static string UI_Air_Filter_Shutdown_Device {
            get {
                return ResourceManager.GetString("UI_Air_Filter_Shutdown_Device", resourceCulture);
            }
        }
        
        public static string UI_AirFilter {
            get {
                return ResourceManager.GetString("UI_AirFilter", resourceCulture);
            }
        }
        
        public static string UI_Alert_AlertDeleted {
            get {
                return ResourceManager.GetString("UI_Alert_AlertDeleted", resourceCulture);
            }
        }
        
        public static string UI_Alert_CommentRequired {
            get {
                return ResourceManager.GetString("UI_Alert_CommentRequired", resourceCulture);
            }
        }
        
        public static string UI_Alert_EndDate {
            get {
                return ResourceManager.GetString("UI_Alert_EndDate", resourceCulture);
            }
        }
        
        public static string UI_Alert_StartDate {
            get {
                return ResourceManager.GetString("UI_Alert_StartDate", resourceCulture);
            }
        }
        
        public static string UI_Alert_SystemBusy_TryAgainLater {
            get {
                return ResourceManager.GetString("UI_Alert_SystemBusy_TryAgainLater", resourceCulture);
            }
        }
        
        public static string UI_AlertDetailOptions_Print {
            get {
                return ResourceManager.GetString("UI_AlertDetailOptions_Print", resourceCulture);
            }
        }
        
        public static string UI_AlertDetails_Archive {
            get {
                return ResourceManager.GetString("UI_AlertDetails_Archive", resourceCulture);
            }
        }
        
        public static string UI_AlertDetails_Delete {
            get {
                return ResourceManager.GetString("UI_AlertDetails_Delete", resourceCulture);
            }
        }
        
        public static string UI_AlertDetilOptions_Configure {
            get {
                return ResourceManager.GetString("UI_AlertDetilOptions_Configure", resourceCulture);
            }
        }
        
        public static string UI_AlertDetilOptions_Subtitle {
            get {
                return ResourceManager.GetString("UI_AlertDetilOptions_Subtitle", resourceCulture);
            }
        }
        
        public static string UI_AlertEventVolume {
            get {
                return ResourceManager.GetString("UI_AlertEventVolume", resourceCulture);
            }
        }
        
        public static string UI_AlertList_DiagnosticsMenuLink {
            get {
                return ResourceManager.GetString("UI_AlertList_DiagnosticsMenuLink", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Active {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Active", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Archived {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Archived", resourceCulture);
            }
        }
        
        public static string UI_AlertList_Filter_Fatal {
            get {
                return ResourceManager.GetString("UI_AlertList_Filter_Fatal", resourceCulture);
            }
        }
    }
}
