/*
 * Answers an ADT-support query by echoing the request's type, GUID and command, and returning the
 * system configuration's ADT-supported flag as the response data.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientServerUIService
{
    class IsADTSupportedHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command,
                Data=PatientUIUtility.IsADTSupported()
            };
            return response;
        }
    }
}
