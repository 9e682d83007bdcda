/*
 * Holds the string keys used to name page and request parameters: general keys at the top level,
 * and two nested groups reached as CommomPageParameters.OCM.X and CommomPageParameters.LOC.X. Only
 * the string values carry meaning at run time, and several differ from their member names, so go
 * by the value when matching a key. Most keys are static readonly fields, and three in OCM are
 * const.
 */
namespace Cytebex.POC.DM.Framework
{
    public static class CommomPageParameters
    {
        public static readonly string CurrentPage = "CurrentPage";
        public static readonly string NumberPerPage = "NumberPerPage";
        public static readonly string UserId = "UserID";
        public static readonly string Location = "Location";
        public static readonly string GlobalLocation = "GlobalLocation";
        public static readonly string LocationID = "LocationID";
        public static readonly string StartDate = "SrartDate";
        public static readonly string EndDate = "EndDate";
        public static readonly string FuncType = "FuncType";
        public static readonly string UserDefinedName = "Name";
        public static readonly string FilterDO = "FilterDO";
        public static readonly string Data = "Data";
        public static readonly string DeviceModelID = "DeviceModelID";
        public static readonly string GridCofigDO = "GridCofigDO";
        public static readonly string ID = "ID";
        public static readonly string DataInput = "DataInput";

        /// <summary>
        /// A non-static nested class that holds only static members, so its keys are read through
        /// the class name and no instance is needed.
        /// </summary>
        public class OCM
        {
            public static readonly string ProfileID = "ProfileID";
            public static readonly string CriteriaID = "CriteriaID";
            public static readonly string DeviceModal = "CriteriaID";
            public static readonly string ProfileDTO = "ProfileDTO";
            public static readonly string CriteriaDTO = "CriteriaDTO";
            public static readonly string InitCertProfile = "InitCertProfile";
            public static readonly string RecertProfile = "RecertProfile";
            public static readonly string InitCertProfileID = "InitCertProfileID";
            public static readonly string RecertProfileID = "RecertProfileID";
            public static readonly string DeviceProfiles = "DeviceProfiles";
            /// <summary>
            /// The Cmp and Grp members map to different strings, for example CmpTrackerID to
            /// "TrackerID" and GrpEditTracker to "GroupEnterDTO".
            /// </summary>
            public static readonly string CmpTrackerID = "TrackerID";
            public static readonly string CmpTrackerIDs = "TrackerIDs";
            public static readonly string CmpTrackerDTO = "TrackerDTO";
            public static readonly string GrpEditTracker = "GroupEnterDTO";
            public static readonly string GrpAssignProfileToOpr = "AssignProfileDTO";
            public static readonly string GrpCertifyDTO = "GroupCertifyDTO";
            public static readonly string DepDefaultUpdate = "DDUpdateDTO";

            /// <summary>
            /// Unlike the fields above, these three are const, so they can serve as switch case
            /// labels or attribute arguments. Their values are copied into every compiled caller,
            /// so a change takes effect there only after those callers are rebuilt.
            /// </summary>
            public const string CompetencyCriteria = "CompetencyCriteria";
            public const string CompetencyProfile = "CompetencyProfile";
            public const string CompetencyTracker = "CompetencyTracker";
        }

        public class LOC
        {
            public static readonly string LocationEditorDTO = "LocationEditorDTO";
            /// <summary>
            /// LocationId and Location here hold the same strings as the top-level LocationID and
            /// Location, so both spellings name one key.
            /// </summary>
            public static readonly string LocationId = "LocationID";
            public static readonly string Location = "Location";
            public static readonly string ParentLocId = "Parent";
            public static readonly string ParentLocSeq = "ParentLocSeq";
            public static readonly string OldName = "LocationOldName";
            public static readonly string NewName = "LocationNewName";
        }
    }
}
