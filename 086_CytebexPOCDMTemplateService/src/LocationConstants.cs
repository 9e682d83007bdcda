using System.ServiceModel;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary> Constant values that should be kept consistent with TransDM </summary>
    public class LocationConstants
    {
    
        // ===================================================
        // POC_License table locationType values, This should match to TransDM
        // ===================================================
        public const string LocationType_Organization = "Organization";
        /// <summary>
        /// The values are "Facility" and "Dept" even though the constant names end in Name; they
        /// must match the locationType values in POC_License.
        /// </summary>
        public const string LocationType_FacilityName = "Facility";
        public const string LocationType_DeptName = "Dept";
        public const string LocationType_WardName = "Ward";

        // ===================================================
        // Possible values for locationType and locationValue for filtering
        // ===================================================
        public const string Location_FacilityPKID = "FacilityPKID";
        public const string Location_DeptPKID = "DeptPKID";
        /// <summary>
        /// Ward and Location both map to "LocationPKID", so the two cannot be told apart in a
        /// filter parameter.
        /// </summary>
        public const string Location_WardPKID = "LocationPKID";
        public const string Location_LocationPKID = "LocationPKID";

        public const string Location_LocationID = "LocationID";

        public const string LocationType_Unassigned = "Unassigned";
        public const string Location_HomeName = "Home";

        /// <summary>
        /// Kept as the string "-1" so it can go into string filter parameters as a PKID that
        /// matches no row.
        /// </summary>
        public const string Location_PKID_Nonexisted = "-1";

        /// <summary>
        /// The unassigned location is identified by the string "2", which has to match the stored
        /// PKID for unassigned locations.
        /// </summary>
        public const string LocationUnassignedPKID = "2";

        // param keyword in WCF call to Report Data retrieval
        public const string para_UserID = "UserID"; // UserID=1-22 one means the Super-UserID
      
        /// <summary>
        /// Numbering starts at 1, so Facility is 2, Dept 3 and Ward 4; zero is not a defined
        /// member.
        /// </summary>
        public enum LocationType
        {
            Organization = 1,
            Facility,
            Dept,
            Ward,
            // the type name the location manager gives the organization it creates
            Location
        }
    }
}
