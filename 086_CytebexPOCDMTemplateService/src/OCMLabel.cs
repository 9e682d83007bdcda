namespace Cytebex.POC.DM.TemplateService
{
    using Cytebex.POC.DM.GlobalServerManagement;

    /// <summary>
    /// OCM label manager for resource lookup.
    /// </summary>
    public class OCMLabel
    {
        /// <summary>
        /// OCM specific labels.
        /// </summary>
        public class OCM
        {
            /// <summary>
            /// Delete from criteria page validation error.
            /// </summary>
            public static readonly string Criteria_DeleteErr_ProfileAssigned = GlobalMgr.Localize("OCM_Cri_DeleteErr_ProfileAssigned");

            /// <summary>
            /// Delete from criteria page validation error.
            /// </summary>
            public static readonly string Criteria_DeleteErr_ProfileAssigned_help = GlobalMgr.Localize("OCM_Cri_DeleteErr_ProfileAssigned_help");

            /// <summary>
            /// Add new from criteria page validation error.
            /// </summary>
            public static readonly string Criteria_AddErr_Duplicate = GlobalMgr.Localize("OCM_Cri_AddErr_Duplicate");

            /// <summary>
            /// Add new from criteria page validation error.
            /// </summary>
            public static readonly string Criteria_AddErr_Duplicate_help = GlobalMgr.Localize("OCM_Cri_AddErr_Duplicate_help");

            /// <summary>
            /// Profile not found validation error.
            /// </summary>
            public static readonly string Profile_ProfileNotFound = GlobalMgr.Localize("OCM_Pro_ProfileNotFound");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_OrgDflt = GlobalMgr.Localize("OCM_Pro_DeleteErr_OrgDflt");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_OrgDflt_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_OrgDflt_help");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_OpeAssigned = GlobalMgr.Localize("OCM_Pro_DeleteErr_OpeAssigned");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_OpeAssigned_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_OpeAssigned_help");

            /// <summary>
            /// Save from profile page validation error.
            /// </summary>
            public static readonly string Profile_SaveErr_Duplicate = GlobalMgr.Localize("OCM_Pro_SaveErr_Duplicate");

            /// <summary>
            /// Save from profile page validation error.
            /// </summary>
            public static readonly string Profile_SaveErr_Duplicate_help = GlobalMgr.Localize("OCM_Pro_SaveErr_Duplicate_help");

            /// <summary>
            /// Department default view label.
            /// </summary>
            public static readonly string Department_Default = GlobalMgr.Localize("DepartmentDefault");

            /// <summary>
            /// Organization default view label.
            /// </summary>
            public static readonly string Organization_Default = GlobalMgr.Localize("OrganizationDefault");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_LocAssigned = GlobalMgr.Localize("OCM_Pro_DeleteErr_LocAssigned");

            /// <summary>
            /// Delete from profile page validation error.
            /// </summary>
            public static readonly string Profile_DeleteErr_LocAssigned_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_LocAssigned_help");

            /// <summary>
            /// Invalid profile ID error.
            /// </summary>
            public static readonly string Profile_InvalidProfileID = GlobalMgr.Localize("OCM_InvalidProfileID");

            /// <summary>
            /// Invalid tracker ID error.
            /// </summary>
            public static readonly string Tracker_InvalidTrackerID = GlobalMgr.Localize("OCM_InvalidTrackerID");

            /// <summary>
            /// Operator not found error.
            /// </summary>
            public static readonly string Tracker_OperatorNotFound = GlobalMgr.Localize("OCM_Trk_OperatorNotFound");

            /// <summary>
            /// Detail tracker comment auto certify.
            /// </summary>
            public static readonly string Tracker_AutoCertified = GlobalMgr.Localize("OCM_Trk_AutoCertified");

            /// <summary>
            /// Detail tracker comment manually certify.
            /// </summary>
            public static readonly string Tracker_ManuallyCertified = GlobalMgr.Localize("OCM_Trk_ManuallyCertified");

            /// <summary>
            /// Detail tracker comment for deleteing operator's tracker.
            /// </summary>
            public static readonly string Tracker_DeleteOprTracker = GlobalMgr.Localize("OCM_Trk_DeleteOprTracker");

            /// <summary>
            /// Tracker delete profile error.
            /// </summary>
            public static readonly string Tracker_DeleteProfileError = GlobalMgr.Localize("OCM_Trk_DeleteProfileError");

            /// <summary>
            /// Tracker comment for editing operator competency criteria.
            /// </summary>
            public static readonly string Tracker_EditOprCompetencyCriteria = GlobalMgr.Localize("OCM_Trk_EditOprCompetencyCriteria");

            /// <summary>
            /// Adhoc profile source value.
            /// </summary>
            public static readonly string OCM_ProfileSource = GlobalMgr.Localize("OCM_ProfileSource");

            /// <summary>
            /// Recertification profile source value.
            /// </summary>
            public static readonly string OCM_RecertProfileSource = GlobalMgr.Localize("OCM_RecertProfileSource");

            /// <summary>
            /// OCMProfile label.
            /// </summary>
            public static readonly string OCM_CompetencyProfile = GlobalMgr.Localize("OCMProfile");

            /// <summary>
            /// OCMCriteria label.
            /// </summary>
            public static readonly string OCM_CompetencyCriteria = GlobalMgr.Localize("OCMCriteria");

            /// <summary>
            /// OCMTracker label.
            /// </summary>
            public static readonly string OCM_CompetencyTracker = GlobalMgr.Localize("OCMTracker");
            
            /// <summary>
            /// NotAssigned label.
            /// </summary>
            public static readonly string OCM_Tracker_NotAssigned = GlobalMgr.Localize("NotAssigned");

            /// <summary>
            /// RecertProfile label.
            /// </summary>
            public static readonly string RecertProfile = GlobalMgr.Localize("RecertProfile");

            /// <summary>
            /// Current Profile's Profile Name
            /// </summary>
            public static readonly string OCM_CurrentProfile = GlobalMgr.Localize("CurrentProfile");

            /// <summary>
            /// Like every field in this class, these are static readonly and are localized once,
            /// when the class is first touched. A later change of culture will not alter them, so
            /// per-request language needs GetRuntimeLabel instead.
            /// </summary>
            public static readonly string CertificationInterval = GlobalMgr.Localize("CertificationInterval");
            /// <summary>
            /// The field name matches its resource key here, unlike the OCM_ fields around it,
            /// which add or drop the prefix. Renaming a field does not rename the key it reads.
            /// </summary>
            public static readonly string CertificationMethod = GlobalMgr.Localize("CertificationMethod");
            /// <summary>
            /// CertificationPhase reads its own key. It is separate from the CertPhase key that
            /// UserControlLabelConstants uses, so the two texts can differ.
            /// </summary>
            public static readonly string CertificationPhase = GlobalMgr.Localize("CertificationPhase");

            /// <summary>
            /// These two keys keep the OCM_ prefix in the resource file itself. A lookup must use
            /// the full string, because the field name is not the key.
            /// </summary>
            public static readonly string OCM_NotFoundProfileID = GlobalMgr.Localize("OCM_NotFoundProfileID");
            /// <summary>
            /// This is a separate key from OCM_NotFoundProfileID, so editing one message leaves the
            /// other unchanged.
            /// </summary>
            public static readonly string OCM_NotFoundCriteriaID = GlobalMgr.Localize("OCM_NotFoundCriteriaID");


            /// <summary>
            /// The field has the OCM_ prefix but the key does not. Searching the resource file for
            /// the field name will not find this entry.
            /// </summary>
            public static readonly string OCM_OriginalCertifiedDate = GlobalMgr.Localize("OriginalCertifiedDate");
            /// <summary>
            /// As above, the key is the bare CertifiedDate. Keep it distinct from
            /// OriginalCertifiedDate so the two dates can carry different captions.
            /// </summary>
            public static readonly string OCM_CertifiedDate = GlobalMgr.Localize("CertifiedDate");

        }
    }
}
