/*
 * Fallback for unknown commands: it echoes the request's guid, type and command and puts "Invalid
 * Command" in Data without setting Error.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class InvalidCmdHandler : IClientCmdHandler
    {
        #region IHandler Members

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
        #endregion
    }
}
