/*
 * Queues one email: the first request parameter holds an EmailDTO as JSON, which EMailServiceMgr
 * turns into a single job request.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Web;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class SendCmdHandler : BaseHandler, IUIEmailServiceCmd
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
                // Unlike the list handlers, this attaches no object ID or function type and writes
                // no audit entry.
                EmailDTO emailDTO = oJS.Deserialize<EmailDTO>(requests);

                // Success assigns no Data here, so the response carries only the echoed request
                // fields and whatever CreateResponseDO set.
                EMailServiceMgr.Instance.CreateSingleEmailJobRequest(emailDTO);
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                // The message follows "ERROR" directly.
                response.Data = "ERROR" + exceptionStatusDO.Message;
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.Send;
            }
        }
    }
}
