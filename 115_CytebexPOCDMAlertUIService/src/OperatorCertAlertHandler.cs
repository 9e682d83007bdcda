/*
 * Answers each request with whatever the inherited CreateResponseDO builds from it.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AlertUIService
{
    public class OperatorCertAlertHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            return CreateResponseDO(request);
        }
    }
}
