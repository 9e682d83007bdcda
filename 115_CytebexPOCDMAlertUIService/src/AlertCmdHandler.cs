/*
 * Answers an alert command request with the response that the inherited CreateResponseDO builds
 * from it; the request is not inspected here.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AlertUIService
{
    public class AlertCmdHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            return CreateResponseDO(request);
        }

        #region Service Framework Init
        static bool _initialized = false;
        static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
        private static void Init()
        {
            // The static flag makes every later call return at once.
            if (_initialized) return;
            _initialized = true;
        }
        #endregion        
    }
}
