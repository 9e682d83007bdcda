/*
 * Loads the device model and specimen type data by delegating to
 * DataCodeDS.LoadDeviceModelSpecimenType, which writes into the response itself; request
 * parameters are not used. The call runs inside DMExceptionMgr.Process, and when its status
 * reports failure, Error is set and Data becomes a parameterized message built from the status
 * message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadDeviceModelSpecimenTypeHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadDeviceModelSpecimenType(request, response);
                return;
            }, exceptionStatus);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
        private void _LoadDeviceModelSpecimenType(RequestDO request, ResponseDO response)
        {
            DataCodeDS ds = new DataCodeDS();
            // A new DataCodeDS is created for each request, so no instance state is shared between
            // requests.
            ds.LoadDeviceModelSpecimenType(response);
        }
    }
}
