/*
 * Loads a saved filter view for the Operator or Certification page. The filter type and the filter
 * data come from parameter positions 1 and 2. The page name is found by the parameter named
 * "Data", so its position does not matter. Operator requests go to getFilterViewList, and
 * Certification requests go to ApplySavedComboFilterHandler. Errors caught through status become
 * an error response with a localized message.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class ApplyFilterViewHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string filterType = request.Parameters[1].Value;
                string data = request.Parameters[2].Value;
                string comboConfigIdsParam = request.Parameters.Where(c => c.Name == "Data").FirstOrDefault().Value;
                // An unknown page name leaves response.Data unassigned by the delegate, and the
                // response still reports no failure.
                switch (comboConfigIdsParam)
                {
                    case "Operator":
                        OperatorDataSource da = new OperatorDataSource();
                        response.Data = da.getFilterViewList(filterType, data);
                        break;
                    case "Certification":
                        CertificationPageDataSource CheckTestDS = new CertificationPageDataSource();
                        response.Data = CheckTestDS.ApplySavedComboFilterHandler(filterType,data);
                        break;
                    default:
                        break;
                }

            }, status, null);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
       
    }
}
