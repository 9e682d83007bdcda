/*
 * Makes a profile the organization default by handing the whole request and response to
 * ProfileMgmtDS.MakeOrganizationDefaultProfile; no parameter is read here. A failed status from
 * DMExceptionMgr turns the response into an error carrying a parameterized message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class MakeOrganizationDefaultProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _MakeOrganizationDefaultProfile(request, response), exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                        new string[] { exceptionStatus.Message });
            }

            return response;
        }

        private void _MakeOrganizationDefaultProfile(RequestDO request, ResponseDO response)
        {
            ProfileMgmtDS dbGateway = new ProfileMgmtDS();
            // The gateway gets the response object, but its return value then overwrites
            // response.Data, so anything it put in Data is replaced.
            response.Data = dbGateway.MakeOrganizationDefaultProfile(request, response);
        }
    }
}
