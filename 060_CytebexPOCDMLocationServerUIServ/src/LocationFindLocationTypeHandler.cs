/*
 * Passes the first request parameter's value straight to FindLocationType and returns its result
 * as the response data, with no exception wrapping or error flag.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;

using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;


namespace Cytebex.POC.DM.LocationServerUIService
{

    public class LocationFindLocationTypeHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            response.Data = locationMgr.FindLocationType(request.Parameters[0].Value);
            return response;
        }
    }
}
