/*
 * Adds a profile by handing the request to ProfileMgmtDS.AddFromExistingProfile inside
 * DMExceptionMgr.Process. When the status filled by that call reports failure, the response is
 * marked as an error and its Data becomes a formatted failure label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class AddProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _AddProfile(request, response);

            }, status);

            // This is checked only after the wrapped call returns, so a failure replaces whatever
            // Data the service had set.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }
            return response;
        }

        private void _AddProfile(RequestDO request, ResponseDO response)
        {
            ProfileMgmtDS processCatDS = new ProfileMgmtDS();

            // The data service gets both request and response, and whatever it returns is stored
            // as Data.
            response.Data = processCatDS.AddFromExistingProfile(request, response);
        }   
    }
}
