/*
 * Holds user-facing text as static readonly strings, grouped into nested classes by area: alerts,
 * operation verbs, common labels, competency profile, criteria and tracker messages, location
 * messages and user management. Every value but one is the result of GlobalMgr.Localize called
 * with a resource key; the exception is a literal slash delimiter. Because these are static
 * readonly initializers, each nested class localizes its strings once, when its statics are
 * initialized, and keeps those results for the rest of the run.
 */
namespace Cytebex.POC.DM.GlobalServerManagement
{
    /// <summary>
    /// The outer class declares no fields of its own. Its constructor and those of the nested
    /// classes create instances with no state, since every value is static and reached as
    /// UIMessages.Group.Field.
    /// </summary>
    public class UIMessages
    {
        public UIMessages()
        {}

        /// <summary>
        /// Each nested class is a separate type, so its static fields initialize independently.
        /// Reading Alert.Failed localizes only the three Alert keys, not those of OCM or Loc.
        /// </summary>
        public class Alert
        {
            public Alert()
            { }
            public static readonly string Failed = GlobalMgr.Localize("Failed");
            public static readonly string Warning = GlobalMgr.Localize("Warning");
            public static readonly string Error = GlobalMgr.Localize("Error");
        }

        public class Operation
        {
            public Operation()
            { }
            /// <summary>
            /// Past-tense results such as Modified and present-tense actions such as Modify use
            /// separate keys, so each form gets its own localized text.
            /// </summary>
            public static readonly string Modified = GlobalMgr.Localize("Modified");
            public static readonly string Added = GlobalMgr.Localize("Added");
            public static readonly string Removed = GlobalMgr.Localize("Removed");
            public static readonly string Deleted = GlobalMgr.Localize("Deleted");
            public static readonly string Modify = GlobalMgr.Localize("Modify");
            public static readonly string Add = GlobalMgr.Localize("Add");
            public static readonly string Remove = GlobalMgr.Localize("Remove");
            public static readonly string Delete = GlobalMgr.Localize("Delete");
        }

        public class CommonBusiness
        {
            public CommonBusiness()
            { }
            public static readonly string InvalidDeviceModelID = GlobalMgr.Localize("InvalidDeviceModelID");
            /// <summary>
            /// The resource key here is the literal "N/A" rather than a name matching the field, so
            /// the lookup depends on that exact key.
            /// </summary>
            public static readonly string Not_Appilcable = GlobalMgr.Localize("N/A");
            public static readonly string Status_Complete = GlobalMgr.Localize("Complete");

            public static readonly string Refresh_Page = GlobalMgr.Localize("RefreshPage");
            /// <summary>
            /// This is a fixed space-slash-space string that is not passed through
            /// GlobalMgr.Localize, so it stays the same under every localization.
            /// </summary>
            public static readonly string Delimiter_Slash = " / ";
            public static readonly string DefaultSelectOpt = GlobalMgr.Localize("PleaseSelect");
            public static readonly string Try_Again_Later = GlobalMgr.Localize("TryAgainLater");
            public static readonly string Yes = GlobalMgr.Localize("Yes");
            public static readonly string No = GlobalMgr.Localize("No");
            public static readonly string Name = GlobalMgr.Localize("Name");
            public static readonly string Description = GlobalMgr.Localize("Description");
            public static readonly string Comment = GlobalMgr.Localize("Comment");
            public static readonly string Invalid_Input = GlobalMgr.Localize("Invalid_Input");
            
        }

        /// <summary>
        /// Field names and resource keys follow different patterns. Criteria_ fields use OCM_Cri_
        /// keys, most Profile_ fields use OCM_Pro_ keys, and most Tracker_ fields use OCM_Trk_
        /// keys, so the key string, not the field name, is what Localize receives.
        /// </summary>
        public class OCM
        {
            public OCM()
            { }

            /// <summary>
            /// Many messages come in pairs: a companion field whose key is the main key followed by
            /// _help, for the same condition.
            /// </summary>
            public static readonly string Criteria_DeleteErr_ProfileAssigned = GlobalMgr.Localize("OCM_Cri_DeleteErr_ProfileAssigned");
            public static readonly string Criteria_DeleteErr_ProfileAssigned_help = GlobalMgr.Localize("OCM_Cri_DeleteErr_ProfileAssigned_help");

            public static readonly string Criteria_AddErr_Duplicate = GlobalMgr.Localize("OCM_Cri_AddErr_Duplicate");
            public static readonly string Criteria_AddErr_Duplicate_help = GlobalMgr.Localize("OCM_Cri_AddErr_Duplicate_help");

            public static readonly string Profile_ProfileNotFound = GlobalMgr.Localize("OCM_Pro_ProfileNotFound");

            public static readonly string Profile_DeleteErr_OrgDflt = GlobalMgr.Localize("OCM_Pro_DeleteErr_OrgDflt");
            public static readonly string Profile_DeleteErr_OrgDflt_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_OrgDflt_help");

