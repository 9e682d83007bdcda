/*
 * Handles a delete-lot request by running ControlDS.DeleteLot inside DMExceptionMgr.Process and
 * putting its return value in response.Data; on failure, that value is replaced by a parameterized
 * failure label and Error is set.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class DeleteLotHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                ControlDS dsController = new ControlDS();
                // Unlike the add and edit handlers, the result of the call itself becomes Data.
                response.Data = dsController.DeleteLot(request, response);
            }, exceptionStatus, null);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }
    }
}
