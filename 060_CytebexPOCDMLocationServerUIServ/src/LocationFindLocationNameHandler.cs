/*
 * Returns the name of the location whose numeric ID is the first request parameter. A non-numeric
 * value makes Int64.Parse throw, and nothing here catches it.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;

using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;


namespace Cytebex.POC.DM.LocationServerUIService
{

    public class LocationFindLocationNameHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            response.Data = locationMgr.FindLocationbyid(System.Int64.Parse(request.Parameters[0].Value)).Name;
            return response;
        }
    }
}
