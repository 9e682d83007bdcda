/*
 * Expands location filters by walking the location tree in the database. Each '~'-separated ID is
 * replaced by itself plus all its descendant IDs, the pieces are joined again with '~', and a
 * clone of the filter is pinned to the LocationPKID column. When _IsHomeLocRequest accepts the
 * joined list, 2 is appended. The recursion loads each location through its own DataAccessor and
 * stops at ID 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.Common.SQLDataAccess;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// Inherits the database date and boolean formatting and replaces only the location expansion.
    /// </summary>
    public class OperatorFilterParser : DBFilterParser
    {
        protected override FilterDO _ParseLocationFilter(FilterDO filter)
        {
            //for location not set by login user
            if (string.IsNullOrEmpty(filter.ItemValues))
            {
                // An empty value passes through unchanged, without cloning or renaming.
                return filter;
            }

            string lst = "";

            string[] ids = filter.ItemValues.Split(new char[] { '~' });
            int n = -1;

            foreach (string aid in ids)
            {
                ++n;

                // Each part must parse as an Int64.
                long aVal = Int64.Parse(aid);

                LocationDO loc = new LocationDO
                {
                    ID = aVal
                };
                // n counts the parts, so every part after the first is preceded by ~.
                if (n > 0)
                {
                    lst += "~";
                }
                lst += _ProcessOneFacilityChildren(loc);
            }

            FilterDO cloneFilter = (FilterDO)filter.Clone();
            // The clone is renamed to LocationPKID whatever the incoming name was.
            cloneFilter.Name = "LocationPKID";
            if (!String.IsNullOrEmpty(lst) && this._IsHomeLocRequest(lst))
            {
                lst = lst + "~" + "2";
            }
           
            cloneFilter.ItemValues = lst;
                        
            return cloneFilter;
        }
        /// <summary>
        /// search and find all its descents in location: localLocationPKID+"~"+LocaionPKID(the passed arg locDO->LocationDO from UI)
        /// </summary>
        /// <param name="locDO"></param>
        /// <returns></returns>
        protected string _ProcessOneFacilityChildren(LocationDO locDO)
        {
            // The list starts with the searched location, and the recursion appends the loaded
            // location as well, so IDs can repeat; a repeat only adds a duplicate term to the
            // or-list.
            List<BaseDO> oneLocDOList = new List<BaseDO>() { locDO };

            this._ProcessRecursiveLoc(locDO.ID, oneLocDOList);

            //search finished, one location
            if (oneLocDOList.Count == 1)
            {
                // A count of 1 means nothing was added, for example for ID 1 or a location whose
                // LocationChildren is null, so the bare ID is returned.
                return "" + locDO.ID;
            }

            string result = "";

            foreach (var aLoc in oneLocDOList)
            {
                //all children id and itself
                if (result == "")
                {
                    result = "" + aLoc.ID;
                }
                else
                {
                    result = result + "~" + aLoc.ID.ToString();
                }
            }

            if (!string.IsNullOrEmpty(result))
            {
                //descent allocated location id+"~"+locationPKID
                result = result + "~" + locDO.ID;
            }
            return result;
        }

        /// <summary>
        /// Depth-first walk: each child is added and then recursed into, and the loaded location is
        /// appended after its children. ID 1 returns at once, so the home location is never
        /// expanded.
        /// </summary>
        protected void _ProcessRecursiveLoc(long locID, List<BaseDO> locs)
        {
            if (locID == 1)
            {
                return;
            }
            
                    DataAccessor da = new DataAccessor();
                    // OverwriteChanges makes the query refresh tracked entities with values from
                    // the database.
                    LocationDO aLoc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();

                    if (aLoc.LocationChildren == null)
                    {
                        // Returns before the location itself is added, so a node without a child
                        // collection contributes nothing.
                        return;
                    }
                    // Each recursion level opens and disposes its own accessor.
                    da.Dispose();

                    foreach (LocationDO childLoc in aLoc.LocationChildren)
                    {
                        locs.Add(childLoc);
                        _ProcessRecursiveLoc(childLoc.ID, locs);
                    }
                locs.Add(aLoc);
               
        }
    }
}
