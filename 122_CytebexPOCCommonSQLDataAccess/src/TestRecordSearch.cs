/*
 * Rewrites a request's filter groups before a record search. Groups headed by a location are
 * expanded through LocationFilterProcessor, other groups pass through unchanged, and the rebuilt
 * list replaces request.FilterList.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework;
using System.Data.Common;
using System.Data.SqlClient;

namespace Cytebex.POC.Common.SQLDataAccess
{
    /*
     * Before testrecord search, the location filters are replaced by their leaf location nodes
     * (in order to match the testrecord schema) and re-grouped.
     */
    public class TestRecordSearch: DataSearch
    {
        static Dictionary<string, string> maps = new Dictionary<string, string>();
        
        protected override void ReprocessRequest<T>(DataRequest<T> request)
        {
            List<List<BaseDO>> newFilters = new List<List<BaseDO>>();
            foreach (List<BaseDO> filters in request.FilterList)
            {
                // Null or empty groups are dropped from the rebuilt list.
                if (filters == null || filters.Count == 0)
                    continue;
                
                // Only the first element's runtime type name decides how the whole group is
                // handled; a subclass with another name is not matched.
                BaseDO filter = filters[0]; 
                /* Location is used as a filter */
                if (filter.GetType().Name.Equals("LocationDO"))
                {
                    List<BaseDO> locFilters = LocationFilterProcessor.Process(filters);
                    // A null result leaves this group out of the rebuilt list entirely.
                    if (locFilters != null)
                        newFilters.Add(locFilters);
                }
                else
                {
                    newFilters.Add(filters);
                }
            }

            request.FilterList = newFilters;
        }
        protected override string SelectedAlias
        {
            get
            {
                return "Record";
            }
        }

        private void initMap()
        {
        }
    }
}
