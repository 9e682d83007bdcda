/*
 * Calls InitializeOrganization and returns its result unchanged as the response data. The
 * request's parameters are ignored, and no exception handling or error flag is applied here.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;

using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;


namespace Cytebex.POC.DM.LocationServerUIService
{

    /// <summary>
    /// Provides UI-Service for bootstraping /initialize organization Location as 
    /// default value for all the Locations.
    /// </summary>
    public class LocationInitializeLocationHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            response.Data = locationMgr.InitializeOrganization();
            return response;
        }
    }
}
