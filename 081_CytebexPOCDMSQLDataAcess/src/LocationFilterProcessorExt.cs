using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.SQLDataEntity;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Extension of FilterProcessor to be used with old UX assembly: To instantiate this class with the spcific needs of finalist use new UX. Bug 15779
    /// <para>This Location Plus is where locationPK was expanded to FacilityPKs. CartridgeLot has Location(PK) and when editing 
    /// FacilityPKs are not carried so at save time the FacilityKeys are lost. The solution was to resolve the FacilityPKS(from Engineering note: 
    /// FilterParser expertise is required),  to generate the Location for the request. Modfication was applied to the backend ADO search.
    /// <para>Modified to HomeLocation to ensure home location is included when location is not set, but HomeLocation is.<para>
    /// </summary>
    public class LocationFilterProcessorExt
    {
        /// <summary>
        /// Rewrites a LocationPKID filter whose value is exactly "1" into a FacilityPKID filter
        /// built from the user's facility assignments. Any other filter, value or an empty login is
        /// returned unchanged.
        /// </summary>
        public virtual FilterDO ProcessHomeLocation(FilterDO filter, string login)
        {
            if (filter.Name.Equals(SharedFilterDef.LocationPKIDString) && !string.IsNullOrEmpty(login))
            {
                //ok handle HomeLocation now
                string val = filter.ItemValues;
                // Only the exact value "1" triggers expansion. Because of the null and empty
                // check, a null value never reaches Equals.
                if (!string.IsNullOrEmpty(filter.ItemValues) && filter.ItemValues.Equals("1"))//only works if Sarch By Home Location true
                {
                    val = val.Trim();

                    // The new filter keeps the DataType and FromTarget of the original and only
                    // changes the name and value.
                    FilterDO expandedFilter = new FilterDO { Name = "FacilityPKID", DataType = filter.DataType, FromTarget = filter.FromTarget };

                    string fct = GetFacilityIDsByLogin(login);
                    
                    expandedFilter.ItemValues = fct;
                    // A non-admin with no facility assignments gets LocationPKID = -1, so the
                    // search returns nothing instead of running unrestricted. An admin with no
                    // assignments keeps an empty FacilityPKID list.
                    if (string.IsNullOrEmpty(fct) && !login.Equals(SecurityConstant.User_Admin_Key))
                    {
                        expandedFilter.Name = "LocationPKID";
                        expandedFilter.ItemValues = "-1"; //returns no results: bug 15392
                    }
                    else
                        expandedFilter.ItemValues += "~2"; //add or for other ref field

                    return expandedFilter;
                }
            }

            return filter;

        }

        /// <summary>
        /// Handles the precedece of Location now LocationHome so HomeLocation search introduced
        /// </summary>
        /// <returns></returns>
        public bool AllowUnassignedLoc(string login)
        {
            // Admin always passes, with the login compared case-insensitively. Any other login
            // passes only if it has at least one facility assignment.
            bool haveFacilityAccess = false;
            // A null login throws here.
            if (login.ToUpper().Equals("ADMIN"))
            {
                return true;
            }

            // This reads the database on every call; nothing is cached.
            string fct = this.GetFacilityIDsByLogin(login);
            if (!string.IsNullOrEmpty(fct))
            {
                haveFacilityAccess = true;
            }

            return haveFacilityAccess;
        }

        /// <returns>Empty String or ~Delimited NumberString List</returns>
        protected string GetFacilityIDsByLogin(string login)
        {
            DataAccessor da = new DataAccessor();
            IList<long> lst = new List<long>();
            // OverwriteChanges makes the query return current database values rather than stale
            // tracked entities.
            IQueryable<UserByFacilityDO> lstFacility = da.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges).Where(c => c.LoginID == login);

            // The counter starts at -1 so that no separator is written before the first ID.
            // Example: rows 3 and 7 give "3~7", and no rows give "".
            int i = -1;
            string fct = "";

            foreach (UserByFacilityDO d in lstFacility)
            {
                i++;
                if (i > 0)
                    fct += "~";

                fct += d.FacilityPKID;
            }

            return fct;
        }
    }
}
