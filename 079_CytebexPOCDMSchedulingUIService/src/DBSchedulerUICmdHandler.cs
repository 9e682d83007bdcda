/*
 * Entry handler that passes each request to the handler CmdTypeToHandler finds for request.Command
 * and returns that handler's response unchanged.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class DBSchedulerUICmdHandler : IClientCmdHandler
    {
        #region IClientCmdHandler Members

        public ResponseDO Process(RequestDO request)
        {
            IClientCmdHandler handler = CmdTypeToHandler.Lookup(request.Command);

            return handler.Process(request);
        }

        #endregion
    }
}
