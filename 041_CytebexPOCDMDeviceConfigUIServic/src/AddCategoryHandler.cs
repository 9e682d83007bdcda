/*
 * Adds a profile category. Process runs _AddCategory inside DMExceptionMgr.Process, and the
 * ExceptionStatusDO handed to that call afterwards reports whether the work succeeded.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.CodeDom;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class AddCategoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _AddCategory(request, response);
            }, status);

            // On failure the response is flagged as an error and its Data is replaced with a
            // formatted failure label, so anything AddCategory already put there is discarded.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }

        private void _AddCategory(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS proCtgryDS = new ProfileCategoryDS();
            // AddCategory receives the response as well, and its return value becomes Data.
            response.Data = proCtgryDS.AddCategory(request, response);
        }
    }
}
