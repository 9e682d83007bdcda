/*
 * Builds the report location tree for the user named in the CurrentUser parameter. It loads that
 * user's organization and passes it to ConstructData4LocationWidget with two type lists:
 * Organization/Facility/Dept, and Organization alone. A missing CurrentUser parameter makes
 * FirstOrDefault return null, and the Value access then throws.
 */
using System.Linq;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Framework;
using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class ReportLocationTreeViewHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
        private string _UserParameter = "CurrentUser";

        public override ResponseDO Process(RequestDO request)
        {            
            ResponseDO response = CreateResponseDO(request);
            string username = request.Parameters.Where(c => c.Name == _UserParameter).FirstOrDefault().Value;
            LocationDO lo = locationMgr.LoadOrganization(username);
            List<string> l1 = new List<string>() { "Organization", "Facility", "Dept" };
            List<string> l1p = new List<string>() { "Organization" };
            response.Data = JSTreeDataSource.ConstructData4LocationWidget(lo,l1,l1p);            
            return response;
        }
    }
}
