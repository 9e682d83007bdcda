/*
 * Runs an operator search by handing the request to a new OperatorSearchSource and returning,
 * unchanged, the response it builds.
 */
using System.Data;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorSearchHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            var source = new OperatorSearchSource();
            return source.GetData(request);
        }
    }
}
