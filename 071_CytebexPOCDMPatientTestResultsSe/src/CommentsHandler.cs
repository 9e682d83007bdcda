/*
 * Routes comment requests by command name to TestResultCannedCommentHandler: loading canned
 * comments, inserting or updating a canned comment, and loading the comments of one patient test.
 * Each private handler runs its work inside DMExceptionMgr.Process with its own ExceptionStatusDO.
 * Execute turns a missing status into an unsupported-command error and a failed status into the
 * status message.
 */
using System.Linq;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Data;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class CommentsHandler:ICmdExecuter
    {
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO statusDO = null;

            // Only these three command strings set statusDO; any other command leaves it null,
            // which is reported below as an error.
            switch (request.Command)
            {
                case "LoadCannedCommentsList":
                    statusDO = _LoadCannedCommentsHandler(request, response);
                    break;
                case "UpdateInsertCannedComment":
                    statusDO = _UpdateInsertCannedCommentHandler(request, response);
                    break;
                case "LoadCommentsList":
                    statusDO = _LoadCommentsHandler(request, response);
                    break;                    
            }

            if (statusDO == null)
            {
                response.Error = true;
                response.Data = "Unsupported command";
            }

            else if (!statusDO.Success)
            {
                response.Error = true;
                response.Data = statusDO.Message;
            }

            return response;
        }

        #region Private members

        /// <summary>
        /// Public test result canned comment data base call the company level's implementation 
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private ExceptionStatusDO _UpdateInsertCannedCommentHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                ICannedCommentHandler cannedMgr = new TestResultCannedCommentHandler();
                // The request and response are passed on unchanged; this method assigns nothing to
                // response.Data itself, unlike the load handlers.
                cannedMgr.UpdateInsertCannedCommentHandler(request, response);
            },
                statusDO);
            return statusDO;
        }
        /// <summary>
        /// Public test result canned comment data base call the company level's implementation 
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private ExceptionStatusDO _LoadCannedCommentsHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                ICannedCommentHandler cannedMgr = new TestResultCannedCommentHandler();
                // The returned value replaces response.Data, after the handler has also been given
                // the response object.
                response.Data = cannedMgr.LoadCannedCommentsHandler(request, response);
            },
                statusDO);
            return statusDO;
        }

        private ExceptionStatusDO _LoadCommentsHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Parameters are looked up by name here rather than by position, so their order in
                // the request does not matter; if several parameters share a name, the first one
                // wins.
                var param = request.Parameters.Where(c => c.Name == "ID").FirstOrDefault();
                // With no ID parameter, or an empty value, nothing is written to response.Data and
                // no comment lookup is made.
                if (param != null && !string.IsNullOrEmpty(param.Value))
                {
                    long patientTestID = 0;
                    // An ID that does not parse leaves patientTestID at 0, and that 0 is still
                    // passed on below.
                    long.TryParse(param.Value, out patientTestID);
                    bool fmt = false;

                    param = request.Parameters.Where(c => c.Name == "Format").FirstOrDefault();
                    if (param != null && !string.IsNullOrEmpty(param.Value))
                    {
                       // Format accepts true or false in any letter case; any other text leaves
                       // fmt false. So for ID "42" and Format "True" the call is LoadComments(42),
                       // while Format "yes" takes the handler path.
                       bool.TryParse(param.Value, out fmt);
                    }

                    var cannedMgr = new TestResultCannedCommentHandler();
                    if (fmt)
                    {                        
                        response.Data = cannedMgr.LoadComments(patientTestID);                     
                    }
                    else
                    {
                        response.Data = cannedMgr.LoadCommentsHandler(request, response);
                    }
                   
                }
                
            },
                statusDO);
            return statusDO;
        }
        #endregion
    }
}
