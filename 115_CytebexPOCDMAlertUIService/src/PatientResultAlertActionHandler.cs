using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DAL.Impl;
using Cytebex.POC.DM.DAL;
using Cytebex.POC.DM.EscortBusLink;

namespace Cytebex.POC.DM.AlertUIService
{
    public class PatientResultAlertActionHandler : BaseHandler
    {
        /// <summary>
        /// Returns only the response created from the request, with no patient result data added.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            
            return response;
        }
    }
}
