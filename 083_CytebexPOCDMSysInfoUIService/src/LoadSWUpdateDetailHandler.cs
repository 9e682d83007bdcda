/*
 * Returns the detail of one software update, chosen by the request's ID parameter, as
 * response.Data through SoftwareUpdateDS. Process wraps the load in DMExceptionMgr.Process and
 * turns the resulting status into Error. On failure it also puts a failure label in Data.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadSWUpdateDetailHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _LoadSWUpdateDetail(request, response);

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

        private void _LoadSWUpdateDetail(RequestDO request, ResponseDO response)
        {
            SoftwareUpdateDS service = new SoftwareUpdateDS();

            // Only the first parameter named ID is used. When none is present, nothing is loaded,
            // Data stays as CreateResponseDO left it, and Error is still false.
            CommandParameterDO SWCodeValue = request.Parameters.Where(c => c.Name == "ID").FirstOrDefault();

            if (SWCodeValue != null)
            {
                response.Data = service.LoadSWUpdateDetail(SWCodeValue.Value);
            }
        }
    }
}
