/*
 * Builds and prints a SQL query that walks the location self-reference upward through joined
 * aliases. Separately, it gathers base-type leaf locations under a stored location by recursive
 * descent. LocationSelfRefTest combines the join chain from GetSelfRefCondition with a where
 * clause on the topmost alias. TestSearchLeafNode loads location 1 and hands it to
 * SearchLocationLeafNode, which fills a list supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class LocationTest
    {
        public static void LocationSelfRefTest() 
        {
            string columns = "";

            int locationPKID = 1;
            int level = 3;

            string columns1 = " select " + columns + "*";

            // The level variable and the argument 3 must agree, because the where clause names
            // alias p(level-1), which exists only if the join chain has that many aliases. With
            // level 3 and locationPKID 1, the printed SQL selects p0 rows whose grandparent has
            // locationPKID 1.
            string selfrefCondition = GetSelfRefCondition(3);
            string locationCondition = "where  p" + (level - 1) + ".locationPKID=" + locationPKID;

            string sql = "select p0.*  " + selfrefCondition + " " + locationCondition;
            System.Console.WriteLine(sql);
        }

        private static string GetLocationFrom(int level, string currentFrom, string childName)
        {
            if (level < 2)
                return currentFrom;

            string currentChild = " p" + level;
            string currentParent = " p" + (level - 1);
            string conjunct = "";
            if(!currentFrom.Equals(""))
                conjunct = " join ";
            string newFrom = currentFrom + conjunct + "  TORRELIXLocation " + currentChild + " on " + currentParent + ".locationParentPKID=" + currentChild + ".locationPKID ";
            return GetLocationFrom(level-1,currentFrom +newFrom, "p"+level);
        }
        private static string GetSelfRefFrom(int level, string currentFrom, string childName)
        {
            if (level < 2)
                return currentFrom;

            string currentChild = " p" + level;
            string currentParent = " p" + (level-1 );
            string conjunct = "";
            if (!currentFrom.Equals(""))
                conjunct = " join ";
            string newFrom = currentFrom + conjunct + "  TORRELIXLocation " + currentChild + " on " + currentParent + ".locationParentPKID=" + currentChild + ".locationPKID ";
            return GetLocationFrom(level - 1, currentFrom + newFrom, "p"+level);
        
        }


        /// <summary>
        /// Each iteration joins alias p(i+1) as the parent of alias p(i) through
        /// locationParentPKID. For level 3 the result is "from apoclocation p0 join apoclocation p1
        /// on p0.locationParentPKID= p1.LocationPKID join apoclocation p2 on p1.locationParentPKID=
        /// p2.LocationPKID". A level of 1 or below yields only the p0 clause.
        /// </summary>
        private static string GetSelfRefCondition(int level)
        {
            
            string selfrefCondition = "from apoclocation p0 ";
            for (int i = 0; i < level - 1; i++)
            {
                string currentLocationPK = "p" + (i + 1);
                string lastLocationPK = "p" + i;
            
                string newCondition = selfrefCondition + " join apoclocation " + currentLocationPK +  " on " + lastLocationPK + ".locationParentPKID= " + currentLocationPK + ".LocationPKID ";
                selfrefCondition = newCondition;
            }
            return selfrefCondition;
        }

        public static void TestUesrLocation1() 
        {
            IQueryable<OperatorDO> op = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges);
        }

        public static void TestSearchLeafNode() 
        {
            IQueryable<LocationDO> op = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            // First throws if no location with ID 1 exists.
            LocationDO location = op.Where<LocationDO>(c => c.ID == 1L).First<LocationDO>();
                

            List<LocationDO> leafNodes = new List<LocationDO>();
            SearchLocationLeafNode(leafNodes, location);
        }

        /// <summary>
        /// Depth-first search: a location whose type is base is collected, and its children are not
        /// visited. A non-base location with no children adds nothing. Results are appended in
        /// traversal order to the given list.
        /// </summary>
        public static void SearchLocationLeafNode(List<LocationDO> leafNodes, LocationDO location) 
        {
                if(location.LocationType.IsBase)
                {
                    leafNodes.Add(location);
                    return;
                }

                if (location.LocationChildren == null || location.LocationChildren.Count == 0)
                    return;

                foreach (var item in location.LocationChildren)
                {
                    SearchLocationLeafNode(leafNodes, item);
                }
        }
    }
}
