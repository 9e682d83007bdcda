/*
 * Forwards each client request to the handler registered for its command name, which builds the
 * response; unknown commands get InvalidCmdHandler's reply.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.CannedComments
{
    public class CannedCommentConfigUICmdHandler : IClientCmdHandler
    {
        #region implementing the interface
        public ResponseDO Process(RequestDO request)
        {
            IClientCmdHandler handler = CmdTypeToHandler.Lookup(request.Command);
            return handler.Process(request);
        }
        #endregion
    }
}
