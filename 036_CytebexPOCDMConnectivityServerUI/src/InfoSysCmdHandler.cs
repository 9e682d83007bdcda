/*
 * Passes a request to the handler that CmdTypeToHandler maps to its command and returns that
 * handler's response.
 */
using Cytebex.POC.DM.Framework;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    public class InfoSysCmdHandler : IClientCmdHandler
    {
        public ResponseDO Process(RequestDO request)
        {
            IClientCmdHandler handler = CmdTypeToHandler.Lookup(request.Command);
            return handler.Process(request);
        }
    }
}
