/*
 * Handles the load attribute list per category type command. It passes the whole request to
 * ProfileCategoryDS.LoadAttributeListPerCategoryType, which reads its own parameters, and stores
 * the result as the response Data. If DMExceptionMgr.Process reports failure, the response is
 * flagged as an error and Data holds a failure label with the status message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadAttributeListPerCategoryTypeHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadAttributeListPerCategoryType(request, response);
            }, retStatus);
            if (!retStatus.Success)
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }

        private void _LoadAttributeListPerCategoryType(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS catDS = new ProfileCategoryDS();
            response.Data = catDS.LoadAttributeListPerCategoryType(request);
        }
    }
}
