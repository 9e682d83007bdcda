/*
 * Expands location filter entries into the location nodes that records are matched against. Each
 * entry is loaded from the database by ID or by name. It is kept as is when its type is base or it
 * has no children; otherwise it is replaced by the nodes found by walking its child tree. A null
 * result tells the caller to drop the whole filter group.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataEntity;

namespace Cytebex.POC.Common.SQLDataAccess
{
    public class LocationFilterProcessor
    {

        /*
         * Replace the location filters by their leaf location nodes.
         * Return null if the nearest location is requested or the location type has no parent.
         */
        public static List<BaseDO> Process(List<BaseDO> locFilter)
        {
            List<BaseDO> inDOs = new List<BaseDO>();
            BaseDAO dao = new BaseDAO();
            EntityContext dc = new EntityContext();
            foreach (BaseDO inDO in locFilter)
            {
                LocationDO l = inDO as LocationDO;
                LocationDO loc = null;

                // An ID of 1 returns null at once, discarding anything already gathered; IDs above
                // 1 load by ID, and anything else falls back to the name, where First throws if no
                // row matches.
                if (inDO.ID == 1L)
                    return null;   
                else if (inDO.ID > 1L)
                    loc = (from c in dao.LoadQuery<LocationDO>(dc, System.Data.Objects.MergeOption.OverwriteChanges) where c.ID == inDO.ID select c).First();
                else if (!string.IsNullOrEmpty(inDO.Name))
                    loc = (from c in dao.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges) where c.Name == inDO.Name select c).First();

                // A single entry whose type has no parent makes the whole call return null, even
                // after earlier entries were added.
                if (loc.LocationType.LocationTypeParent == null)
                {
                    return null;
                }
                else if (loc.LocationType.IsBase)
                {
                    inDOs.Add(loc);
                    continue;
                }
                else if (loc.LocationChildren == null || loc.LocationChildren.Count == 0)
                {
                    inDOs.Add(loc);
                    continue;
                }

                /* composite location -> leaf nodes */
                List<LocationDO> leafNodes = new List<LocationDO>();
                SearchLocationLeafNode(leafNodes, loc);
                inDOs.AddRange(leafNodes);
            }
            dc.Dispose();
            return inDOs;
        }

        /// <summary>
        /// Walks depth-first, adding each child before descending into it; recursion stops at a
        /// base-type node or one with no children.
        /// </summary>
        protected static void SearchLocationLeafNode(List<LocationDO> leafNodes, LocationDO location)
        {
            if (location == null)
                return;

            if (location.LocationType.IsBase || location.LocationChildren == null || location.LocationChildren.Count == 0)
            {
                leafNodes.Add(location);
                return;
            }

            foreach (LocationDO l in location.LocationChildren)
            {
                leafNodes.Add(l);
                SearchLocationLeafNode(leafNodes, l);
            }
        }
    }
}
