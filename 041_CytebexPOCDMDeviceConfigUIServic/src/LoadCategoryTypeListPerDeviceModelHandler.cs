/*
 * Handles the load category type list per device model command. It reads DeviceModelID from the
 * request, parses it as a long and stores the result of
 * ProfileCategoryDS.LoadCategoryTypeListPerDeviceModel as the response Data. Failures reported by
 * DMExceptionMgr.Process become an error label.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadCategoryTypeListPerDeviceModelHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadCategoryTypeListPerDeviceModel(request, response);
            }, retStatus);
            if (!retStatus.Success)
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }

        private void _LoadCategoryTypeListPerDeviceModel(RequestDO request, ResponseDO response)
        {
            ProfileCategoryDS catDS = new ProfileCategoryDS();
            long deviceModelID = 0;
            CommandParameterDO parameter = request.Parameters.Where(c => c.Name == Constants.request_DeviceModelID).FirstOrDefault();
            // The parameter is dereferenced directly, so a request must include DeviceModelID.
            // Text that does not parse, such as "abc", sets deviceModelID to 0.
            long.TryParse(parameter.Value, out deviceModelID);

            response.Data = catDS.LoadCategoryTypeListPerDeviceModel(deviceModelID);
        }
    }
}
