/*
 * Returns the full software update list from SoftwareUpdateDS as response.Data. The load runs
 * inside DMExceptionMgr.Process, and Process then sets Error from the status. On failure it puts a
 * label built from Msg_FailedException_1 and the status message into Data instead of the list.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadSWUpdateListHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _LoadSWUpdateList(request, response);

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

        private void _LoadSWUpdateList(RequestDO request, ResponseDO response)
        {
            SoftwareUpdateDS service = new SoftwareUpdateDS();

            // No request parameters are read, so every call returns the whole list.
            response.Data = service.LoadSWUpdateList();

        }
    }
}
