/*
 * Resolves the request's Command through CmdTypeToHandler.Lookup and passes the request to the
 * handler it returns.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public class ContactsMgrUICmdHandler : IClientCmdHandler
    {
        #region IClientCmdHandler
        public ResponseDO Process(RequestDO request)
        {
            var action = CmdTypeToHandler.Lookup(request.Command);
            return action.Process(request);
        }
        #endregion
    }
}
