/*
 * Answers an operator detail read by passing the request straight to
 * OperatorDetailDataSource.GetData and returning its response.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorDetailReadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            OperatorDetailDataSource ds = new OperatorDetailDataSource();
            return ds.GetData(request);
        }

    }
}
