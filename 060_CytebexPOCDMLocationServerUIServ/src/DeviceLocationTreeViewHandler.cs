/*
 * Answers a device-location tree request for the current user: it reads the user's name from the
 * request, loads that user's organization through the location manager, and hands it to
 * JSTreeDataSource with the location types to show and the types to leave without a check box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.LocationManagement;
using Converter = Cytebex.POC.DM.LocationManagement.Converter;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class DeviceLocationTreeViewHandler : BaseHandler
    {
        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        private const string _UserParameter = "CurrentUser";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            // The first parameter named CurrentUser supplies the user name, and all other
            // parameters are ignored.
            string curUserName = request.Parameters.Where(c => c.Name == _UserParameter).FirstOrDefault().Value;
            LocationDO organizationDO = locationMgr.LoadOrganization(curUserName);

            //Organization, Facility, Department and Ward are displayed when assigning a device.
            var DisplayLocationTypeList = new List<string> { "Organization", "Facility", "Dept", "Ward" };

            //only Organization and Facility are the Type that will NOT be selectable by an user in the device location assignment. 
            //IE the check box will not appear next to these types.
            var NotSelectableLocationTypeList = new List<string> { "Organization", "Facility" };

            // Only Dept and Ward nodes are left selectable, and the returned LocationMainDTO
            // carries only TreeNode because TitleList is never set here.
            response.Data = JSTreeDataSource.ConstructData4LocationWidget(organizationDO, DisplayLocationTypeList, NotSelectableLocationTypeList);

            return response;
        }
    }
}
