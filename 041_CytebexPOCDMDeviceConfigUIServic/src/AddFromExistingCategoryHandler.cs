/*
 * Handles the add-from-existing-category request with the same wrapper as the other handlers: the
 * work runs inside DMExceptionMgr.Process, and a failed ExceptionStatusDO turns the response into
 * an error carrying a formatted message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class AddFromExistingCategoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _AddFromExistingCategory(request, response);

            }, status);

            // The error path overwrites Data, dropping any partial result.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }

        private void _AddFromExistingCategory(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS proCtgryDS = new ProfileCategoryDS();
            // Calls ProfileCategoryDS.AddCategory, the same method the add-category handler calls,
            // and passes the whole request so the data service reads its own parameters.
            response.Data = proCtgryDS.AddCategory(request, response);
        }
    }
}
