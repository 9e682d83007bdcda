/*
 * Returns the profiles of one device model: the DeviceModelID parameter is read and passed, as a
 * string, to ProfileAssignmentDS.GetProfilesListByDeviceModel, whose result becomes the response
 * data. A failed status from DMExceptionMgr turns the response into an error carrying a
 * parameterized message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadProfileListPerDeviceModelHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _LoadProfileList(request, response), exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                        new string[] { exceptionStatus.Message });
            }

            return response;
        }

        private void _LoadProfileList(RequestDO request, ResponseDO response)
        {
            var param = request.Parameters.Where(c => c.Name == Constants.request_DeviceModelID).FirstOrDefault();
            // Unlike the ID in LoadProfileDetailHandler, this value is not parsed; a missing
            // parameter becomes an empty string and is passed on as is.
            string DeviceModelID = (param != null ? param.Value : string.Empty);
            ProfileAssignmentDS dbGateway = new ProfileAssignmentDS();
            response.Data = dbGateway.GetProfilesListByDeviceModel(DeviceModelID);
        }
    }
}
