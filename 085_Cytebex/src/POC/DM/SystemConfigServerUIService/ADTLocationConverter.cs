/*
 * Maps location data objects into rows for a two-level tree grid. Facilities become expanded root
 * nodes, and every other location type becomes a leaf under its parent. The resulting list is
 * sorted by location name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class ADTLocationConverter
    {
        public static ADTLocationDTO DOtoDTO(LocationDO locdo)
        {
            ADTLocationDTO c = new ADTLocationDTO();

            c.LocationName = locdo.Name;
            c.LocationSequence = locdo.SequenceNum.ToString();
            c.ADTLocationName = locdo.ADTLocationName;
            c.id = locdo.ID.ToString();

            // The type name decides the tree level. Only "Facility" is a root, at level 0 with no
            // parent; any other type is a level-1 leaf whose parent is its parent location's ID.
            if (locdo.LocationType.Name == "Facility")
            {
                c.isLeaf = false;
                c.level = 0;
                c.parent = null;
                c.expanded = true;
            }
            else
            {
                c.isLeaf = true;
                c.level = 1;
                c.parent = locdo.LocationParent.ID.ToString();
                c.expanded = false;
            }

            return c;
        }

        public static List<ADTLocationDTO> DOsToDTOs(List<LocationDO> dolist)
        {
            List<ADTLocationDTO> list = new List<ADTLocationDTO>();

            if (dolist != null)
            {
                foreach (LocationDO locdo in dolist)
                {
                    ADTLocationDTO dto = ADTLocationConverter.DOtoDTO(locdo);

                    list.Add(dto);
                }
                return list.OrderBy(c => c.LocationName).ToList();
            }
            return list.OrderBy(c => c.LocationName).ToList();
        }
    }
}
