/*
 * Handles an edit-lot request by passing the request and a fresh response to ControlDS.EditLot
 * inside DMExceptionMgr.Process; when that reports failure, Error is set and Data is replaced by a
 * parameterized failure label carrying the exception message.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class EditLotHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _EditLot(request, response), exceptionStatus, null);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }

        /// <summary>
        /// The response is passed through to EditLot, and this method sets nothing on it itself.
        /// </summary>
        private void _EditLot(RequestDO request, ResponseDO response)
        {
            ControlDS dsController = new ControlDS();
            dsController.EditLot(request, response);
        }
    }
}
