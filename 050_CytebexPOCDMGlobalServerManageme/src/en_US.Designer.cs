#pragma warning disable 1591

namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    internal partial class en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cytebex.POC.DM.GlobalServerManagement.Resources.en-US", typeof(en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string LocationsReport {
            get {
                return ResourceManager.GetString("LocationsReport", resourceCulture);
            }
        }
        
        internal static string Lockout {
            get {
                return ResourceManager.GetString("Lockout", resourceCulture);
            }
        }
        
        internal static string Logical {
            get {
                return ResourceManager.GetString("Logical", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string login_button {
            get {
                return ResourceManager.GetString("login_button", resourceCulture);
            }
        }
        
        internal static string login_CurrentPassword {
            get {
                return ResourceManager.GetString("login_CurrentPassword", resourceCulture);
            }
        }
        
        internal static string login_GoToLogin {
            get {
                return ResourceManager.GetString("login_GoToLogin", resourceCulture);
            }
        }
        
        internal static string Login_InvalidUserName {
            get {
                return ResourceManager.GetString("Login_InvalidUserName", resourceCulture);
            }
        }
        
        internal static string login_NewPassword {
            get {
                return ResourceManager.GetString("login_NewPassword", resourceCulture);
            }
        }
        
        internal static string login_RetypeNewPswd {
            get {
                return ResourceManager.GetString("login_RetypeNewPswd", resourceCulture);
            }
        }
        
        internal static string login_UserName {
            get {
                return ResourceManager.GetString("login_UserName", resourceCulture);
            }
        }
        
        internal static string LoginDetail {
            get {
                return ResourceManager.GetString("LoginDetail", resourceCulture);
            }
        }
        
        internal static string LoginHistory {
            get {
                return ResourceManager.GetString("LoginHistory", resourceCulture);
            }
        }
        
        internal static string LoginID {
            get {
                return ResourceManager.GetString("LoginID", resourceCulture);
            }
        }
        
        internal static string Loginlabel_Input {
            get {
                return ResourceManager.GetString("Loginlabel_Input", resourceCulture);
            }
        }
        
        internal static string Loginlabel_Password {
            get {
                return ResourceManager.GetString("Loginlabel_Password", resourceCulture);
            }
        }
        
        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        internal static string LOINC {
            get {
                return ResourceManager.GetString("LOINC", resourceCulture);
            }
        }
        
        internal static string Lot_no {
            get {
                return ResourceManager.GetString("Lot_no", resourceCulture);
            }
        }
        
        internal static string LotInventoryReport {
            get {
                return ResourceManager.GetString("LotInventoryReport", resourceCulture);
            }
        }
        
        internal static string LotKitID {
            get {
                return ResourceManager.GetString("LotKitID", resourceCulture);
            }
        }
        
        internal static string LotNo {
            get {
                return ResourceManager.GetString("LotNo", resourceCulture);
            }
        }
        
        internal static string LotNum {
            get {
                return ResourceManager.GetString("LotNum", resourceCulture);
            }
        }
        
        internal static string LotNumber {
            get {
                return ResourceManager.GetString("LotNumber", resourceCulture);
            }
        }
        
        internal static string LotQC {
            get {
                return ResourceManager.GetString("LotQC", resourceCulture);
            }
        }
        
        internal static string LotQCComplianceReport {
            get {
                return ResourceManager.GetString("LotQCComplianceReport", resourceCulture);
            }
        }
        
        internal static string LotQCInformation {
            get {
                return ResourceManager.GetString("LotQCInformation", resourceCulture);
            }
        }
        
        internal static string LotQCTrackingStatus {
            get {
                return ResourceManager.GetString("LotQCTrackingStatus", resourceCulture);
            }
        }
        
        internal static string LotReceipt {
            get {
                return ResourceManager.GetString("LotReceipt", resourceCulture);
            }
        }
        
        internal static string LotReceiptDate {
            get {
                return ResourceManager.GetString("LotReceiptDate", resourceCulture);
            }
        }
        
        internal static string LotReceiving {
            get {
                return ResourceManager.GetString("LotReceiving", resourceCulture);
            }
        }
        
        internal static string LotStatus {
            get {
                return ResourceManager.GetString("LotStatus", resourceCulture);
            }
        }
        
        internal static string LotType {
            get {
                return ResourceManager.GetString("LotType", resourceCulture);
            }
        }
        
        internal static string LotVerification {
            get {
                return ResourceManager.GetString("LotVerification", resourceCulture);
            }
        }
        
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        internal static string LowMax {
            get {
                return ResourceManager.GetString("LowMax", resourceCulture);
            }
        }
        
        internal static string LowMin {
            get {
                return ResourceManager.GetString("LowMin", resourceCulture);
            }
        }
        
        internal static string MailDomain {
            get {
                return ResourceManager.GetString("MailDomain", resourceCulture);
            }
        }
        
        internal static string MakeOrganizationDefault {
            get {
                return ResourceManager.GetString("MakeOrganizationDefault", resourceCulture);
            }
        }
        
        internal static string MakeOrganizationDefaultFailure {
            get {
                return ResourceManager.GetString("MakeOrganizationDefaultFailure", resourceCulture);
            }
        }
        
        internal static string ManagerName {
            get {
                return ResourceManager.GetString("ManagerName", resourceCulture);
            }
        }
        
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        internal static string ManualViaUpload {
            get {
                return ResourceManager.GetString("ManualViaUpload", resourceCulture);
            }
        }
        
        internal static string ManufactureExpirationDate {
            get {
                return ResourceManager.GetString("ManufactureExpirationDate", resourceCulture);
            }
        }
        
        internal static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        internal static string ManufacturerExpirationDate {
            get {
                return ResourceManager.GetString("ManufacturerExpirationDate", resourceCulture);
            }
        }
        
        internal static string ManufacturerID {
            get {
                return ResourceManager.GetString("ManufacturerID", resourceCulture);
            }
        }
        
        internal static string ManufExpired {
            get {
                return ResourceManager.GetString("ManufExpired", resourceCulture);
            }
        }
        
        internal static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        internal static string MarkedForRepair {
            get {
                return ResourceManager.GetString("MarkedForRepair", resourceCulture);
            }
        }
        
        internal static string MarkForRepairExplanation {
            get {
                return ResourceManager.GetString("MarkForRepairExplanation", resourceCulture);
            }
        }
        
        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        internal static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        internal static string MeasHigh {
            get {
                return ResourceManager.GetString("MeasHigh", resourceCulture);
            }
        }
        
        internal static string MeasLow {
            get {
                return ResourceManager.GetString("MeasLow", resourceCulture);
            }
        }
        
        internal static string Measured {
            get {
                return ResourceManager.GetString("Measured", resourceCulture);
            }
        }
        
        internal static string Measurement {
            get {
                return ResourceManager.GetString("Measurement", resourceCulture);
            }
        }
        
        internal static string MeasurementSettings {
            get {
                return ResourceManager.GetString("MeasurementSettings", resourceCulture);
            }
        }
        
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        internal static string MessageType {
            get {
                return ResourceManager.GetString("MessageType", resourceCulture);
            }
        }
        
        internal static string MeterComm {
            get {
                return ResourceManager.GetString("MeterComm", resourceCulture);
            }
        }
        
        internal static string MeterConfig {
            get {
                return ResourceManager.GetString("MeterConfig", resourceCulture);
            }
        }
        
        internal static string MeterConfigurationProfileReport {
            get {
                return ResourceManager.GetString("MeterConfigurationProfileReport", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Assay1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Assay2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Assay3 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay3", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Assay4 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Assay4", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication10 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication10", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication3 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication3", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication4 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication4", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication5 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication5", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication6 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication6", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication7 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication7", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication8 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication8", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Communication9 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Communication9", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Config1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Config1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Config2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Config2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Dbcorruption1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbcorruption1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Dbcorruption2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbcorruption2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_DBError1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBError1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_DBError2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBError2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Dbrecoverable {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Dbrecoverable", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_DBStorage {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DBStorage", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_DTT {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DTT", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_DTTRecoverable {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_DTTRecoverable", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_MeasurementTest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_MeasurementTest", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_MemoryErr {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_MemoryErr", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Meter1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Meter1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Meter2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Meter2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_OperatorID {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_OperatorID", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_PatientList {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_PatientList", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_sample {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_sample", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_ScannerErr {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_ScannerErr", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_selftest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_selftest", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_software {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_software", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_stemperature_start {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stemperature_start", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_stripDamaged {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stripDamaged", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_stripInsertedNoStrip {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_stripInsertedNoStrip", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_striplot_removed {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_striplot_removed", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_Striplot1 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_Striplot1", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_striplot2 {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_striplot2", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_systemMeasurement {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_systemMeasurement", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_temperature_end {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_temperature_end", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_TestStart {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_TestStart", resourceCulture);
            }
        }
        
        internal static string MeterError_EVVETIA_UnexpectedDuringTest {
            get {
                return ResourceManager.GetString("MeterError_EVVETIA_UnexpectedDuringTest", resourceCulture);
            }
        }
        
        internal static string MeterFunction {
            get {
                return ResourceManager.GetString("MeterFunction", resourceCulture);
            }
        }
        
        internal static string MeterTempRange {
            get {
                return ResourceManager.GetString("MeterTempRange", resourceCulture);
            }
        }
        
        internal static string MeterUsage {
            get {
                return ResourceManager.GetString("MeterUsage", resourceCulture);
            }
        }
        
        internal static string mgdLslash {
            get {
                return ResourceManager.GetString("mgdLslash", resourceCulture);
            }
        }
        
        internal static string MgrOperatorID {
            get {
                return ResourceManager.GetString("MgrOperatorID", resourceCulture);
            }
        }
        
        internal static string MiddleName {
            get {
                return ResourceManager.GetString("MiddleName", resourceCulture);
            }
        }
        
        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        internal static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        internal static string Miscellaneous {
            get {
                return ResourceManager.GetString("Miscellaneous", resourceCulture);
            }
        }
        
        internal static string MMAplication {
            get {
                return ResourceManager.GetString("MMAplication", resourceCulture);
            }
        }
        
        internal static string mmddyydash {
            get {
                return ResourceManager.GetString("mmddyydash", resourceCulture);
            }
        }
        
        internal static string mmddyyslash {
            get {
                return ResourceManager.GetString("mmddyyslash", resourceCulture);
            }
        }
        
        internal static string mmolLslash {
            get {
                return ResourceManager.GetString("mmolLslash", resourceCulture);
            }
        }
        
        internal static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        internal static string MobilePhone {
            get {
                return ResourceManager.GetString("MobilePhone", resourceCulture);
            }
        }
        
        internal static string mod10 {
            get {
                return ResourceManager.GetString("mod10", resourceCulture);
            }
        }
        
        internal static string mod11 {
            get {
                return ResourceManager.GetString("mod11", resourceCulture);
            }
        }
        
        internal static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        internal static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        internal static string ModuleSelection {
            get {
                return ResourceManager.GetString("ModuleSelection", resourceCulture);
            }
        }
        
        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        internal static string Month {
            get {
                return ResourceManager.GetString("Month", resourceCulture);
            }
        }
        
        internal static string Monthly {
            get {
                return ResourceManager.GetString("Monthly", resourceCulture);
            }
        }
        
        internal static string MonthlyFrequency {
            get {
                return ResourceManager.GetString("MonthlyFrequency", resourceCulture);
            }
        }
        
        internal static string MonthlyFrequency_2 {
            get {
                return ResourceManager.GetString("MonthlyFrequency_2", resourceCulture);
            }
        }
        
        internal static string MonthlySummarybyOperatorReport {
            get {
                return ResourceManager.GetString("MonthlySummarybyOperatorReport", resourceCulture);
            }
        }
        
        internal static string MonthlySummaryReport {
            get {
                return ResourceManager.GetString("MonthlySummaryReport", resourceCulture);
            }
        }
        
        internal static string Months {
            get {
                return ResourceManager.GetString("Months", resourceCulture);
            }
        }
        
        internal static string Months_1 {
            get {
                return ResourceManager.GetString("Months_1", resourceCulture);
            }
        }
        
        internal static string MRN {
            get {
                return ResourceManager.GetString("MRN", resourceCulture);
            }
        }
        
        internal static string Msg_Acknowledge {
            get {
                return ResourceManager.GetString("Msg_Acknowledge", resourceCulture);
            }
        }
        
        internal static string Msg_Activeshouldbetrueorfalse_1 {
            get {
                return ResourceManager.GetString("Msg_Activeshouldbetrueorfalse_1", resourceCulture);
            }
        }
        
        internal static string Msg_AddLot_1 {
            get {
                return ResourceManager.GetString("Msg_AddLot_1", resourceCulture);
            }
        }
        
        internal static string Msg_AllJobSchedulesofThisReportwillDeleted {
            get {
                return ResourceManager.GetString("Msg_AllJobSchedulesofThisReportwillDeleted", resourceCulture);
            }
        }
        
        internal static string Msg_AlreadyExistingConnection_1 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_1", resourceCulture);
            }
        }
        
        internal static string Msg_AlreadyExistingConnection_2 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_2", resourceCulture);
            }
        }
        
        internal static string Msg_AlreadyExistingConnection_3 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExistingConnection_3", resourceCulture);
            }
        }
        
        internal static string Msg_AlreadyExists_1 {
            get {
                return ResourceManager.GetString("Msg_AlreadyExists_1", resourceCulture);
            }
        }
        
        internal static string Msg_AnalyteResultsExtractCount {
            get {
                return ResourceManager.GetString("Msg_AnalyteResultsExtractCount", resourceCulture);
            }
        }
        
        internal static string Msg_ArchiveAndDeleteAuditTrail_3 {
            get {
                return ResourceManager.GetString("Msg_ArchiveAndDeleteAuditTrail_3", resourceCulture);
            }
        }
        
        internal static string Msg_AssignedLocationSuccessfully {
            get {
                return ResourceManager.GetString("Msg_AssignedLocationSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_AssignScheduleToReport_2 {
            get {
                return ResourceManager.GetString("Msg_AssignScheduleToReport_2", resourceCulture);
            }
        }
        
        internal static string Msg_BackupFileNotAvailableToRestore {
            get {
                return ResourceManager.GetString("Msg_BackupFileNotAvailableToRestore", resourceCulture);
            }
        }
        
        internal static string Msg_BackupJobCompleted {
            get {
                return ResourceManager.GetString("Msg_BackupJobCompleted", resourceCulture);
            }
        }
        
        internal static string Msg_BackupJobDeleted {
            get {
                return ResourceManager.GetString("Msg_BackupJobDeleted", resourceCulture);
            }
        }
        
        internal static string Msg_BackupJobScheduled {
            get {
                return ResourceManager.GetString("Msg_BackupJobScheduled", resourceCulture);
            }
        }
        
        internal static string Msg_BrokenLocationTree {
            get {
                return ResourceManager.GetString("Msg_BrokenLocationTree", resourceCulture);
            }
        }
        
        internal static string Msg_CanNotBeEmpty {
            get {
                return ResourceManager.GetString("Msg_CanNotBeEmpty", resourceCulture);
            }
        }
        
        internal static string Msg_CannotSaveFilter {
            get {
                return ResourceManager.GetString("Msg_CannotSaveFilter", resourceCulture);
            }
        }
        
        internal static string Msg_CannotuploadPatients_1 {
            get {
                return ResourceManager.GetString("Msg_CannotuploadPatients_1", resourceCulture);
            }
        }
        
        internal static string Msg_CategorySuccessfullyDeleted {
            get {
                return ResourceManager.GetString("Msg_CategorySuccessfullyDeleted", resourceCulture);
            }
        }
        
        internal static string Msg_CertificationFailed {
            get {
                return ResourceManager.GetString("Msg_CertificationFailed", resourceCulture);
            }
        }
        
        internal static string Msg_CertificationUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_CertificationUpdatedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_ColonConnect_2 {
            get {
                return ResourceManager.GetString("Msg_ColonConnect_2", resourceCulture);
            }
        }
        
        internal static string Msg_CompetencyProfileChangeImpactConfirm {
            get {
                return ResourceManager.GetString("Msg_CompetencyProfileChangeImpactConfirm", resourceCulture);
            }
        }
        
        internal static string Msg_ComputerNameLength {
            get {
                return ResourceManager.GetString("Msg_ComputerNameLength", resourceCulture);
            }
        }
        
        internal static string Msg_ConfigSaved {
            get {
                return ResourceManager.GetString("Msg_ConfigSaved", resourceCulture);
            }
        }
        
        internal static string Msg_Confirm_UpdatePatientID {
            get {
                return ResourceManager.GetString("Msg_Confirm_UpdatePatientID", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmChangeProfileAssignment_2 {
            get {
                return ResourceManager.GetString("Msg_ConfirmChangeProfileAssignment_2", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmEditCategoryType_1 {
            get {
                return ResourceManager.GetString("Msg_ConfirmEditCategoryType_1", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmEditProfile {
            get {
                return ResourceManager.GetString("Msg_ConfirmEditProfile", resourceCulture);
            }
        }
        
        internal static string Msg_ConfirmOrgDefaultAssign {
            get {
                return ResourceManager.GetString("Msg_ConfirmOrgDefaultAssign", resourceCulture);
            }
        }
        
        internal static string Msg_ConflictExistingDeviceSerialNo_1 {
            get {
                return ResourceManager.GetString("Msg_ConflictExistingDeviceSerialNo_1", resourceCulture);
            }
        }
        
        internal static string Msg_ConnectivityAlertAcknowledgedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_ConnectivityAlertAcknowledgedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_ContactAdded {
            get {
                return ResourceManager.GetString("Msg_ContactAdded", resourceCulture);
            }
        }
        
        internal static string Msg_ContactDeleted {
            get {
                return ResourceManager.GetString("Msg_ContactDeleted", resourceCulture);
            }
        }
        
        internal static string Msg_ContactUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_ContactUpdatedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_CountOverLimit_3 {
            get {
                return ResourceManager.GetString("Msg_CountOverLimit_3", resourceCulture);
            }
        }
        
        internal static string Msg_CreateOperatorSuccessfulWithID_1 {
            get {
                return ResourceManager.GetString("Msg_CreateOperatorSuccessfulWithID_1", resourceCulture);
            }
        }
        
        internal static string Msg_CriteriaDescription {
            get {
                return ResourceManager.GetString("Msg_CriteriaDescription", resourceCulture);
            }
        }
        
        internal static string Msg_Databasedown {
            get {
                return ResourceManager.GetString("Msg_Databasedown", resourceCulture);
            }
        }
        
        internal static string Msg_DaysofWeek {
            get {
                return ResourceManager.GetString("Msg_DaysofWeek", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteLot_1 {
            get {
                return ResourceManager.GetString("Msg_DeleteLot_1", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteOnlyAuditTrail_2 {
            get {
                return ResourceManager.GetString("Msg_DeleteOnlyAuditTrail_2", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteViewSuccess {
            get {
                return ResourceManager.GetString("Msg_DeleteViewSuccess", resourceCulture);
            }
        }
        
        internal static string Msg_DEVICE_Activated_4 {
            get {
                return ResourceManager.GetString("Msg_DEVICE_Activated_4", resourceCulture);
            }
        }
        
        internal static string Msg_DEVICE_Deactivated_4 {
            get {
                return ResourceManager.GetString("Msg_DEVICE_Deactivated_4", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceNameLength {
            get {
                return ResourceManager.GetString("Msg_DeviceNameLength", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceNotConnected {
            get {
                return ResourceManager.GetString("Msg_DeviceNotConnected", resourceCulture);
            }
        }
        
        internal static string Msg_Devicenotfound_1 {
            get {
                return ResourceManager.GetString("Msg_Devicenotfound_1", resourceCulture);
            }
        }
        
        internal static string Msg_DevicesGetNewOrgDefaultProfile {
            get {
                return ResourceManager.GetString("Msg_DevicesGetNewOrgDefaultProfile", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceWithSNAndModelExistDeactivated_2 {
            get {
                return ResourceManager.GetString("Msg_DeviceWithSNAndModelExistDeactivated_2", resourceCulture);
            }
        }
        
        internal static string Msg_DuplicatedLotNumExists_2 {
            get {
                return ResourceManager.GetString("Msg_DuplicatedLotNumExists_2", resourceCulture);
            }
        }
        
        internal static string Msg_DuplicateOperatorIdsfoundPleaseremoveallduplicateOperatorIds {
            get {
                return ResourceManager.GetString("Msg_DuplicateOperatorIdsfoundPleaseremoveallduplicateOperatorIds", resourceCulture);
            }
        }
        
        internal static string Msg_DuplicateTest_2 {
            get {
                return ResourceManager.GetString("Msg_DuplicateTest_2", resourceCulture);
            }
        }
        
        internal static string Msg_EarlierThanMaxDate_2 {
            get {
                return ResourceManager.GetString("Msg_EarlierThanMaxDate_2", resourceCulture);
            }
        }
        
        internal static string Msg_EnterEndNoDate {
            get {
                return ResourceManager.GetString("Msg_EnterEndNoDate", resourceCulture);
            }
        }
        
        internal static string Msg_EnterPassword {
            get {
                return ResourceManager.GetString("Msg_EnterPassword", resourceCulture);
            }
        }
        
        internal static string Msg_EnterUserName {
            get {
                return ResourceManager.GetString("Msg_EnterUserName", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedMaxLength_2 {
            get {
                return ResourceManager.GetString("Msg_ExceedMaxLength_2", resourceCulture);
            }
        }
        
        internal static string Msg_ExcelFormatError {
            get {
                return ResourceManager.GetString("Msg_ExcelFormatError", resourceCulture);
            }
        }
        
        internal static string Msg_ExistingCartridgeLotNum_1 {
            get {
                return ResourceManager.GetString("Msg_ExistingCartridgeLotNum_1", resourceCulture);
            }
        }
        
        internal static string Msg_ExistingOperatorID_1 {
            get {
                return ResourceManager.GetString("Msg_ExistingOperatorID_1", resourceCulture);
            }
        }
        
        internal static string Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1 {
            get {
                return ResourceManager.GetString("Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1", resourceCulture);
            }
        }
        
        internal static string Msg_ExpirationtDateshouldbevaliddate_1 {
            get {
                return ResourceManager.GetString("Msg_ExpirationtDateshouldbevaliddate_1", resourceCulture);
            }
        }
        
        internal static string Msg_FactoryDefaultCategoriesCannotEdit {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultCategoriesCannotEdit", resourceCulture);
            }
        }
        
        internal static string Msg_FactoryDefaultCategoryCannotDelete {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultCategoryCannotDelete", resourceCulture);
            }
        }
        
        internal static string Msg_FactoryDefaultProfileCannotDelete {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultProfileCannotDelete", resourceCulture);
            }
        }
        
        internal static string Msg_FactoryDefaultProfileCannotEdit {
            get {
                return ResourceManager.GetString("Msg_FactoryDefaultProfileCannotEdit", resourceCulture);
            }
        }
        
        internal static string Msg_FailedException_1 {
            get {
                return ResourceManager.GetString("Msg_FailedException_1", resourceCulture);
            }
        }
        
        internal static string Msg_FailedwithErrorCod_1 {
            get {
                return ResourceManager.GetString("Msg_FailedwithErrorCod_1", resourceCulture);
            }
        }
        
        internal static string Msg_FilterNameCannnotExceed_1 {
            get {
                return ResourceManager.GetString("Msg_FilterNameCannnotExceed_1", resourceCulture);
            }
        }
        
        internal static string Msg_FirstNameisarequiredfield_1 {
            get {
                return ResourceManager.GetString("Msg_FirstNameisarequiredfield_1", resourceCulture);
            }
        }
        
        internal static string Msg_FixAllIssuesRequired {
            get {
                return ResourceManager.GetString("Msg_FixAllIssuesRequired", resourceCulture);
            }
        }
        
        internal static string Msg_FixedLength_2 {
            get {
                return ResourceManager.GetString("Msg_FixedLength_2", resourceCulture);
            }
        }
    }
}
