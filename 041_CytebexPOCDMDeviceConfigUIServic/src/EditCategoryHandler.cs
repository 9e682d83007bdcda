/*
 * Handles the edit category command by passing the request and the response to
 * ProfileCategoryDS.EditCategory and storing its return value as the response Data. The work runs
 * inside DMExceptionMgr.Process, which reports the outcome in retStatus. On failure the response
 * is flagged as an error and Data is replaced by a failure label carrying the status message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class EditCategoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _EditCategory(request, response);
            }, retStatus);
            if (!retStatus.Success)
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }
        private void _EditCategory(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS catDS = new ProfileCategoryDS();
            response.Data = catDS.EditCategory(request,response);
        }
    }
}
