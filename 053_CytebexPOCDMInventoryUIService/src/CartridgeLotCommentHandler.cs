/*
 * Dispatches canned-comment commands for cartridge lots. Process runs _ProcessCannedComments
 * inside DMExceptionMgr.Process, which picks a branch by the exact text of request.Command and
 * hands the request and response to a new CartridgeLotCannedCommentHandler. A caught failure marks
 * the response as an error with a parameterized failure label. An unknown command sets the error
 * and the unsupported-command label without any exception.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeLotCommentHandler : BaseHandler
    {       
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _ProcessCannedComments(request, response), exceptionStatus, null);
            if (exceptionStatus.Success)
            {
                // Error is cleared on success unless the unsupported-command branch has set it
                // itself.
                response.Error = response.Error == true;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }


        private void _ProcessCannedComments(RequestDO request, ResponseDO response)
        {
            // Matching is exact, case-sensitive string equality, so a null or differently cased
            // command falls through to the unsupported branch.
            if (request.Command == "LoadCannedCommentsList")
            {
                ICannedCommentHandler cannedcommentshandler = new CannedComments.CartridgeLotCannedCommentHandler();
                response.Data = cannedcommentshandler.LoadCannedCommentsHandler(request, response);
            }

            else if (request.Command == "UpdateInsertCannedComment")
            {
                ICannedCommentHandler cannedcommentshandler = new CannedComments.CartridgeLotCannedCommentHandler();
                // No return value is assigned to Data here, unlike the two load branches, so Data
                // holds only what the handler sets on the response it is given.
                cannedcommentshandler.UpdateInsertCannedCommentHandler(request, response);
            }
            else if (request.Command == "LoadCommentsList")
            {
                ICannedCommentHandler cannedcommentshandler = new CannedComments.CartridgeLotCannedCommentHandler();
                response.Data = cannedcommentshandler.LoadCommentsHandler(request, response);
            }
            else
            {
                // This branch raises no exception, so the success path in Process leaves this
                // Error flag and label in place.
                response.Error = true;
                response.Data = CommonLabelConstants.Unsupportedcommand;
            }
        }
    }
}
