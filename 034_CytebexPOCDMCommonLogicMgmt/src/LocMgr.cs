/*
 * Reads facility locations through a data accessor and turns them into ID-and-name nodes sorted by
 * name, optionally keeping only the active ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// Provide methods to get locations.
    /// </summary>
    public static class LocMgr
    {
        /// <summary>
        /// Get all facilities, except the "Unassigned" one, sorted by name.
        /// </summary>
        public static List<LocationNodeDTO> GetFacilities(Boolean OnlyActive)
        {
            DataAccessor daFac = new DataAccessor();

            List<LocationNodeDTO> Facilities = new List<LocationNodeDTO>();
            // The query matches on the location type name "Facility" and drops the location named
            // "Unassigned"; OverwriteChanges makes the loaded entities take the values from the
            // store over any cached ones.
            var Locs = daFac.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                .Where(c => c.LocationType.Name == "Facility"
                                                    && c.Name != "Unassigned").ToList<LocationDO>();
            // The active filter runs in memory on the materialized list, so inactive facilities
            // are still loaded before being dropped.
            if (OnlyActive)
                Locs = Locs.Where(c => c.Active == true).ToList<LocationDO>();

            if ((Locs != null) && (Locs.Count > 0))
            {
                foreach (LocationDO Loc in Locs)
                {
                    LocationNodeDTO Fac = new LocationNodeDTO();
                    Fac.ID = Loc.ID.ToString();
                    Fac.Name = Loc.Name;
                    Facilities.Add(Fac);
                }
            }

            // Sorting is done on the converted nodes by name; when no facility matches, the result
            // is an empty list, not null.
            var FacilitiesToReturn = (from c in Facilities
                                      orderby c.Name
                                      select c).ToList<LocationNodeDTO>();
            return FacilitiesToReturn;
        }
    }

}
