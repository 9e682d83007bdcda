/*
 * Answers the GetCommentTypes command with every comment type held by the CannedCommentConfigMgr
 * singleton, wrapped in a ResponseData list.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CannedComments
{
    internal class GetCommentTypesHandler : BaseHandler, ICannedCommentsConfigCommand
    {
        public string CmdName
        {
            get { return "GetCommentTypes"; }
        }

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exception = new ExceptionStatusDO();
            // DMExceptionMgr.Process runs the lookup and records any failure in the exception
            // status. On failure the response is flagged as an error and its Data is replaced by
            // the message.
            DMExceptionMgr.Process(() => response.Data = new ResponseData<List<string>>(CannedCommentConfigMgr.Instance.GetAllCommentTypes()), exception);
            if (!exception.Success)
            {
                response.Error = true;
                response.Data = exception.Message;
            }
            return response;
        }
    }
}
