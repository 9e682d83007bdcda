/*
 * Returns the inherited CreateResponseDO result for each request, with no extra processing here.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AlertUIService
{
    public class PatientResultAlertActionHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            return CreateResponseDO(request);
        }
    }
}
