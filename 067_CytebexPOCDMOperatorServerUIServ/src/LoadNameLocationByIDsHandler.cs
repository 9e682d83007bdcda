/*
 * Looks up names and locations for a list of operator ids sent as a JSON string array in the IDs
 * parameter, and returns whatever OperatorDataSource produces. Unlike DeleteOperatorHandler, the
 * JSON is parsed inside DMExceptionMgr.Process, so parsing runs under the same status handling as
 * the lookup.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class LoadNameLocationByIDsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadNameLocationByIDs(request, response);
            }, status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure Data holds the label instead of the lookup result.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
        private void _LoadNameLocationByIDs(RequestDO request, ResponseDO response)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The IDs parameter must be present; a JSON array such as ["12","40"] becomes a
            // two-element list.
            List<string> inputIDs = serializer.Deserialize<List<string>>(request.Parameters.Where(c => c.Name == OperatorConstant.Param_IDs).FirstOrDefault().Value);
            OperatorDataSource dataSource = new OperatorDataSource();
            response.Data = dataSource.LoadNameLocationByIDs(inputIDs);
        }
    }
}
