/*
 * Hands a device model specimen type save to DataCodeDS.SaveDeviceModelSpecimenType, passing the
 * request's DTO parameter, the user ID and the response for the service to fill. The call runs
 * inside DMExceptionMgr.Process. Afterwards Error mirrors the status, and on failure Data becomes
 * the label built from Msg_FailedException_1 and the status message.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SysInfoManagement;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class SaveDeviceModelSpecimenTypeHandler : BaseHandler
    {
        private string _ParamName_DTO = "DTO";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _SaveDeviceModelSpecimenType(request, response);

            }, ExceptionMgrStatus);

            if (ExceptionMgrStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, ExceptionMgrStatus.Message);
            }

            return response;
        }

        private void _SaveDeviceModelSpecimenType(RequestDO request, ResponseDO response)
        {
            DataCodeDS ds = new DataCodeDS();

            CommandParameterDO DTOCmd = request.Parameters.Where(c => c.Name == _ParamName_DTO).FirstOrDefault();

            // A request without a DTO parameter saves nothing. When the userID parameter is
            // missing, the save is attributed to SecurityConstant.User_Admin_Key.
            if (DTOCmd != null)
            {
                CommandParameterDO userCmd = request.Parameters.Where(c => c.Name == "userID").FirstOrDefault();
                string userID = userCmd != null ? userCmd.Value : SecurityConstant.User_Admin_Key;

                ds.SaveDeviceModelSpecimenType(DTOCmd, userID, response);
            }
        }
    }
}
