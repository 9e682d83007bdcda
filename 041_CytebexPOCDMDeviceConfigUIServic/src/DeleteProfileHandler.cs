/*
 * Deletes a profile through ProfileMgmtDS.DeleteProfile using the same wrapper. When the status
 * filled by DMExceptionMgr.Process reports failure, the handler flags the response as an error and
 * puts a formatted message in Data.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class DeleteProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _DeleteProfile(request, response);

            }, status);

            // Runs only after the wrapped call, so a failure overwrites any Data already set.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }

        private void _DeleteProfile(RequestDO request, ResponseDO response)
        {
            ProfileMgmtDS processCatDS = new ProfileMgmtDS();

            // On success, DeleteProfile's return value is what the caller gets as Data.
            response.Data = processCatDS.DeleteProfile(request, response);
        }
    }
}
