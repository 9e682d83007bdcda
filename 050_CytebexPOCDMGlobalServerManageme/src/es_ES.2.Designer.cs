namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    using System;
    
    
    internal partial class es_ES {
        
        /// <summary>
        ///   Looks up a localized string similar to Incoming records are currently exceeding the defined threshold setting.  No records have been removed as this would allow file records to be greater than the minimum amount while all incoming records are still being retained..
        /// </summary>
        internal static string NoRecordsToTrimReqdAmt {
            get {
                return ResourceManager.GetString("NoRecordsToTrimReqdAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All records are below the defined threshold setting.  Trim process has removed no records..
        /// </summary>
        internal static string NoRecordsToTrimRetain {
            get {
                return ResourceManager.GetString("NoRecordsToTrimRetain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record threshold setting is 0.  No records have been removed..
        /// </summary>
        internal static string NoRecordsToTrimThresholdSetting {
            get {
                return ResourceManager.GetString("NoRecordsToTrimThresholdSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Response.
        /// </summary>
        internal static string NoResponse {
            get {
                return ResourceManager.GetString("NoResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Response From Lab System.
        /// </summary>
        internal static string NoResponseFromHost {
            get {
                return ResourceManager.GetString("NoResponseFromHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Normal High.
        /// </summary>
        internal static string NormalHigh {
            get {
                return ResourceManager.GetString("NormalHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Normal Low.
        /// </summary>
        internal static string NormalLow {
            get {
                return ResourceManager.GetString("NormalLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &quot;Normal Max&quot;  &quot;Max&quot;.
        /// </summary>
        internal static string NormalMax {
            get {
                return ResourceManager.GetString("NormalMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &quot;Normal Min&quot;  &quot;Min&quot;.
        /// </summary>
        internal static string NormalMin {
            get {
                return ResourceManager.GetString("NormalMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &quot;Normal Range&quot;  &quot;Range&quot;.
        /// </summary>
        internal static string NormalRange {
            get {
                return ResourceManager.GetString("NormalRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Not Applicable] No Security - None.
        /// </summary>
        internal static string NoSecurityEncryption {
            get {
                return ResourceManager.GetString("NoSecurityEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Acknowledged.
        /// </summary>
        internal static string NotAcknowledged {
            get {
                return ResourceManager.GetString("NotAcknowledged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Applicable.
        /// </summary>
        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Configured.
        /// </summary>
        internal static string NotConfigured {
            get {
                return ResourceManager.GetString("NotConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Downloaded.
        /// </summary>
        internal static string NotDownloaded {
            get {
                return ResourceManager.GetString("NotDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes:.
        /// </summary>
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caregiver.
        /// </summary>
        internal static string NotificationCaregiver {
            get {
                return ResourceManager.GetString("NotificationCaregiver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        internal static string NotificationComment {
            get {
                return ResourceManager.GetString("NotificationComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string NotificationTime {
            get {
                return ResourceManager.GetString("NotificationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Sent.
        /// </summary>
        internal static string NotSent {
            get {
                return ResourceManager.GetString("NotSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not supported;.
        /// </summary>
        internal static string Notsupported_semicolon {
            get {
                return ResourceManager.GetString("Notsupported_semicolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not supported alert type.
        /// </summary>
        internal static string Notsupportedalerttype {
            get {
                return ResourceManager.GetString("Notsupportedalerttype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Validation Applied.
        /// </summary>
        internal static string NoValidationApplied {
            get {
                return ResourceManager.GetString("NoValidationApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to November.
        /// </summary>
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N tests have no unacknowledged alerts.
        /// </summary>
        internal static string NTestshaveNoUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveNoUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N tests have unacknowledged alerts.
        /// </summary>
        internal static string NTestshaveUnacknowledgedAlerts {
            get {
                return ResourceManager.GetString("NTestshaveUnacknowledgedAlerts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Sent.
        /// </summary>
        internal static string NTestsLISStatusNotSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusNotSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending Awaiting Response.
        /// </summary>
        internal static string NTestsLISStatusPendingAwaitingResponse {
            get {
                return ResourceManager.GetString("NTestsLISStatusPendingAwaitingResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejected.
        /// </summary>
        internal static string NTestsLISStatusRejected {
            get {
                return ResourceManager.GetString("NTestsLISStatusRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent.
        /// </summary>
        internal static string NTestsLISStatusSent {
            get {
                return ResourceManager.GetString("NTestsLISStatusSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N tests were not Control, Calver, or Proficiency test types.
        /// </summary>
        internal static string NTestsNotControlCalverProf {
            get {
                return ResourceManager.GetString("NTestsNotControlCalverProf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        internal static string Number1 {
            get {
                return ResourceManager.GetString("Number1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 12.
        /// </summary>
        internal static string Number12 {
            get {
                return ResourceManager.GetString("Number12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2.
        /// </summary>
        internal static string Number2 {
            get {
                return ResourceManager.GetString("Number2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 24.
        /// </summary>
        internal static string Number24 {
            get {
                return ResourceManager.GetString("Number24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3.
        /// </summary>
        internal static string Number3 {
            get {
                return ResourceManager.GetString("Number3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4.
        /// </summary>
        internal static string Number4 {
            get {
                return ResourceManager.GetString("Number4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 6.
        /// </summary>
        internal static string Number6 {
            get {
                return ResourceManager.GetString("Number6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8.
        /// </summary>
        internal static string Number8 {
            get {
                return ResourceManager.GetString("Number8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric.
        /// </summary>
        internal static string Numeric {
            get {
                return ResourceManager.GetString("Numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Numeric Only.
        /// </summary>
        internal static string NumericOnly {
            get {
                return ResourceManager.GetString("NumericOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nurse Manager.
        /// </summary>
        internal static string NurseMgr {
            get {
                return ResourceManager.GetString("NurseMgr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Alert.
        /// </summary>
        internal static string ObservationMessageErrorAlert {
            get {
                return ResourceManager.GetString("ObservationMessageErrorAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occurs.
        /// </summary>
        internal static string Occurs {
            get {
                return ResourceManager.GetString("Occurs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occurs every.
        /// </summary>
        internal static string OccursEvery {
            get {
                return ResourceManager.GetString("OccursEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occurs once at.
        /// </summary>
        internal static string OccursOnceAt {
            get {
                return ResourceManager.GetString("OccursOnceAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate competency criteria ID.
        /// </summary>
        internal static string OCM_Cri_AddErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Competency Criteria Title or Name must be unique.
        /// </summary>
        internal static string OCM_Cri_AddErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Cri_AddErr_Duplicate_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected competency criteria is assigned to one or more profiles.
        /// </summary>
        internal static string OCM_Cri_DeleteErr_ProfileAssigned {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassign the competency criteria from all profiles before deleting the competency criteria.
        /// </summary>
        internal static string OCM_Cri_DeleteErr_ProfileAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Cri_DeleteErr_ProfileAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Delete Manual Operator Competency Evaluation.
        /// </summary>
        internal static string OCM_DMO {
            get {
                return ResourceManager.GetString("OCM_DMO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Delete Operator Profile.
        /// </summary>
        internal static string OCM_DPO {
            get {
                return ResourceManager.GetString("OCM_DPO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Edit Lot Status.
        /// </summary>
        internal static string OCM_ELS {
            get {
                return ResourceManager.GetString("OCM_ELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Data Event.
        /// </summary>
        internal static string OCM_ExternalDataEvt {
            get {
                return ResourceManager.GetString("OCM_ExternalDataEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument Administration New Lot Activation.
        /// </summary>
        internal static string OCM_InstEvt {
            get {
                return ResourceManager.GetString("OCM_InstEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid ProfileID.
        /// </summary>
        internal static string OCM_InvalidProfileID {
            get {
                return ResourceManager.GetString("OCM_InvalidProfileID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid TrackerID.
        /// </summary>
        internal static string OCM_InvalidTrackerID {
            get {
                return ResourceManager.GetString("OCM_InvalidTrackerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Lot Qualification Change.
        /// </summary>
        internal static string OCM_LQC {
            get {
                return ResourceManager.GetString("OCM_LQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Event.
        /// </summary>
        internal static string OCM_ManualEvt {
            get {
                return ResourceManager.GetString("OCM_ManualEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No matching competency criteria was found for the given CriteriaID.
        /// </summary>
        internal static string OCM_NotFoundCriteriaID {
            get {
                return ResourceManager.GetString("OCM_NotFoundCriteriaID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No matching profile was found for the given profileID.
        /// </summary>
        internal static string OCM_NotFoundProfileID {
            get {
                return ResourceManager.GetString("OCM_NotFoundProfileID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Change Department.
        /// </summary>
        internal static string OCM_OperatorChangeDepartment {
            get {
                return ResourceManager.GetString("OCM_OperatorChangeDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected profile is the home location of one or more operators.
        /// </summary>
        internal static string OCM_Pro_DeleteErr_LocAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reassign the selected operator&apos;s home location to a different profile before deleting the profile..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_LocAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_LocAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected profile is assigned to one or more test operators.
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OpeAssigned {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the assigned profile from one or more test operators&apos; settings in Operator Manager before deleting the profile..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OpeAssigned_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OpeAssigned_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected profile is the default profile for this location.
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OrgDflt {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Either assign a different profile as the default in Organization Settings or unassign the profile from the location before deleting..
        /// </summary>
        internal static string OCM_Pro_DeleteErr_OrgDflt_help {
            get {
                return ResourceManager.GetString("OCM_Pro_DeleteErr_OrgDflt_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile not found.
        /// </summary>
        internal static string OCM_Pro_ProfileNotFound {
            get {
                return ResourceManager.GetString("OCM_Pro_ProfileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate profile ID.
        /// </summary>
        internal static string OCM_Pro_SaveErr_Duplicate {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Profile Title or Name must be unique.
        /// </summary>
        internal static string OCM_Pro_SaveErr_Duplicate_help {
            get {
                return ResourceManager.GetString("OCM_Pro_SaveErr_Duplicate_help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile Source.
        /// </summary>
        internal static string OCM_ProfileSource {
            get {
                return ResourceManager.GetString("OCM_ProfileSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Quality Control Logging Recertification.
        /// </summary>
        internal static string OCM_QZC {
            get {
                return ResourceManager.GetString("OCM_QZC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recertification Profile Source.
        /// </summary>
        internal static string OCM_RecertProfileSource {
            get {
                return ResourceManager.GetString("OCM_RecertProfileSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Result Quality Control.
        /// </summary>
        internal static string OCM_ResultQC {
            get {
                return ResourceManager.GetString("OCM_ResultQC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Result Training Certification.
        /// </summary>
        internal static string OCM_ResultTRN {
            get {
                return ResourceManager.GetString("OCM_ResultTRN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Generate Result Calibration Verification Qualification.
        /// </summary>
        internal static string OCM_RGC {
            get {
                return ResourceManager.GetString("OCM_RGC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Generate Result Test Lot Qualification.
        /// </summary>
        internal static string OCM_RKC {
            get {
                return ResourceManager.GetString("OCM_RKC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Generate Result Proficiency Qualification.
        /// </summary>
        internal static string OCM_RPC {
            get {
                return ResourceManager.GetString("OCM_RPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Test Code Change from Control to Proficiency.
        /// </summary>
        internal static string OCM_TCC {
            get {
                return ResourceManager.GetString("OCM_TCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Result Event.
        /// </summary>
        internal static string OCM_TestResultEvt {
            get {
                return ResourceManager.GetString("OCM_TestResultEvt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Test Type Change from Proficiency to Control.
        /// </summary>
        internal static string OCM_TMTC {
            get {
                return ResourceManager.GetString("OCM_TMTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic Certification.
        /// </summary>
        internal static string OCM_Trk_AutoCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_AutoCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Delete Operator Tracker.
        /// </summary>
        internal static string OCM_Trk_DeleteOprTracker {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteOprTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Delete Tracker Profile Parameter.
        /// </summary>
        internal static string OCM_Trk_DeleteProfileError {
            get {
                return ResourceManager.GetString("OCM_Trk_DeleteProfileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Manager - Edit Operator Competency Criteria.
        /// </summary>
        internal static string OCM_Trk_EditOprCompetencyCriteria {
            get {
                return ResourceManager.GetString("OCM_Trk_EditOprCompetencyCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Certification.
        /// </summary>
        internal static string OCM_Trk_ManuallyCertified {
            get {
                return ResourceManager.GetString("OCM_Trk_ManuallyCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Criteria.
        /// </summary>
        internal static string OCMCriteria {
            get {
                return ResourceManager.GetString("OCMCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Profile.
        /// </summary>
        internal static string OCMProfile {
            get {
                return ResourceManager.GetString("OCMProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to October.
        /// </summary>
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OD.
        /// </summary>
        internal static string OD {
            get {
                return ResourceManager.GetString("OD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Odd.
        /// </summary>
        internal static string Odd {
            get {
                return ResourceManager.GetString("Odd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of.
        /// </summary>
        internal static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        internal static string ofevery {
            get {
                return ResourceManager.GetString("ofevery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Value.
        /// </summary>
        internal static string OldValue {
            get {
                return ResourceManager.GetString("OldValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to on.
        /// </summary>
        internal static string on_lower {
            get {
                return ResourceManager.GetString("on_lower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One Day.
        /// </summary>
        internal static string OneDay {
            get {
                return ResourceManager.GetString("OneDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Onetime.
        /// </summary>
        internal static string Onetime {
            get {
                return ResourceManager.GetString("Onetime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One time occurrence.
        /// </summary>
        internal static string OnetimeOccurrence {
            get {
                return ResourceManager.GetString("OnetimeOccurrence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Screen Help.
        /// </summary>
        internal static string OnScreenHelp {
            get {
                return ResourceManager.GetString("OnScreenHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \W|3\C|(\d+)\.
        /// </summary>
        internal static string OPCCCheckDigit {
            get {
                return ResourceManager.GetString("OPCCCheckDigit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documentation of Alert Values.
        /// </summary>
        internal static string OpDocumentationofAlertValues {
            get {
                return ResourceManager.GetString("OpDocumentationofAlertValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documentation of QC Outliers.
        /// </summary>
        internal static string OpDocumentationQCOutliers {
            get {
                return ResourceManager.GetString("OpDocumentationQCOutliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open System.
        /// </summary>
        internal static string OpenSystem {
            get {
                return ResourceManager.GetString("OpenSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home Location:.
        /// </summary>
        internal static string Operator_HomeLocation_1 {
            get {
                return ResourceManager.GetString("Operator_HomeLocation_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID:.
        /// </summary>
        internal static string Operator_ID_1 {
            get {
                return ResourceManager.GetString("Operator_ID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name {0} {1} {2}.
        /// </summary>
        internal static string Operator_Name_FirstName_MiddleName_LastName_3 {
            get {
                return ResourceManager.GetString("Operator_Name_FirstName_MiddleName_LastName_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Certificate Template.
        /// </summary>
        internal static string OperatorCertificateTemplate {
            get {
                return ResourceManager.GetString("OperatorCertificateTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Certification Due.
        /// </summary>
        internal static string OperatorCertificationDue {
            get {
                return ResourceManager.GetString("OperatorCertificationDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Certification Expired.
        /// </summary>
        internal static string OperatorCertificationExpired {
            get {
                return ResourceManager.GetString("OperatorCertificationExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Certification Report.
        /// </summary>
        internal static string OperatorCertificationReport {
            get {
                return ResourceManager.GetString("OperatorCertificationReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Certified.
        /// </summary>
        internal static string OperatorCertified {
            get {
                return ResourceManager.GetString("OperatorCertified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency History Report.
        /// </summary>
        internal static string OperatorCompetencyHistoryReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyHistoryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Competency Progress Report.
        /// </summary>
        internal static string OperatorCompetencyProgressReport {
            get {
                return ResourceManager.GetString("OperatorCompetencyProgressReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operator was successfully added..
        /// </summary>
        internal static string OperatorEditSubmissionsuccessful {
            get {
                return ResourceManager.GetString("OperatorEditSubmissionsuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Events.
        /// </summary>
        internal static string OperatorEvents {
            get {
                return ResourceManager.GetString("OperatorEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operator&apos;s certification expires on {0}.
        /// </summary>
        internal static string OperatorExpirationWarning {
            get {
                return ResourceManager.GetString("OperatorExpirationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID:.
        /// </summary>
        internal static string OperatorID {
            get {
                return ResourceManager.GetString("OperatorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID:.
        /// </summary>
        internal static string OperatorID_1 {
            get {
                return ResourceManager.GetString("OperatorID_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID Entry Method.
        /// </summary>
        internal static string OperatorIDEntryMethod {
            get {
                return ResourceManager.GetString("OperatorIDEntryMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID Input Type.
        /// </summary>
        internal static string OperatorIDInputType {
            get {
                return ResourceManager.GetString("OperatorIDInputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator List Report.
        /// </summary>
        internal static string OperatorListReport {
            get {
                return ResourceManager.GetString("OperatorListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Lockout.
        /// </summary>
        internal static string OperatorLockout {
            get {
                return ResourceManager.GetString("OperatorLockout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        internal static string OperatorName {
            get {
                return ResourceManager.GetString("OperatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        internal static string OperatorName_1 {
            get {
                return ResourceManager.GetString("OperatorName_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operators.
        /// </summary>
        internal static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Settings.
        /// </summary>
        internal static string OperatorSettings {
            get {
                return ResourceManager.GetString("OperatorSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Active.
        /// </summary>
        internal static string OperatorStatus {
            get {
                return ResourceManager.GetString("OperatorStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certification Status:.
        /// </summary>
        internal static string OperatorStatus_1 {
            get {
                return ResourceManager.GetString("OperatorStatus_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Update Time.
        /// </summary>
        internal static string OperatorUpdateTime {
            get {
                return ResourceManager.GetString("OperatorUpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Work Facility Extract.
        /// </summary>
        internal static string OperatorWorkFacilityExtract {
            get {
                return ResourceManager.GetString("OperatorWorkFacilityExtract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator ID.
        /// </summary>
        internal static string OpID {
            get {
                return ResourceManager.GetString("OpID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Name.
        /// </summary>
        internal static string OpName {
            get {
                return ResourceManager.GetString("OpName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option.
        /// </summary>
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optional.
        /// </summary>
        internal static string Optional {
            get {
                return ResourceManager.GetString("Optional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order No./Accession No..
        /// </summary>
        internal static string OrderNoAccessionNo {
            get {
                return ResourceManager.GetString("OrderNoAccessionNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order Number.
        /// </summary>
        internal static string OrderNumber {
            get {
                return ResourceManager.GetString("OrderNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order Physician.
        /// </summary>
        internal static string OrderPhysician {
            get {
                return ResourceManager.GetString("OrderPhysician", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string Organization {
            get {
                return ResourceManager.GetString("Organization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location Default:.
        /// </summary>
        internal static string OrganizationDefault {
            get {
                return ResourceManager.GetString("OrganizationDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Default Profile.
        /// </summary>
        internal static string OrganizationDefaultProfile {
            get {
                return ResourceManager.GetString("OrganizationDefaultProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization Info.
        /// </summary>
        internal static string OrganizationInfo {
            get {
                return ResourceManager.GetString("OrganizationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Certification Date.
        /// </summary>
        internal static string OriginalCertificationDate {
            get {
                return ResourceManager.GetString("OriginalCertificationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Certification Date:.
        /// </summary>
        internal static string OriginalCertificationDate_1 {
            get {
                return ResourceManager.GetString("OriginalCertificationDate_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Certified Date.
        /// </summary>
        internal static string OriginalCertifiedDate {
            get {
                return ResourceManager.GetString("OriginalCertifiedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number Request.
        /// </summary>
        internal static string ORUR30 {
            get {
                return ResourceManager.GetString("ORUR30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        internal static string ORUR31 {
            get {
                return ResourceManager.GetString("ORUR31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outbound.
        /// </summary>
        internal static string OutBound {
            get {
                return ResourceManager.GetString("OutBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of Critical Range.
        /// </summary>
        internal static string OutOfCriticalRange {
            get {
                return ResourceManager.GetString("OutOfCriticalRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OUT of Range.
        /// </summary>
        internal static string OutOfRange {
            get {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of Range.
        /// </summary>
        internal static string OutOfRangeAlert {
            get {
                return ResourceManager.GetString("OutOfRangeAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of Range.
        /// </summary>
        internal static string OutOfRangeTest {
            get {
                return ResourceManager.GetString("OutOfRangeTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        internal static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outside Range.
        /// </summary>
        internal static string OutsideRange {
            get {
                return ResourceManager.GetString("OutsideRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overall Installed Application.
        /// </summary>
        internal static string OverallInstalledApplication {
            get {
                return ResourceManager.GetString("OverallInstalledApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overfilled Cartridge.
        /// </summary>
        internal static string OverfilledCartridge {
            get {
                return ResourceManager.GetString("OverfilledCartridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package ID:.
        /// </summary>
        internal static string PackageID {
            get {
                return ResourceManager.GetString("PackageID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel.
        /// </summary>
        internal static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Name:.
        /// </summary>
        internal static string PanelName {
            get {
                return ResourceManager.GetString("PanelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Note:.
        /// </summary>
        internal static string PanelNotes {
            get {
                return ResourceManager.GetString("PanelNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panels.
        /// </summary>
        internal static string Panels {
            get {
                return ResourceManager.GetString("Panels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter Group.
        /// </summary>
        internal static string ParameterGroup {
            get {
                return ResourceManager.GetString("ParameterGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parity.
        /// </summary>
        internal static string Parity {
            get {
                return ResourceManager.GetString("Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unacknowledged Alerts.
        /// </summary>
        internal static string PartitionStatsTestRecords {
            get {
                return ResourceManager.GetString("PartitionStatsTestRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pass.
        /// </summary>
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pass.
        /// </summary>
        internal static string Passed {
            get {
                return ResourceManager.GetString("Passed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passed ID Validation.
        /// </summary>
        internal static string PassedIDValidation {
            get {
                return ResourceManager.GetString("PassedIDValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passed Lot# Validation.
        /// </summary>
        internal static string PassedLotNumValidation {
            get {
                return ResourceManager.GetString("PassedLotNumValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passed QC Tests.
        /// </summary>
        internal static string PassedQCTests {
            get {
                return ResourceManager.GetString("PassedQCTests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pass/Fail.
        /// </summary>
        internal static string PassFailslash {
            get {
                return ResourceManager.GetString("PassFailslash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passphrase:.
        /// </summary>
        internal static string Passphrase {
            get {
                return ResourceManager.GetString("Passphrase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Password has been changed.
        /// </summary>
        internal static string Password_ChangeSuccess {
            get {
                return ResourceManager.GetString("Password_ChangeSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The password specified must atleast be 6 characters long and have a combination of alphabets, numbers. It should not be the same as the user ID.
        /// </summary>
        internal static string Password_Complexity {
            get {
                return ResourceManager.GetString("Password_Complexity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Sent.
        /// </summary>
        internal static string Password_EmailSent {
            get {
                return ResourceManager.GetString("Password_EmailSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your password has expired and needs to be changed. Please go to account settings and change your password.
        /// </summary>
        internal static string Password_Expired {
            get {
                return ResourceManager.GetString("Password_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Old Password is either incorrect or Invalid. Please correct the Old Password and try again.
        /// </summary>
        internal static string Password_Invalid {
            get {
                return ResourceManager.GetString("Password_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Password and Confirm Password must be same.
        /// </summary>
        internal static string Password_NewPasswordMissmatch {
            get {
                return ResourceManager.GetString("Password_NewPasswordMissmatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The password does not match the password for this Login ID..
        /// </summary>
        internal static string Password_NotMatch {
            get {
                return ResourceManager.GetString("Password_NotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error while sending you the password. Please try again later.
        /// </summary>
        internal static string Password_ResetError {
            get {
                return ResourceManager.GetString("Password_ResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You don&apos;t have an email configured in the system. Please contact Administrator.
        /// </summary>
        internal static string Password_ResetNoEmail {
            get {
                return ResourceManager.GetString("Password_ResetNoEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient.
        /// </summary>
        internal static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ADT.
        /// </summary>
        internal static string PatientADT {
            get {
                return ResourceManager.GetString("PatientADT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Control Settings.
        /// </summary>
        internal static string PatientControlSettings {
            get {
                return ResourceManager.GetString("PatientControlSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Details.
        /// </summary>
        internal static string PatientDetails {
            get {
                return ResourceManager.GetString("PatientDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Date of Birth.
        /// </summary>
        internal static string PatientDOB {
            get {
                return ResourceManager.GetString("PatientDOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Full Name.
        /// </summary>
        internal static string PatientFullName {
            get {
                return ResourceManager.GetString("PatientFullName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Gender.
        /// </summary>
        internal static string PatientGender {
            get {
                return ResourceManager.GetString("PatientGender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID.
        /// </summary>
        internal static string PatientID {
            get {
                return ResourceManager.GetString("PatientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID:.
        /// </summary>
        internal static string PatientID1 {
            get {
                return ResourceManager.GetString("PatientID1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient&apos;s ID.
        /// </summary>
        internal static string PatientID2 {
            get {
                return ResourceManager.GetString("PatientID2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID #.
        /// </summary>
        internal static string PatientID3 {
            get {
                return ResourceManager.GetString("PatientID3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Confirmation.
        /// </summary>
        internal static string PatientIDConfirmation {
            get {
                return ResourceManager.GetString("PatientIDConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID:.
        /// </summary>
        internal static string PatientIdentifier {
            get {
                return ResourceManager.GetString("PatientIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Entry Errors.
        /// </summary>
        internal static string PatientIDEntryErrors {
            get {
                return ResourceManager.GetString("PatientIDEntryErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Entry Method.
        /// </summary>
        internal static string PatientIDEntryMethod {
            get {
                return ResourceManager.GetString("PatientIDEntryMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID: {0} Full Name: {1} {2}.
        /// </summary>
        internal static string PatientIDFullName_3 {
            get {
                return ResourceManager.GetString("PatientIDFullName_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Leading Digits.
        /// </summary>
        internal static string PatientIDLeadingDigits {
            get {
                return ResourceManager.GetString("PatientIDLeadingDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient IDs.
        /// </summary>
        internal static string PatientIDs {
            get {
                return ResourceManager.GetString("PatientIDs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Scanned.
        /// </summary>
        internal static string PatientIDScanned {
            get {
                return ResourceManager.GetString("PatientIDScanned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Trailing Digits.
        /// </summary>
        internal static string PatientIDTrailingDigits {
            get {
                return ResourceManager.GetString("PatientIDTrailingDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient ID Verified.
        /// </summary>
        internal static string PatientIDVerified {
            get {
                return ResourceManager.GetString("PatientIDVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient List Report.
        /// </summary>
        internal static string PatientListReport {
            get {
                return ResourceManager.GetString("PatientListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Location.
        /// </summary>
        internal static string PatientLocation {
            get {
                return ResourceManager.GetString("PatientLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Name.
        /// </summary>
        internal static string PatientName {
            get {
                return ResourceManager.GetString("PatientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Phone.
        /// </summary>
        internal static string PatientPhone {
            get {
                return ResourceManager.GetString("PatientPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Results AMR Flags.
        /// </summary>
        internal static string PatientResultsAMRFlags {
            get {
                return ResourceManager.GetString("PatientResultsAMRFlags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Results No Flags.
        /// </summary>
        internal static string PatientResultsNoFlags {
            get {
                return ResourceManager.GetString("PatientResultsNoFlags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patients.
        /// </summary>
        internal static string Patients {
            get {
                return ResourceManager.GetString("Patients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Search.
        /// </summary>
        internal static string PatientSearch {
            get {
                return ResourceManager.GetString("PatientSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test.
        /// </summary>
        internal static string PatientTest {
            get {
                return ResourceManager.GetString("PatientTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test List Report.
        /// </summary>
        internal static string PatientTestListReport {
            get {
                return ResourceManager.GetString("PatientTestListReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test Record.
        /// </summary>
        internal static string PatientTestRecord {
            get {
                return ResourceManager.GetString("PatientTestRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test Report.
        /// </summary>
        internal static string PatientTestReport {
            get {
                return ResourceManager.GetString("PatientTestReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Tests and Control Tests.
        /// </summary>
        internal static string PatientTestsEmail {
            get {
                return ResourceManager.GetString("PatientTestsEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test Settings.
        /// </summary>
        internal static string PatientTestSettings {
            get {
                return ResourceManager.GetString("PatientTestSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Update Time.
        /// </summary>
        internal static string PatientUpdateTime {
            get {
                return ResourceManager.GetString("PatientUpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PEAP.
        /// </summary>
        internal static string PEAP {
            get {
                return ResourceManager.GetString("PEAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administrative.
        /// </summary>
        internal static string Pegasus_Factory_Administrative {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Administrative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyte.
        /// </summary>
        internal static string Pegasus_Factory_Analyte {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Analyte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Test.
        /// </summary>
        internal static string Pegasus_Factory_ControlTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_ControlTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings.
        /// </summary>
        internal static string Pegasus_Factory_GeneralSettings {
            get {
                return ResourceManager.GetString("Pegasus_Factory_GeneralSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        internal static string Pegasus_Factory_Operator {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patient Test.
        /// </summary>
        internal static string Pegasus_Factory_PatientTest {
            get {
                return ResourceManager.GetString("Pegasus_Factory_PatientTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        internal static string Pegasus_Factory_Profile {
            get {
                return ResourceManager.GetString("Pegasus_Factory_Profile", resourceCulture);
            }
        }
    }
}
