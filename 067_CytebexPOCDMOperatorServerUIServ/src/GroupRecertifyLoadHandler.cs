/*
 * Loads the data for the group recertification view by passing the request straight to a
 * CertifateTreeDataDS and returning the response that data source builds.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class GroupRecertifyLoadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            IOperatorDataSource handler = new CertifateTreeDataDS();

            ResponseDO resDO = handler.GetData(request);
            return resDO;
        }
    }
}
