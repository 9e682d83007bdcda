/*
 * Returns one profile's detail: the request's ID parameter is parsed to a long and passed to
 * ProfileMgmtDS.LoadProfileDetail, whose result becomes the response data. If the status recorded
 * by DMExceptionMgr.Process is not successful, the response is flagged as an error and its data
 * replaced with a parameterized failure message holding the exception text.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadProfileDetailHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _LoadProfileDetail(request, response), exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                        new string[] { exceptionStatus.Message });
            }

            return response;
        }

        private void _LoadProfileDetail(RequestDO request, ResponseDO response)
        {
            var param = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            string ProfileId = (param != null ? param.Value : string.Empty);

            long deviceConfigID = 0;
            // A missing or non-numeric ID, such as "abc" or an empty string, leaves deviceConfigID
            // at 0, and 0 is still passed to the gateway.
            long.TryParse(ProfileId, out deviceConfigID);

            ProfileMgmtDS dbGateway = new ProfileMgmtDS();
            response.Data = dbGateway.LoadProfileDetail(deviceConfigID);
        }
    }
}
