/*
 * Answers unrecognised commands by echoing the request's identifiers, with Data set to "Invalid
 * Command"; it does not set Error.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    class InvalidCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            return new ResponseDO()
            {
                RequestGuid = request.RequestGuid,
                RequestType = request.RequestType,
                Command = request.Command,
                Data = "Invalid Command"
            };
        } 
    }
}
