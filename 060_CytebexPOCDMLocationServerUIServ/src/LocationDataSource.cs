/*
 * Builds the combined payload for the location bar and the location tree for one user. The user's
 * organization is loaded once and converted to a LocationNodeDTO for the bar. That same DTO is
 * passed to LocationGlobalTreeHandler.GetNodeJson, so both views come from one load.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationDataSource
    {
        public LocationBarTreeDTO LoadData4LocationBarTree(string loginUserName)
        {
            ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
            LocationBarTreeDTO ret = new LocationBarTreeDTO();

            var org = locationMgr.LoadOrganization(loginUserName);
            ret.LocationBarDTO = Cytebex.POC.DM.LocationManagement.Converter.LocationDOtoDTO(org);

            var locTreeHandler = new LocationGlobalTreeHandler();
            ret.LocationTreeDTO = new LocationMainDTO();
            ret.LocationTreeDTO.TreeNode = new JsTreeNode();
            ret.LocationTreeDTO.TreeNode = locTreeHandler.GetNodeJson(ret.LocationBarDTO);
            ret.LocationTreeDTO.TitleList = new List<TitleListDTO>();
	        // The titles are not limited to the user's organization, because GetTitlesJson lists
	        // every location the manager returns.
	        ret.LocationTreeDTO.TitleList = locTreeHandler.GetTitlesJson();
            return ret;
        }

        public class LocationBarTreeDTO
        {
            public LocationNodeDTO LocationBarDTO { get; set; }

            public LocationMainDTO LocationTreeDTO { get; set; }
        }
    }
}