            public static readonly string Profile_DeleteErr_OpeAssigned = GlobalMgr.Localize("OCM_Pro_DeleteErr_OpeAssigned");
            public static readonly string Profile_DeleteErr_OpeAssigned_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_OpeAssigned_help");

            public static readonly string Profile_SaveErr_Duplicate = GlobalMgr.Localize("OCM_Pro_SaveErr_Duplicate");
            public static readonly string Profile_SaveErr_Duplicate_help = GlobalMgr.Localize("OCM_Pro_SaveErr_Duplicate_help");

            public static readonly string Profile_InitOrgDefaultSet = GlobalMgr.Localize("OCM_Pro_InitOrgDefaultSet");
            public static readonly string Profile_InitOrgDefaultSet_help = GlobalMgr.Localize("OCM_Pro_InitOrgDefaultSet_help");

            public static readonly string Profile_RecertOrgDefaultSet = GlobalMgr.Localize("OCM_Pro_RecertOrgDefaultSet");
            public static readonly string Profile_RecertOrgDefaultSet_help = GlobalMgr.Localize("OCM_Pro_RecertOrgDefaultSet_help");


            /// <summary>
            /// These two keys carry no OCM_ prefix, unlike the messages around them.
            /// </summary>
            public static readonly string Department_Default = GlobalMgr.Localize("DepartmentDefault");
            public static readonly string Organization_Default = GlobalMgr.Localize("OrganizationDefault");

            public static readonly string Profile_DeleteErr_LocAssigned = GlobalMgr.Localize("OCM_Pro_DeleteErr_LocAssigned");
            public static readonly string Profile_DeleteErr_LocAssigned_help = GlobalMgr.Localize("OCM_Pro_DeleteErr_LocAssigned_help");
            public static readonly string Profile_InvalidProfileID = GlobalMgr.Localize("OCM_InvalidProfileID");


            public static readonly string Tracker_InvalidTrackerID = GlobalMgr.Localize("OCM_InvalidTrackerID");
            public static readonly string Tracker_OperatorNotFound = GlobalMgr.Localize("OCM_Trk_OperatorNotFound");
            public static readonly string Tracker_AutoCertified = GlobalMgr.Localize("OCM_Trk_AutoCertified");
            public static readonly string Tracker_ManuallyCertified = GlobalMgr.Localize("OCM_Trk_ManuallyCertified");
            public static readonly string Tracker_DeleteOprTracker = GlobalMgr.Localize("OCM_Trk_DeleteOprTracker");
            public static readonly string Tracker_DeleteProfileError = GlobalMgr.Localize("OCM_Trk_DeleteProfileError");
            public static readonly string Tracker_EditOprCompetencyCriteria = GlobalMgr.Localize("OCM_Trk_EditOprCompetencyCriteria");

            public static readonly string OCM_ProfileSource = GlobalMgr.Localize("OCM_ProfileSource");
            public static readonly string OCM_RecertProfileSource = GlobalMgr.Localize("OCM_RecertProfileSource");
            /// <summary>
            /// These fields use the shorter keys OCMProfile, OCMCriteria and OCMTracker, and
            /// OCM_Tracker_NotAssigned uses the plain key NotAssigned.
            /// </summary>
            public static readonly string OCM_CompetencyProfile = GlobalMgr.Localize("OCMProfile");
            public static readonly string OCM_CompetencyCriteria = GlobalMgr.Localize("OCMCriteria");
            public static readonly string OCM_CompetencyTracker = GlobalMgr.Localize("OCMTracker");
            public static readonly string OCM_Tracker_NotAssigned = GlobalMgr.Localize("NotAssigned");

            public static readonly string RecertProfile = GlobalMgr.Localize("RecertProfile");
            public static readonly string OCM_CurrentProfile = GlobalMgr.Localize("CurrentProfile");


            
           
            public static readonly string CertificationInterval = GlobalMgr.Localize("CertificationInterval");
            public static readonly string CertificationMethod = GlobalMgr.Localize("CertificationMethod");
            public static readonly string CertificationPhase = GlobalMgr.Localize("CertificationPhase");
        }

        public class Loc
        {
            public Loc()
            { }

            /// <summary>
            /// This field is looked up under LOC_ERR_ParentNotFound, while the other two fields
            /// here pass keys spelled like their field names.
            /// </summary>
            public static readonly string Loc_Parent_Not_Found = GlobalMgr.Localize("LOC_ERR_ParentNotFound");
            public static readonly string Loc_DepDefaultProfileChanged = GlobalMgr.Localize("Loc_DepDefaultProfileChanged");
            public static readonly string Loc_DepDefaultProfileChanged_help = GlobalMgr.Localize("Loc_DepDefaultProfileChanged_help");
        }

        public class UserManager
        {
            public UserManager()
            { }

            /// <summary>
            /// The field is named User_DeleteError_Admin but the key is User_CantDeleteAdmin.
            /// Changing the key string, not the field name, changes which text is looked up.
            /// </summary>
            public static readonly string User_DeleteError_Admin = GlobalMgr.Localize("User_CantDeleteAdmin");
        }
    }
}
