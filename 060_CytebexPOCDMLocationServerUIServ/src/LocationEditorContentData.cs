/*
 * Carries the location being edited and the department profiles to the editor; the constructor
 * starts DeviceProfiles as an empty list, which callers may replace or set to null.
 */
using System.Collections.Generic;
using System.Web;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    //Location editor content data that contains location to be edit and department profiles for Ocm to load the dept with profiles.
    internal class LocationEditorContentData
    {
        public LocationDTO Location { get; set; }
        public List<ProfileReference4DepartmentDTO> DeviceProfiles { get; set; }
        public LocationEditorContentData()
        {
            DeviceProfiles = new List<ProfileReference4DepartmentDTO>(); ;
        }
    }
}
