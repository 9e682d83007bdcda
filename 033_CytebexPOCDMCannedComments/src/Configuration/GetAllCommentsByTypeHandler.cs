/*
 * Answers the GetAllCommentsByType command by reading the CommentType parameter and returning the
 * matching active canned comment names.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.CannedComments.Configuration
{
    internal class GetAllCommentsByTypeHandler : BaseHandler, ICannedCommentsConfigCommand
    {
        public string CmdName
        {
            get { return "GetAllCommentsByType"; }
        }

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The parameter name is matched ignoring case, and its value is a bare type such
                // as "Lab" because the manager adds the canned suffix.
                string type = request.Parameters.Where(n => (string.Compare(n.Name, "CommentType", true) == 0))
                .FirstOrDefault().Value;
                response.Data = new ResponseData<List<string>>(CannedCommentConfigMgr.Instance.GetAllCommentsByType(type));
            }, status);

            // On failure the response is flagged as an error, and Data holds the status message
            // instead of the list.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }
            return response;
        }
    }
}
