/*
 * Ward transfer object. It extends LocationDTO with a parent reference, a floor label and
 * recursively nested child wards.
 */
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.LocationServerUIService
{
    class WardDTO : LocationDTO
    {
        public string LocationParent { get; set; }
        public string BuildingFloor { get; set; }
        public List<WardDTO> ChildWardList { get; set; }
    }
}
