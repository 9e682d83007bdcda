namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    internal partial class ru_RU {
        
        internal static string MonthtoDate {
            get {
                return ResourceManager.GetString("MonthtoDate", resourceCulture);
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
        
        internal static string Msg_AlphanumericOrDashOrDot {
            get {
                return ResourceManager.GetString("Msg_AlphanumericOrDashOrDot", resourceCulture);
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
        
        internal static string Msg_AnalyteResultsExtractCount {
            get {
                return ResourceManager.GetString("Msg_AnalyteResultsExtractCount", resourceCulture);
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
        
        internal static string Msg_CDSLessThan8Columns {
            get {
                return ResourceManager.GetString("Msg_CDSLessThan8Columns", resourceCulture);
            }
        }
        
        internal static string Msg_CDSMoreThan10Columns {
            get {
                return ResourceManager.GetString("Msg_CDSMoreThan10Columns", resourceCulture);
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
        
        internal static string Msg_CheckDefaultSelection {
            get {
                return ResourceManager.GetString("Msg_CheckDefaultSelection", resourceCulture);
            }
        }
        
        internal static string Msg_CodeExisting {
            get {
                return ResourceManager.GetString("Msg_CodeExisting", resourceCulture);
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
        
        internal static string Msg_CreateJobFirst {
            get {
                return ResourceManager.GetString("Msg_CreateJobFirst", resourceCulture);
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
        
        internal static string Msg_CSVOnOperatorOnly {
            get {
                return ResourceManager.GetString("Msg_CSVOnOperatorOnly", resourceCulture);
            }
        }
        
        internal static string MSg_CurrPswdRequired {
            get {
                return ResourceManager.GetString("MSg_CurrPswdRequired", resourceCulture);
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
        
        internal static string Msg_DefaultNotEmpty {
            get {
                return ResourceManager.GetString("Msg_DefaultNotEmpty", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteCategoryError_Assigned {
            get {
                return ResourceManager.GetString("Msg_DeleteCategoryError_Assigned", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteCategoryError_Deleted {
            get {
                return ResourceManager.GetString("Msg_DeleteCategoryError_Deleted", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteCategoryError_FacDefault {
            get {
                return ResourceManager.GetString("Msg_DeleteCategoryError_FacDefault", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteCriteriaError_Assigned {
            get {
                return ResourceManager.GetString("Msg_DeleteCriteriaError_Assigned", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteProfileError_FacDefault {
            get {
                return ResourceManager.GetString("Msg_DeleteProfileError_FacDefault", resourceCulture);
            }
        }
        
        internal static string Msg_DeleteSuccess {
            get {
                return ResourceManager.GetString("Msg_DeleteSuccess", resourceCulture);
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
        
        internal static string Msg_DeviceAlreadyExists_1 {
            get {
                return ResourceManager.GetString("Msg_DeviceAlreadyExists_1", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceCartridgesUpload {
            get {
                return ResourceManager.GetString("Msg_DeviceCartridgesUpload", resourceCulture);
            }
        }
        
        internal static string Msg_DeviceModelNameLength {
            get {
                return ResourceManager.GetString("Msg_DeviceModelNameLength", resourceCulture);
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
        
        internal static string Msg_DeviceOperatorsUpload {
            get {
                return ResourceManager.GetString("Msg_DeviceOperatorsUpload", resourceCulture);
            }
        }
        
        internal static string Msg_DevicePatientsUpload {
            get {
                return ResourceManager.GetString("Msg_DevicePatientsUpload", resourceCulture);
            }
        }
        
        internal static string Msg_DigitsOnly_1 {
            get {
                return ResourceManager.GetString("Msg_DigitsOnly_1", resourceCulture);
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
        
        internal static string Msg_EarlierStartDate {
            get {
                return ResourceManager.GetString("Msg_EarlierStartDate", resourceCulture);
            }
        }
        
        internal static string Msg_EarlierThanMaxDate_2 {
            get {
                return ResourceManager.GetString("Msg_EarlierThanMaxDate_2", resourceCulture);
            }
        }
        
        internal static string Msg_EnterDate {
            get {
                return ResourceManager.GetString("Msg_EnterDate", resourceCulture);
            }
        }
        
        internal static string Msg_EnterEndDate {
            get {
                return ResourceManager.GetString("Msg_EnterEndDate", resourceCulture);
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
        
        internal static string Msg_EnterScheduleName {
            get {
                return ResourceManager.GetString("Msg_EnterScheduleName", resourceCulture);
            }
        }
        
        internal static string Msg_EnterStartDate {
            get {
                return ResourceManager.GetString("Msg_EnterStartDate", resourceCulture);
            }
        }
        
        internal static string Msg_EnterUserName {
            get {
                return ResourceManager.GetString("Msg_EnterUserName", resourceCulture);
            }
        }
        
        internal static string Msg_EnterValidDate {
            get {
                return ResourceManager.GetString("Msg_EnterValidDate", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedMaxLength_2 {
            get {
                return ResourceManager.GetString("Msg_ExceedMaxLength_2", resourceCulture);
            }
        }
        
        internal static string Msg_ExceedsLimit {
            get {
                return ResourceManager.GetString("Msg_ExceedsLimit", resourceCulture);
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
        
        internal static string Msg_ExistingControlLot_2 {
            get {
                return ResourceManager.GetString("Msg_ExistingControlLot_2", resourceCulture);
            }
        }
        
        internal static string Msg_ExistingOperatorID_1 {
            get {
                return ResourceManager.GetString("Msg_ExistingOperatorID_1", resourceCulture);
            }
        }
        
        internal static string Msg_ExistPolicyWithName_2 {
            get {
                return ResourceManager.GetString("Msg_ExistPolicyWithName_2", resourceCulture);
            }
        }
        
        internal static string Msg_ExpirationDateFormattedshouldbevaliddate {
            get {
                return ResourceManager.GetString("Msg_ExpirationDateFormattedshouldbevaliddate", resourceCulture);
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
        
        internal static string Msg_ExportTests {
            get {
                return ResourceManager.GetString("Msg_ExportTests", resourceCulture);
            }
        }
        
        internal static string Msg_ExtendDays_1 {
            get {
                return ResourceManager.GetString("Msg_ExtendDays_1", resourceCulture);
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
        
        internal static string Msg_FixIt {
            get {
                return ResourceManager.GetString("Msg_FixIt", resourceCulture);
            }
        }
        
        internal static string Msg_FoundDuplicateDevice {
            get {
                return ResourceManager.GetString("Msg_FoundDuplicateDevice", resourceCulture);
            }
        }
        
        internal static string Msg_FutureStartEndDate {
            get {
                return ResourceManager.GetString("Msg_FutureStartEndDate", resourceCulture);
            }
        }
        
        internal static string Msg_GenericNarrowDownSearch_2 {
            get {
                return ResourceManager.GetString("Msg_GenericNarrowDownSearch_2", resourceCulture);
            }
        }
        
        internal static string Msg_GreaterThanMin_2 {
            get {
                return ResourceManager.GetString("Msg_GreaterThanMin_2", resourceCulture);
            }
        }
        
        internal static string Msg_HandlerMissing {
            get {
                return ResourceManager.GetString("Msg_HandlerMissing", resourceCulture);
            }
        }
        
        internal static string Msg_IDGenerationDescription {
            get {
                return ResourceManager.GetString("Msg_IDGenerationDescription", resourceCulture);
            }
        }
        
        internal static string Msg_IEWarning {
            get {
                return ResourceManager.GetString("Msg_IEWarning", resourceCulture);
            }
        }
        
        internal static string Msg_InfoSysAlreadyExistingConnection {
            get {
                return ResourceManager.GetString("Msg_InfoSysAlreadyExistingConnection", resourceCulture);
            }
        }
        
        internal static string Msg_InitialCertDateFormattedshouldbevaliddate_1 {
            get {
                return ResourceManager.GetString("Msg_InitialCertDateFormattedshouldbevaliddate_1", resourceCulture);
            }
        }
        
        internal static string Msg_InitialCertDateFormattedshouldnotbelaterthanStartDate_1 {
            get {
                return ResourceManager.GetString("Msg_InitialCertDateFormattedshouldnotbelaterthanStartDate_1", resourceCulture);
            }
        }
        
        internal static string Msg_InstallExcel {
            get {
                return ResourceManager.GetString("Msg_InstallExcel", resourceCulture);
            }
        }
        
        internal static string Msg_Instruction_ToDeleteAssignedProfiles {
            get {
                return ResourceManager.GetString("Msg_Instruction_ToDeleteAssignedProfiles", resourceCulture);
            }
        }
        
        internal static string Msg_Instruction_ToRemoveAssignedProfiles {
            get {
                return ResourceManager.GetString("Msg_Instruction_ToRemoveAssignedProfiles", resourceCulture);
            }
        }
        
        internal static string Msg_Instruction_ToViewAssignedProfiles {
            get {
                return ResourceManager.GetString("Msg_Instruction_ToViewAssignedProfiles", resourceCulture);
            }
        }
        
        internal static string Msg_InvalidDateRange {
            get {
                return ResourceManager.GetString("Msg_InvalidDateRange", resourceCulture);
            }
        }
        
        internal static string Msg_IsMoreThan {
            get {
                return ResourceManager.GetString("Msg_IsMoreThan", resourceCulture);
            }
        }
        
        internal static string Msg_IsNotValid {
            get {
                return ResourceManager.GetString("Msg_IsNotValid", resourceCulture);
            }
        }
        
        internal static string Msg_iSTATCDSError {
            get {
                return ResourceManager.GetString("Msg_iSTATCDSError", resourceCulture);
            }
        }
        
        internal static string Msg_iSTATLocationsUpload {
            get {
                return ResourceManager.GetString("Msg_iSTATLocationsUpload", resourceCulture);
            }
        }
        
        internal static string Msg_iSTATNotConnected {
            get {
                return ResourceManager.GetString("Msg_iSTATNotConnected", resourceCulture);
            }
        }
        
        internal static string Msg_iSTATOperatorsUpload {
            get {
                return ResourceManager.GetString("Msg_iSTATOperatorsUpload", resourceCulture);
            }
        }
        
        internal static string Msg_iSTATPatientsUpload {
            get {
                return ResourceManager.GetString("Msg_iSTATPatientsUpload", resourceCulture);
            }
        }
        
        internal static string Msg_javaScriptRequired {
            get {
                return ResourceManager.GetString("Msg_javaScriptRequired", resourceCulture);
            }
        }
        
        internal static string Msg_JobCreatedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_JobCreatedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_JobDeletedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_JobDeletedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_JobsDeletedSuccessfully {
            get {
                return ResourceManager.GetString("Msg_JobsDeletedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Msg_LabelQuestRemove {
            get {
                return ResourceManager.GetString("Msg_LabelQuestRemove", resourceCulture);
            }
        }
        
        internal static string Msg_LabelTextEmpty {
            get {
                return ResourceManager.GetString("Msg_LabelTextEmpty", resourceCulture);
            }
        }
        
        internal static string Msg_LabelTextUsed {
            get {
                return ResourceManager.GetString("Msg_LabelTextUsed", resourceCulture);
            }
        }
        
        internal static string Msg_LastNameisarequiredfield_1 {
            get {
                return ResourceManager.GetString("Msg_LastNameisarequiredfield_1", resourceCulture);
            }
        }
        
        internal static string Msg_LaterThanMinDate_2 {
            get {
                return ResourceManager.GetString("Msg_LaterThanMinDate_2", resourceCulture);
            }
        }
        
        internal static string Msg_LeveyJenningsSupport {
            get {
                return ResourceManager.GetString("Msg_LeveyJenningsSupport", resourceCulture);
            }
        }
        
        internal static string Msg_Line_1 {
            get {
                return ResourceManager.GetString("Msg_Line_1", resourceCulture);
            }
        }
        
        internal static string Msg_LISSendPending {
            get {
                return ResourceManager.GetString("Msg_LISSendPending", resourceCulture);
            }
        }
        
        internal static string Msg_LISSendRejected_1 {
            get {
                return ResourceManager.GetString("Msg_LISSendRejected_1", resourceCulture);
            }
        }
        
        internal static string Msg_LISSendSuccess_1 {
            get {
                return ResourceManager.GetString("Msg_LISSendSuccess_1", resourceCulture);
            }
        }
        
        internal static string Msg_LocationNameLength {
            get {
                return ResourceManager.GetString("Msg_LocationNameLength", resourceCulture);
            }
        }
        
        internal static string Msg_LocationReqd {
            get {
                return ResourceManager.GetString("Msg_LocationReqd", resourceCulture);
            }
        }
        
        internal static string Msg_MakeOrganizationDefaultOCMProfileSuccess_1 {
            get {
                return ResourceManager.GetString("Msg_MakeOrganizationDefaultOCMProfileSuccess_1", resourceCulture);
            }
        }
        
        internal static string Msg_MaxLength_2 {
            get {
                return ResourceManager.GetString("Msg_MaxLength_2", resourceCulture);
            }
        }
        
        internal static string Msg_MaxLength_2_CS {
            get {
                return ResourceManager.GetString("Msg_MaxLength_2_CS", resourceCulture);
            }
        }
        
        internal static string Msg_MinLength_2 {
            get {
                return ResourceManager.GetString("Msg_MinLength_2", resourceCulture);
            }
        }
        
        internal static string Msg_MissingDeviceModel_1 {
            get {
                return ResourceManager.GetString("Msg_MissingDeviceModel_1", resourceCulture);
            }
        }
        
        internal static string Msg_MissingExpirationDateFormated_1 {
            get {
                return ResourceManager.GetString("Msg_MissingExpirationDateFormated_1", resourceCulture);
            }
        }
        
        internal static string Msg_MissingInitialCertDateFormated_1 {
            get {
                return ResourceManager.GetString("Msg_MissingInitialCertDateFormated_1", resourceCulture);
            }
        }
        
        internal static string Msg_MissingStartDateFormated_1 {
            get {
                return ResourceManager.GetString("Msg_MissingStartDateFormated_1", resourceCulture);
            }
        }
        
        internal static string Msg_MixedLISNotSupported {
            get {
                return ResourceManager.GetString("Msg_MixedLISNotSupported", resourceCulture);
            }
        }
        
        internal static string Msg_ModelReqd {
            get {
                return ResourceManager.GetString("Msg_ModelReqd", resourceCulture);
            }
        }
        
        internal static string Msg_MultipleRecordResendToLIS {
            get {
                return ResourceManager.GetString("Msg_MultipleRecordResendToLIS", resourceCulture);
            }
        }
        
        internal static string Msg_MultipleRecordSendToLIS {
            get {
                return ResourceManager.GetString("Msg_MultipleRecordSendToLIS", resourceCulture);
            }
        }
        
        internal static string Msg_NameReqd {
            get {
                return ResourceManager.GetString("Msg_NameReqd", resourceCulture);
            }
        }
        
        internal static string Msg_NarrowDownSearch_2 {
            get {
                return ResourceManager.GetString("Msg_NarrowDownSearch_2", resourceCulture);
            }
        }
        
        internal static string Msg_NetworkAddressReqd {
            get {
                return ResourceManager.GetString("Msg_NetworkAddressReqd", resourceCulture);
            }
        }
        
        internal static string Msg_NewAreaAdded_3 {
            get {
                return ResourceManager.GetString("Msg_NewAreaAdded_3", resourceCulture);
            }
        }
        
        internal static string Msg_NewDepartmentAdded_2 {
            get {
                return ResourceManager.GetString("Msg_NewDepartmentAdded_2", resourceCulture);
            }
        }
        
        internal static string Msg_NewFacilityAdded_1 {
            get {
                return ResourceManager.GetString("Msg_NewFacilityAdded_1", resourceCulture);
            }
        }
        
        internal static string Msg_NewLocationAdded_1 {
            get {
                return ResourceManager.GetString("Msg_NewLocationAdded_1", resourceCulture);
            }
        }
        
        internal static string MSg_NewPswdRequired {
            get {
                return ResourceManager.GetString("MSg_NewPswdRequired", resourceCulture);
            }
        }
        
        internal static string Msg_NewReportAdded_1 {
            get {
                return ResourceManager.GetString("Msg_NewReportAdded_1", resourceCulture);
            }
        }
        
        internal static string Msg_NoDataReturned {
            get {
                return ResourceManager.GetString("Msg_NoDataReturned", resourceCulture);
            }
        }
        
        internal static string Msg_NoPattern_2 {
            get {
                return ResourceManager.GetString("Msg_NoPattern_2", resourceCulture);
            }
        }
        
        internal static string Msg_NoSufficientCertificateToRecertify {
            get {
                return ResourceManager.GetString("Msg_NoSufficientCertificateToRecertify", resourceCulture);
            }
        }
        
        internal static string Msg_NotEmpty_1 {
            get {
                return ResourceManager.GetString("Msg_NotEmpty_1", resourceCulture);
            }
        }
        
        internal static string Msg_NotExist {
            get {
                return ResourceManager.GetString("Msg_NotExist", resourceCulture);
            }
        }
        
        internal static string Msg_NotQualifiedRow_1 {
            get {
                return ResourceManager.GetString("Msg_NotQualifiedRow_1", resourceCulture);
            }
        }
        
        internal static string Msg_NotReportedResultIn_1 {
            get {
                return ResourceManager.GetString("Msg_NotReportedResultIn_1", resourceCulture);
            }
        }
        
        internal static string Msg_NotSuccessfulError_1 {
            get {
                return ResourceManager.GetString("Msg_NotSuccessfulError_1", resourceCulture);
            }
        }
        
        internal static string Msg_NotSupported {
            get {
                return ResourceManager.GetString("Msg_NotSupported", resourceCulture);
            }
        }
        
        internal static string Msg_NotSupported_1 {
            get {
                return ResourceManager.GetString("Msg_NotSupported_1", resourceCulture);
            }
        }
        
        internal static string Msg_NotValidEmail_1 {
            get {
                return ResourceManager.GetString("Msg_NotValidEmail_1", resourceCulture);
            }
        }
        
        internal static string Msg_NoUserDefinedAlerts {
            get {
                return ResourceManager.GetString("Msg_NoUserDefinedAlerts", resourceCulture);
            }
        }
        
        internal static string Msg_OnlyAllowLetterNumberSpace {
            get {
                return ResourceManager.GetString("Msg_OnlyAllowLetterNumberSpace", resourceCulture);
            }
        }
        
        internal static string Msg_OperatorExceedsMaximumLengthof_3 {
            get {
                return ResourceManager.GetString("Msg_OperatorExceedsMaximumLengthof_3", resourceCulture);
            }
        }
        
        internal static string Msg_OperatorIDUpdateFailed_1 {
            get {
                return ResourceManager.GetString("Msg_OperatorIDUpdateFailed_1", resourceCulture);
            }
        }
        
        internal static string Msg_OperatorWithInconsistentPolicy_1 {
            get {
                return ResourceManager.GetString("Msg_OperatorWithInconsistentPolicy_1", resourceCulture);
            }
        }
        
        internal static string Msg_OpfileuploadDataRow {
            get {
                return ResourceManager.GetString("Msg_OpfileuploadDataRow", resourceCulture);
            }
        }
        
        internal static string Msg_PasswordRequired {
            get {
                return ResourceManager.GetString("Msg_PasswordRequired", resourceCulture);
            }
        }
        
        internal static string Msg_PasswordSpeCharRules_1 {
            get {
                return ResourceManager.GetString("Msg_PasswordSpeCharRules_1", resourceCulture);
            }
        }
        
        internal static string Msg_PersistentError4DuplicatedKey_1 {
            get {
                return ResourceManager.GetString("Msg_PersistentError4DuplicatedKey_1", resourceCulture);
            }
        }
        
        internal static string Msg_PhraseConnection_2 {
            get {
                return ResourceManager.GetString("Msg_PhraseConnection_2", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseChangeCompetencyCriteriaStatus {
            get {
                return ResourceManager.GetString("Msg_PleaseChangeCompetencyCriteriaStatus", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseEnterNoMoreThan_1 {
            get {
                return ResourceManager.GetString("Msg_PleaseEnterNoMoreThan_1", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseEnterValidDates {
            get {
                return ResourceManager.GetString("Msg_PleaseEnterValidDates", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseFinishExistingUpdates {
            get {
                return ResourceManager.GetString("Msg_PleaseFinishExistingUpdates", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSeeAttached {
            get {
                return ResourceManager.GetString("Msg_PleaseSeeAttached", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelect_1 {
            get {
                return ResourceManager.GetString("Msg_PleaseSelect_1", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectColor {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectColor", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectForBehavior_1 {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectForBehavior_1", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectOneRow {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectOneRow", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectOption {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectOption", resourceCulture);
            }
        }
        
        internal static string Msg_PleaseSelectRow {
            get {
                return ResourceManager.GetString("Msg_PleaseSelectRow", resourceCulture);
            }
        }
        
        internal static string MSg_PlsEnterNewPswd {
            get {
                return ResourceManager.GetString("MSg_PlsEnterNewPswd", resourceCulture);
            }
        }
        
        internal static string MSg_PlsReTypeNewPswdRequired {
            get {
                return ResourceManager.GetString("MSg_PlsReTypeNewPswdRequired", resourceCulture);
            }
        }
        
        internal static string Msg_ProfileDescription {
            get {
                return ResourceManager.GetString("Msg_ProfileDescription", resourceCulture);
            }
        }
        
        internal static string Msg_QC_ExcludeAndAcknowledgeConfirm {
            get {
                return ResourceManager.GetString("Msg_QC_ExcludeAndAcknowledgeConfirm", resourceCulture);
            }
        }
        
        internal static string Msg_QC_ExcludeConfirm {
            get {
                return ResourceManager.GetString("Msg_QC_ExcludeConfirm", resourceCulture);
            }
        }
        
        internal static string Msg_QC_IncludeConfirm {
            get {
                return ResourceManager.GetString("Msg_QC_IncludeConfirm", resourceCulture);
            }
        }
    }
}
