/*
 * Returns one location as a DTO, choosing the source by the first parameter: "Organization" loads
 * the organization using the second parameter as its tag, and any other value is looked up as a
 * sequence number. Parameters[1] is read before the branch, so every request needs at least two
 * parameters.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;

using System;


namespace Cytebex.POC.DM.LocationServerUIService
{

    public class LocationLoadHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            String tag = request.Parameters[1].Value;
            if (request.Parameters[0].Value == "Organization")
            {
                response.Data = Converter.LocationDOtoDTO(locationMgr.LoadOrganization(tag));
            }
            else
            {
                var location = locationMgr.FindLocationbyseqnum(request.Parameters[0].Value);
                response.Data = LocationDTOConverter.OrganizationDOtoDTO(location);
            }
            return response;
        }
    }
}
