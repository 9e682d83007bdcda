/*
 * Deletes a category through ProfileCategoryDS.DeleteCategory inside DMExceptionMgr.Process. The
 * ExceptionStatusDO filled by that call decides whether the response keeps the service result or
 * becomes an error with a formatted failure label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.CodeDom;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class DeleteCategoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _DeleteCategory(request, response);
            }, status);

            // Checked after the wrapper returns, so on failure the service's Data is replaced by
            // the message.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }

        private void _DeleteCategory(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS proCtgryDS = new ProfileCategoryDS();
            // The response is passed in too, and DeleteCategory's return value becomes Data.
            response.Data = proCtgryDS.DeleteCategory(request, response);
        }
    }
}
