/*
 * Replies to unrecognised commands by echoing the request's GUID, type and command, with the
 * invalid-command label placed in Data.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.CannedComments
{
    internal class InvalidCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            return new ResponseDO
            {
                RequestGuid = request.RequestGuid,
                RequestType = request.RequestType,
                Command = request.Command,
                Data = CommonLabelConstants.InvalidCommand
            };
        }
    }
}
