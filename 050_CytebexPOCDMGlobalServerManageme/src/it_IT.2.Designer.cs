namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    internal partial class it_IT {
        
        internal static string NoRecordsToTrimReqdAmt {
            get {
                return ResourceManager.GetString("NoRecordsToTrimReqdAmt", resourceCulture);
            }
        }
        
        internal static string NoRecordsToTrimRetain {
            get {
                return ResourceManager.GetString("NoRecordsToTrimRetain", resourceCulture);
            }
        }
        
        internal static string NoRecordsToTrimThresholdSetting {
            get {
                return ResourceManager.GetString("NoRecordsToTrimThresholdSetting", resourceCulture);
            }
        }
        
        internal static string NoResponse {
            get {
                return ResourceManager.GetString("NoResponse", resourceCulture);
            }
        }
        
        internal static string NoResponseFromHost {
            get {
                return ResourceManager.GetString("NoResponseFromHost", resourceCulture);
            }
        }
        
        internal static string NormalHigh {
            get {
                return ResourceManager.GetString("NormalHigh", resourceCulture);
            }
        }
        
        internal static string NormalLow {
            get {
                return ResourceManager.GetString("NormalLow", resourceCulture);
            }
        }
        
        internal static string NormalMax {
            get {
                return ResourceManager.GetString("NormalMax", resourceCulture);
            }
        }
        
        internal static string NormalMin {
            get {
                return ResourceManager.GetString("NormalMin", resourceCulture);
            }
        }
        
        internal static string NormalRange {
            get {
                return ResourceManager.GetString("NormalRange", resourceCulture);
            }
        }
        
        internal static string NoSecurityEncryption {
            get {
                return ResourceManager.GetString("NoSecurityEncryption", resourceCulture);
            }
        }
        
        internal static string NotAcknowledged {
            get {
                return ResourceManager.GetString("NotAcknowledged", resourceCulture);
            }
        }
        
        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }
        
        internal static string NotConfigured {
            get {
                return ResourceManager.GetString("NotConfigured", resourceCulture);
            }
        }
        
        internal static string NotDownloaded {
            get {
                return ResourceManager.GetString("NotDownloaded", resourceCulture);
            }
        }
        
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        internal static string NotificationCaregiver {
            get {
                return ResourceManager.GetString("NotificationCaregiver", resourceCulture);
            }
        }
        
        internal static string NotificationComment {
            get {
                return ResourceManager.GetString("NotificationComment", resourceCulture);
            }
        }
        
        internal static string NotificationTime {
            get {
                return ResourceManager.GetString("NotificationTime", resourceCulture);
            }
        }
        
        internal static string NotSent {
            get {
                return ResourceManager.GetString("NotSent", resourceCulture);
            }
        }
        
        internal static string Notsupported_semicolon {
            get {
                return ResourceManager.GetString("Notsupported_semicolon", resourceCulture);
            }
        }
        
        internal static string Notsupportedalerttype {
            get {
                return ResourceManager.GetString("Notsupportedalerttype", resourceCulture);
            }
        }
        
        internal static string NoValidationApplied {
            get {
                return ResourceManager.GetString("NoValidationApplied", resourceCulture);
            }
        }
        
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        internal static string NTestshaveNoUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveNoUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        internal static string NTestshaveUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        internal static string NTestsLISStatusNotSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusNotSent", resourceCulture);
            }
        }
        
        internal static string NTestsLISStatusPendingAwaitingResponse {
            get {
                return ResourceManager.GetString("NTestsLISStatusPendingAwaitingResponse", resourceCulture);
            }
        }
        
        internal static string NTestsLISStatusRejected {
            get {
                return ResourceManager.GetString("NTestsLISStatusRejected", resourceCulture);
            }
        }
        
        internal static string NTestsLISStatusSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusSent", resourceCulture);
            }
        }
        
        internal static string NTestsNotControlCalverProf {
            get {
                return ResourceManager.GetString("NTestsNotControlCalverProf", resourceCulture);
            }
        }
        
        internal static string Number1 {
            get {
                return ResourceManager.GetString("Number1", resourceCulture);
            }
        }
        
        internal static string Number12 {
            get {
                return ResourceManager.GetString("Number12", resourceCulture);
            }
        }
        
        internal static string Number2 {
            get {
                return ResourceManager.GetString("Number2", resourceCulture);
            }
        }
        
        internal static string Number24 {
            get {
                return ResourceManager.GetString("Number24", resourceCulture);
            }
        }
        
        internal static string Number3 {
            get {
                return ResourceManager.GetString("Number3", resourceCulture);
            }
        }
        
        internal static string Number4 {
            get {
                return ResourceManager.GetString("Number4", resourceCulture);
            }
        }
        
        internal static string Number6 {
            get {
                return ResourceManager.GetString("Number6", resourceCulture);
            }
        }
        
        internal static string Number8 {
            get {
                return ResourceManager.GetString("Number8", resourceCulture);
            }
        }
        
        internal static string Numeric {
            get {
                return ResourceManager.GetString("Numeric", resourceCulture);
            }
        }
        
        internal static string NumericOnly {
            get {
                return ResourceManager.GetString("NumericOnly", resourceCulture);
            }
        }
        
        internal static string NurseMgr {
            get {
                return ResourceManager.GetString("NurseMgr", resourceCulture);
            }
        }
        
        internal static string ObservationMessageErrorAlert {
            get {
                return ResourceManager.GetString("ObservationMessageErrorAlert", resourceCulture);
            }
        }
        
        internal static string Occurs {
            get {
                return ResourceManager.GetString("Occurs", resourceCulture);
            }
        }
        
        internal static string OccursEvery {
            get {
                return ResourceManager.GetString("OccursEvery", resourceCulture);
            }
        }
        
        internal static string OccursOnceAt {
            get {
                return ResourceManager.GetString("OccursOnceAt", resourceCulture);
            }
        }
        
        internal static string OCM_Cri_AddErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate", resourceCulture);
            }
        }
        
        internal static string OCM_Cri_AddErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate_help", resourceCulture);
            }
        }
        
        internal static string OCM_Cri_DeleteErr_ProfileAssigned {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned", resourceCulture);
            }
        }
        
        internal static string OCM_Cri_DeleteErr_ProfileAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned_help", resourceCulture);
            }
        }
        
        internal static string OCM_DMO {
            get {
                return ResourceManager.GetString("OCM_DMO", resourceCulture);
            }
        }
        
        internal static string OCM_DPO {
            get {
                return ResourceManager.GetString("OCM_DPO", resourceCulture);
            }
        }
        
        internal static string OCM_ELS {
            get {
                return ResourceManager.GetString("OCM_ELS", resourceCulture);
            }
        }
        
        internal static string OCM_ExternalDataEvt {
            get {
                return ResourceManager.GetString("OCM_ExternalDataEvt", resourceCulture);
            }
        }
        
        internal static string OCM_InstEvt {
            get {
                return ResourceManager.GetString("OCM_InstEvt", resourceCulture);
            }
        }
        
        internal static string OCM_InvalidProfileID {
            get {
                return ResourceManager.GetString("OCM_InvalidProfileID", resourceCulture);
            }
        }
        
        internal static string OCM_InvalidTrackerID {
            get {
                return ResourceManager.GetString("OCM_InvalidTrackerID", resourceCulture);
            }
        }
        
        internal static string OCM_LQC {
            get {
                return ResourceManager.GetString("OCM_LQC", resourceCulture);
            }
        }
        
        internal static string OCM_ManualEvt {
            get {
                return ResourceManager.GetString("OCM_ManualEvt", resourceCulture);
            }
        }
        
        internal static string OCM_NotFoundCriteriaID {
            get {
                return ResourceManager.GetString("OCM_NotFoundCriteriaID", resourceCulture);
            }
        }
        
        internal static string OCM_NotFoundProfileID {
            get {
                return ResourceManager.GetString("OCM_NotFoundProfileID", resourceCulture);
            }
        }
        
        internal static string OCM_OperatorChangeDepartment {
            get {
                return ResourceManager.GetString("OCM_OperatorChangeDepartment", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_LocAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_LocAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned_help", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_OpeAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_OpeAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned_help", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_OrgDflt {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_DeleteErr_OrgDflt_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt_help", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_ProfileNotFound {
            get {
                return ResourceManager.GetString("OCM_Pro_ProfileNotFound", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_SaveErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate", resourceCulture);
            }
        }
        
        internal static string OCM_Pro_SaveErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate_help", resourceCulture);
            }
        }
        
        internal static string OCM_ProfileSource {
            get {
                return ResourceManager.GetString("OCM_ProfileSource", resourceCulture);
            }
        }
        
        internal static string OCM_QZC {
            get {
                return ResourceManager.GetString("OCM_QZC", resourceCulture);
            }
        }
        
        internal static string OCM_RecertProfileSource {
            get {
                return ResourceManager.GetString("OCM_RecertProfileSource", resourceCulture);
            }
        }
        
        internal static string OCM_ResultQC {
            get {
                return ResourceManager.GetString("OCM_ResultQC", resourceCulture);
            }
        }
        
        internal static string OCM_ResultTRN {
            get {
                return ResourceManager.GetString("OCM_ResultTRN", resourceCulture);
            }
        }
        
        internal static string OCM_RGC {
            get {
                return ResourceManager.GetString("OCM_RGC", resourceCulture);
            }
        }
        
        internal static string OCM_RKC {
            get {
                return ResourceManager.GetString("OCM_RKC", resourceCulture);
            }
        }
        
        internal static string OCM_RPC {
            get {
                return ResourceManager.GetString("OCM_RPC", resourceCulture);
            }
        }
        
        internal static string OCM_TCC {
            get {
                return ResourceManager.GetString("OCM_TCC", resourceCulture);
            }
        }
        
        internal static string OCM_TestResultEvt {
            get {
                return ResourceManager.GetString("OCM_TestResultEvt", resourceCulture);
            }
        }
        
        internal static string OCM_TMTC {
            get {
                return ResourceManager.GetString("OCM_TMTC", resourceCulture);
            }
        }
        
        internal static string OCM_Trk_AutoCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_AutoCertified", resourceCulture);
            }
        }
        
        internal static string OCM_Trk_DeleteOprTracker {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteOprTracker", resourceCulture);
            }
        }
        
        internal static string OCM_Trk_DeleteProfileError {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteProfileError", resourceCulture);
            }
        }
        
        internal static string OCM_Trk_EditOprCompetencyCriteria {
            get {
                return ResourceManager.GetString("OCM_Trk_EditOprCompetencyCriteria", resourceCulture);
            }
        }
        
        internal static string OCM_Trk_ManuallyCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_ManuallyCertified", resourceCulture);
            }
        }
        
        internal static string OCMCriteria {
            get {
                return ResourceManager.GetString("OCMCriteria", resourceCulture);
            }
        }
        
        internal static string OCMProfile {
            get {
                return ResourceManager.GetString("OCMProfile", resourceCulture);
            }
        }
        
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        internal static string OD {
            get {
                return ResourceManager.GetString("OD", resourceCulture);
            }
        }
        
        internal static string Odd {
            get {
                return ResourceManager.GetString("Odd", resourceCulture);
            }
        }
        
        internal static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        internal static string ofevery {
            get {
                return ResourceManager.GetString("ofevery", resourceCulture);
            }
        }
        
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OldValue {
            get {
                return ResourceManager.GetString("OldValue", resourceCulture);
            }
        }
        
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        internal static string on_lower {
            get {
                return ResourceManager.GetString("on_lower", resourceCulture);
            }
        }
        
        internal static string OneDay {
            get {
                return ResourceManager.GetString("OneDay", resourceCulture);
            }
        }
        
        internal static string Onetime {
            get {
                return ResourceManager.GetString("Onetime", resourceCulture);
            }
        }
        
        internal static string OnetimeOccurrence {
            get {
                return ResourceManager.GetString("OnetimeOccurrence", resourceCulture);
            }
        }
        
        internal static string OnScreenHelp {
            get {
                return ResourceManager.GetString("OnScreenHelp", resourceCulture);
            }
        }
        
        internal static string OPCCCheckDigit {
            get {
                return ResourceManager.GetString("OPCCCheckDigit", resourceCulture);
            }
        }
        
        internal static string OpDocumentationofAlertValues {
            get {
                return ResourceManager.GetString("OpDocumentationofAlertValues", resourceCulture);
            }
        }
        
        internal static string OpDocumentationQCOutliers {
            get {
                return ResourceManager.GetString("OpDocumentationQCOutliers", resourceCulture);
            }
        }
        
        internal static string OpenSystem {
            get {
                return ResourceManager.GetString("OpenSystem", resourceCulture);
            }
        }
        
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        internal static string Operator_HomeLocation_1 {
            get {
                return ResourceManager.GetString("Operator_HomeLocation_1", resourceCulture);
            }
        }
        
        internal static string Operator_ID_1 {
            get {
                return ResourceManager.GetString("Operator_ID_1", resourceCulture);
            }
        }
        
        internal static string Operator_Name_FirstName_MiddleName_LastName_3 {
            get {
                return ResourceManager.GetString("Operator_Name_FirstName_MiddleName_LastName_3", resourceCulture);
            }
        }
        
        internal static string OperatorCertificateTemplate {
            get {
                return ResourceManager.GetString("OperatorCertificateTemplate", resourceCulture);
            }
        }
        
        internal static string OperatorCertificationDue {
            get {
                return ResourceManager.GetString("OperatorCertificationDue", resourceCulture);
            }
        }
        
        internal static string OperatorCertificationExpired {
            get {
                return ResourceManager.GetString("OperatorCertificationExpired", resourceCulture);
            }
        }
        
        internal static string OperatorCertificationReport {
            get {
                return ResourceManager.GetString("OperatorCertificationReport", resourceCulture);
            }
        }
        
        internal static string OperatorCertified {
            get {
                return ResourceManager.GetString("OperatorCertified", resourceCulture);
            }
        }
        
        internal static string OperatorCompetencyHistoryReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyHistoryReport", resourceCulture);
            }
        }
        
        internal static string OperatorCompetencyProgressReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyProgressReport", resourceCulture);
            }
        }
        
        internal static string OperatorEditSubmissionsuccessful {
            get {
                return ResourceManager.GetString("OperatorEditSubmissionsuccessful", resourceCulture);
            }
        }
        
        internal static string OperatorEvents {
            get {
                return ResourceManager.GetString("OperatorEvents", resourceCulture);
            }
        }
        
        internal static string OperatorExpirationWarning {
            get {
                return ResourceManager.GetString("OperatorExpirationWarning", resourceCulture);
            }
        }
        
        internal static string OperatorID {
            get {
                return ResourceManager.GetString("OperatorID", resourceCulture);
            }
        }
        
        internal static string OperatorID_1 {
            get {
                return ResourceManager.GetString("OperatorID_1", resourceCulture);
            }
        }
        
        internal static string OperatorIDEntryMethod {
            get {
                return ResourceManager.GetString("OperatorIDEntryMethod", resourceCulture);
            }
        }
        
        internal static string OperatorIDInputType {
            get {
                return ResourceManager.GetString("OperatorIDInputType", resourceCulture);
            }
        }
        
        internal static string OperatorListReport {
            get {
                return ResourceManager.GetString("OperatorListReport", resourceCulture);
            }
        }
        
        internal static string OperatorLockout {
            get {
                return ResourceManager.GetString("OperatorLockout", resourceCulture);
            }
        }
        
        internal static string OperatorName {
            get {
                return ResourceManager.GetString("OperatorName", resourceCulture);
            }
        }
        
        internal static string OperatorName_1 {
            get {
                return ResourceManager.GetString("OperatorName_1", resourceCulture);
            }
        }
        
        internal static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        internal static string OperatorSettings {
            get {
                return ResourceManager.GetString("OperatorSettings", resourceCulture);
            }
        }
        
        internal static string OperatorStatus {
            get {
                return ResourceManager.GetString("OperatorStatus", resourceCulture);
            }
        }
        
        internal static string OperatorStatus_1 {
            get {
                return ResourceManager.GetString("OperatorStatus_1", resourceCulture);
            }
        }
        
        internal static string OperatorUpdateTime {
            get {
                return ResourceManager.GetString("OperatorUpdateTime", resourceCulture);
            }
        }
        
        internal static string OperatorWorkFacilityExtract {
            get {
                return ResourceManager.GetString("OperatorWorkFacilityExtract", resourceCulture);
            }
        }
        
        internal static string OpID {
            get {
                return ResourceManager.GetString("OpID", resourceCulture);
            }
        }
        
        internal static string OpName {
            get {
                return ResourceManager.GetString("OpName", resourceCulture);
            }
        }
        
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        internal static string Optional {
            get {
                return ResourceManager.GetString("Optional", resourceCulture);
            }
        }
        
        internal static string OrderNoAccessionNo {
            get {
                return ResourceManager.GetString("OrderNoAccessionNo", resourceCulture);
            }
        }
        
        internal static string OrderNumber {
            get {
                return ResourceManager.GetString("OrderNumber", resourceCulture);
            }
        }
        
        internal static string OrderPhysician {
            get {
                return ResourceManager.GetString("OrderPhysician", resourceCulture);
            }
        }
        
        internal static string Organization {
            get {
                return ResourceManager.GetString("Organization", resourceCulture);
            }
        }
        
        internal static string OrganizationDefault {
            get {
                return ResourceManager.GetString("OrganizationDefault", resourceCulture);
            }
        }
        
        internal static string OrganizationDefaultProfile {
            get {
                return ResourceManager.GetString("OrganizationDefaultProfile", resourceCulture);
            }
        }
        
        internal static string OrganizationInfo {
            get {
                return ResourceManager.GetString("OrganizationInfo", resourceCulture);
            }
        }
        
        internal static string OriginalCertificationDate {
            get {
                return ResourceManager.GetString("OriginalCertificationDate", resourceCulture);
            }
        }
        
        internal static string OriginalCertificationDate_1 {
            get {
                return ResourceManager.GetString("OriginalCertificationDate_1", resourceCulture);
            }
        }
        
        internal static string OriginalCertifiedDate {
            get {
                return ResourceManager.GetString("OriginalCertifiedDate", resourceCulture);
            }
        }
        
        internal static string ORUR30 {
            get {
                return ResourceManager.GetString("ORUR30", resourceCulture);
            }
        }
        
        internal static string ORUR31 {
            get {
                return ResourceManager.GetString("ORUR31", resourceCulture);
            }
        }
        
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        internal static string OutBound {
            get {
                return ResourceManager.GetString("OutBound", resourceCulture);
            }
        }
        
        internal static string OutOfCriticalRange {
            get {
                return ResourceManager.GetString("OutOfCriticalRange", resourceCulture);
            }
        }
        
        internal static string OutOfRange {
            get {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }
        
        internal static string OutOfRangeAlert {
            get {
                return ResourceManager.GetString("OutOfRangeAlert", resourceCulture);
            }
        }
        
        internal static string OutOfRangeTest {
            get {
                return ResourceManager.GetString("OutOfRangeTest", resourceCulture);
            }
        }
        
        internal static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        internal static string OutsideRange {
            get {
                return ResourceManager.GetString("OutsideRange", resourceCulture);
            }
        }
        
        internal static string OverallInstalledApplication {
            get {
                return ResourceManager.GetString("OverallInstalledApplication", resourceCulture);
            }
        }
        
        internal static string OverfilledCartridge {
            get {
                return ResourceManager.GetString("OverfilledCartridge", resourceCulture);
            }
        }
        
        internal static string PackageID {
            get {
                return ResourceManager.GetString("PackageID", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        internal static string PanelName {
            get {
                return ResourceManager.GetString("PanelName", resourceCulture);
            }
        }
        
        internal static string PanelNotes {
            get {
                return ResourceManager.GetString("PanelNotes", resourceCulture);
            }
        }
        
        internal static string Panels {
            get {
                return ResourceManager.GetString("Panels", resourceCulture);
            }
        }
        
        internal static string ParameterGroup {
            get {
                return ResourceManager.GetString("ParameterGroup", resourceCulture);
            }
        }
        
        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        internal static string Parity {
            get {
                return ResourceManager.GetString("Parity", resourceCulture);
            }
        }
        
        internal static string PartitionStatsTestRecords {
            get {
                return ResourceManager.GetString("PartitionStatsTestRecords", resourceCulture);
            }
        }
        
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        internal static string Passed {
            get {
                return ResourceManager.GetString("Passed", resourceCulture);
            }
        }
        
        internal static string PassedIDValidation {
            get {
                return ResourceManager.GetString("PassedIDValidation", resourceCulture);
            }
        }
        
        internal static string PassedLotNumValidation {
            get {
                return ResourceManager.GetString("PassedLotNumValidation", resourceCulture);
            }
        }
        
        internal static string PassedQCTests {
            get {
                return ResourceManager.GetString("PassedQCTests", resourceCulture);
            }
        }
        
        internal static string PassFailslash {
            get {
                return ResourceManager.GetString("PassFailslash", resourceCulture);
            }
        }
        
        internal static string Passphrase {
            get {
                return ResourceManager.GetString("Passphrase", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string Password_ChangeSuccess {
            get {
                return ResourceManager.GetString("Password_ChangeSuccess", resourceCulture);
            }
        }
        
        internal static string Password_Complexity {
            get {
                return ResourceManager.GetString("Password_Complexity", resourceCulture);
            }
        }
        
        internal static string Password_EmailSent {
            get {
                return ResourceManager.GetString("Password_EmailSent", resourceCulture);
            }
        }
        
        internal static string Password_Expired {
            get {
                return ResourceManager.GetString("Password_Expired", resourceCulture);
            }
        }
        
        internal static string Password_Invalid {
            get {
                return ResourceManager.GetString("Password_Invalid", resourceCulture);
            }
        }
        
        internal static string Password_NewPasswordMissmatch {
            get {
                return ResourceManager.GetString("Password_NewPasswordMissmatch", resourceCulture);
            }
        }
        
        internal static string Password_NotMatch {
            get {
                return ResourceManager.GetString("Password_NotMatch", resourceCulture);
            }
        }
        
        internal static string Password_ResetError {
            get {
                return ResourceManager.GetString("Password_ResetError", resourceCulture);
            }
        }
        
        internal static string Password_ResetNoEmail {
            get {
                return ResourceManager.GetString("Password_ResetNoEmail", resourceCulture);
            }
        }
        
        internal static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        internal static string PatientADT {
            get {
                return ResourceManager.GetString("PatientADT", resourceCulture);
            }
        }
        
        internal static string PatientControlSettings {
            get {
                return ResourceManager.GetString("PatientControlSettings", resourceCulture);
            }
        }
        
        internal static string PatientDetails {
            get {
                return ResourceManager.GetString("PatientDetails", resourceCulture);
            }
        }
        
        internal static string PatientDOB {
            get {
                return ResourceManager.GetString("PatientDOB", resourceCulture);
            }
        }
        
        internal static string PatientFullName {
            get {
                return ResourceManager.GetString("PatientFullName", resourceCulture);
            }
        }
        
        internal static string PatientGender {
            get {
                return ResourceManager.GetString("PatientGender", resourceCulture);
            }
        }
        
        internal static string PatientID {
            get {
                return ResourceManager.GetString("PatientID", resourceCulture);
            }
        }
        
        internal static string PatientID1 {
            get {
                return ResourceManager.GetString("PatientID1", resourceCulture);
            }
        }
        
        internal static string PatientID2 {
            get {
                return ResourceManager.GetString("PatientID2", resourceCulture);
            }
        }
        
        internal static string PatientID3 {
            get {
                return ResourceManager.GetString("PatientID3", resourceCulture);
            }
        }
        
        internal static string PatientIDConfirmation {
            get {
                return ResourceManager.GetString("PatientIDConfirmation", resourceCulture);
            }
        }
        
        internal static string PatientIdentifier {
            get {
                return ResourceManager.GetString("PatientIdentifier", resourceCulture);
            }
        }
        
        internal static string PatientIDEntryErrors {
            get {
                return ResourceManager.GetString("PatientIDEntryErrors", resourceCulture);
            }
        }
        
        internal static string PatientIDEntryMethod {
            get {
                return ResourceManager.GetString("PatientIDEntryMethod", resourceCulture);
            }
        }
        
        internal static string PatientIDFullName_3 {
            get {
                return ResourceManager.GetString("PatientIDFullName_3", resourceCulture);
            }
        }
        
        internal static string PatientIDLeadingDigits {
            get {
                return ResourceManager.GetString("PatientIDLeadingDigits", resourceCulture);
            }
        }
        
        internal static string PatientIDs {
            get {
                return ResourceManager.GetString("PatientIDs", resourceCulture);
            }
        }
        
        internal static string PatientIDScanned {
            get {
                return ResourceManager.GetString("PatientIDScanned", resourceCulture);
            }
        }
        
        internal static string PatientIDTrailingDigits {
            get {
                return ResourceManager.GetString("PatientIDTrailingDigits", resourceCulture);
            }
        }
        
        internal static string PatientIDVerified {
            get {
                return ResourceManager.GetString("PatientIDVerified", resourceCulture);
            }
        }
        
        internal static string PatientListReport {
            get {
                return ResourceManager.GetString("PatientListReport", resourceCulture);
            }
        }
        
        internal static string PatientLocation {
            get {
                return ResourceManager.GetString("PatientLocation", resourceCulture);
            }
        }
        
        internal static string PatientName {
            get {
                return ResourceManager.GetString("PatientName", resourceCulture);
            }
        }
        
        internal static string PatientPhone {
            get {
                return ResourceManager.GetString("PatientPhone", resourceCulture);
            }
        }
        
        internal static string PatientResultsAMRFlags {
            get {
                return ResourceManager.GetString("PatientResultsAMRFlags", resourceCulture);
            }
        }
        
        internal static string PatientResultsNoFlags {
            get {
                return ResourceManager.GetString("PatientResultsNoFlags", resourceCulture);
            }
        }
        
        internal static string Patients {
            get {
                return ResourceManager.GetString("Patients", resourceCulture);
            }
        }
        
        internal static string PatientSearch {
            get {
                return ResourceManager.GetString("PatientSearch", resourceCulture);
            }
        }
        
        internal static string PatientTest {
            get {
                return ResourceManager.GetString("PatientTest", resourceCulture);
            }
        }
        
        internal static string PatientTestListReport {
            get {
                return ResourceManager.GetString("PatientTestListReport", resourceCulture);
            }
        }
        
        internal static string PatientTestRecord {
            get {
                return ResourceManager.GetString("PatientTestRecord", resourceCulture);
            }
        }
        
        internal static string PatientTestReport {
            get {
                return ResourceManager.GetString("PatientTestReport", resourceCulture);
            }
        }
        
        internal static string PatientTestsEmail {
            get {
                return ResourceManager.GetString("PatientTestsEmail", resourceCulture);
            }
        }
        
        internal static string PatientTestSettings {
            get {
                return ResourceManager.GetString("PatientTestSettings", resourceCulture);
            }
        }
        
        internal static string PatientUpdateTime {
            get {
                return ResourceManager.GetString("PatientUpdateTime", resourceCulture);
            }
        }
        
        internal static string PEAP {
            get {
                return ResourceManager.GetString("PEAP", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_Administrative {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Administrative", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_Analyte {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Analyte", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_ControlTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_ControlTest", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_GeneralSettings {
            get {
                return ResourceManager.GetString("Pegasus_Factory_GeneralSettings", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_Operator {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Operator", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_PatientTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_PatientTest", resourceCulture);
            }
        }
        
        internal static string Pegasus_Factory_Profile {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Profile", resourceCulture);
            }
        }
    }
}
