/*
 * Routes comment requests to a canned-comment handler. The first parameter picks the certificate
 * family when it equals "Cert" and the operator family otherwise, and the request's Command picks
 * which handler method runs. Load commands put the handler's result in Data, the update-or-insert
 * command lets the handler fill the response itself, and any other command marks the response as
 * an error.
 */
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorCommentHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            // Parameter 0 must exist. Its value is compared exactly and with case, so "cert" or a
            // null value falls through to the operator handlers.
            string type = request.Parameters[0].Value;

            if (type != null && type == "Cert")
            {
                // this is for certificaton comments.
                
                if (request.Command == "LoadCannedCommentsList")
                {
                    // A new handler is created for each call. The response is passed in as well,
                    // so the handler can write to it, while the returned value replaces Data.
                    ICannedCommentHandler CannedCommentHandler = new CertificateCannedCommentHandler();
                    response.Data = CannedCommentHandler.LoadCannedCommentsHandler(request, response);
                }
                else if (request.Command == "UpdateInsertCannedComment")
                {
                    ICannedCommentHandler CannedCommentHandler = new CertificateCannedCommentHandler();
                    // This command returns nothing here, so whatever Data and Error the handler
                    // sets on the response are what the caller gets.
                    CannedCommentHandler.UpdateInsertCannedCommentHandler(request, response);
                }
                else if (request.Command == "LoadCommentsList")
                {
                    ICannedCommentHandler CannedCommentHandler = new CertificateCannedCommentHandler();
                    response.Data = CannedCommentHandler.LoadCommentsHandler(request, response);
                }
                else
                {
                    response.Error = true;
                    response.Data = "Unsupported command";
                }
            }
            else
            {
                // this is for operator comments.

                if (request.Command == "LoadCannedCommentsList")
                {
                    // The operator branch mirrors the certificate branch command for command; only
                    // the handler type and the text used for an unsupported command differ.
                    ICannedCommentHandler CannedCommentHandler = new OperatorCannedCommentHandler();
                    response.Data = CannedCommentHandler.LoadCannedCommentsHandler(request, response);
                }
                else if (request.Command == "UpdateInsertCannedComment")
                {
                    ICannedCommentHandler CannedCommentHandler = new OperatorCannedCommentHandler();
                    CannedCommentHandler.UpdateInsertCannedCommentHandler(request, response);
                }
                else if (request.Command == "LoadCommentsList")
                {
                    ICannedCommentHandler CannedCommentHandler = new OperatorCannedCommentHandler();
                    response.Data = CannedCommentHandler.LoadCommentsHandler(request, response);
                }
                else
                {
                    response.Error = true;
                    response.Data = CommonLabelConstants.Unsupportedcommand;
                }
            }
           
            return response;
        }
       
    }
}
