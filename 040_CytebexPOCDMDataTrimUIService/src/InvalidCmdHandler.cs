/*
 * Fallback for unknown command names: it echoes the request's identifiers and command with Data
 * "Invalid Command", without setting Error.
 */
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class InvalidCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            return new ResponseDO() { RequestGuid = request.RequestGuid, RequestType = request.RequestType, Command = request.Command, Data = "Invalid Command" };
        }
    }
}
