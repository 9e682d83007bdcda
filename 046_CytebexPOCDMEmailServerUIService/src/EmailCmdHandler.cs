/*
 * Dispatches an email UI request to the handler registered for its command name; unknown commands
 * get the "Invalid Command" reply.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.EmailServerUIService
{
    public class EmailCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            var cmdHandler = CmdTypeToHandler.Lookup(request.Command);
            return cmdHandler.Process(request);
        }
    }
}
