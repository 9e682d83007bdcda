/*
 * Base for client command handlers. Subclasses implement Process and call CreateResponseDO, which
 * copies the request's ID, RequestType, RequestGuid and Command so that each response can be
 * matched to its request.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public abstract class BaseHandler : IClientCmdHandler
    {

        public abstract ResponseDO Process(RequestDO request);

        public ResponseDO CreateResponseDO(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.ID = request.ID;
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            return response;
        }
    }
}
