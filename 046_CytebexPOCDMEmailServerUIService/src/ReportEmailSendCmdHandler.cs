/*
 * Queues report emails in one batch: the first request parameter holds a JSON list of
 * ReportEmailDTO, which EMailServiceMgr turns into job requests, and success returns "QUEUED" in
 * Data. Unlike the attachment command, it exports no reports and writes no audit entry.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class ReportEmailSendCmdHandler : BaseHandler, IUIEmailServiceCmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                JavaScriptSerializer oJS = new JavaScriptSerializer();
                string requests = request.Parameters[0].Value;
                // Parameters[0] must hold a JSON array, and the items are passed on as sent, with
                // no object ID or function type added.
                List<ReportEmailDTO> reports = oJS.Deserialize<List<ReportEmailDTO>>(requests);

                EMailServiceMgr.Instance.CreateReportMultipleEmailJobRequests(reports);

                response.Data = "QUEUED";
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                // The message follows "ERROR" with no separator.
                response.Data = "ERROR" + exceptionStatusDO.Message;
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.ReportEmailSend;
            }
        }
    }
}
