/*
 * Records an error reported by a client in the audit trail, and turns any failure to record it
 * into an error response.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    internal class ClientErrorLogHandler : BaseHandler
    {
        IGlobalMgr globalMgr = CommonObjectFactory
               .CreateObject(ObjectNames.GlobalMgr) as IGlobalMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO result = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            // The audit manager is created fresh for every request.
            var auditMgr = new AuditTrailMgr() as IAuditTrailMgr;

            // The save runs inside DMExceptionMgr.Process, and its outcome is read afterwards from
            // exceptionStatus.Success and exceptionStatus.Message.
            DMExceptionMgr.Process(() =>
            {
                // Parameters are looked up by name rather than by position, and a missing one
                // becomes an empty string below.
                var userId = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
                var errorFrom = request.Parameters.Where(c => c.Name == "ErrorFrom").FirstOrDefault();
                var errorMsg = request.Parameters.Where(c => c.Name == "ErrorMessage").FirstOrDefault();

                string er = errorFrom != null ? errorFrom.Value : string.Empty;
                string em = errorMsg != null ? errorMsg.Value : string.Empty;
                string u = userId != null ? userId.Value : string.Empty;

                // The saved text is the error source and the error message joined by the UI column
                // separator.
                auditMgr.SaveAuditTrail(AuditTrailFunctionType.ClientSideError,AuditTrailEventName.None, true, u, "", "",
                    er + TemplateService.GlobalSvrLabelConstants.UIColumnSeparator + em);
            }, exceptionStatus);

            if (exceptionStatus.Success)
            {
                if (result.Error)
                    result.Error = false;
            }
            else
            {
                // The failure message from exceptionStatus is inserted into a parameterized label
                // that is returned as the response data.
                result.Error = true;
                result.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }

            return result;
        }
    }
}
