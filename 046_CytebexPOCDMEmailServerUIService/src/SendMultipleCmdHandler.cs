/*
 * Queues a batch of plain emails and records the action. The first parameter is a JSON list of
 * EmailDTO, and optional named parameters supply the function type, audit details and object ID
 * stamped onto every item. EMailServiceMgr creates the job requests. When a function type is
 * given, an audit entry naming all recipients is saved, and "QUEUED" is returned.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class SendMultipleCmdHandler : BaseHandler, IUIEmailServiceCmd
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
                string functionType = null;
                // Named parameters are matched case-sensitively: if a name repeats, the first one
                // wins, and an absent one stays null.
                var frmType = request.Parameters.Where((c) => { return c.Name == "FunctionType"; }).FirstOrDefault();
                if (frmType != null)
                {
                    functionType = frmType.Value;
                }
                string details = null;
                var frmDetails = request.Parameters.Where((c) => { return c.Name == "Details"; }).FirstOrDefault();
                if (frmDetails != null)
                {
                    details = frmDetails.Value;
                }
                string objectID = null;
                var frmObjectID = request.Parameters.Where((c) => { return c.Name == "ObjectID"; }).FirstOrDefault();
                if (frmObjectID != null)
                {
                    objectID = frmObjectID.Value;
                }
                List<EmailDTO> emailDTO = oJS.Deserialize<List<EmailDTO>>(requests);
                // The shared values overwrite any ObjectID or FunctionType in the JSON.
                foreach (var ed in emailDTO)
                {
                    ed.ObjectID = objectID;
                    ed.FunctionType = functionType;
                }

                // Emails are queued before the audit entry. A function type that is not an
                // AuditTrailFunctionType name makes Enum.Parse throw, so the response says ERROR
                // even though the jobs were already created.
                EMailServiceMgr.Instance.CreateMultipleEmailJobRequests(emailDTO);

                // Recipients are joined with spaces, so To values A and B give "A B", and are then
                // localized with the details into the audit text even when no audit entry follows.
                string sendTo = StringUtil.Concat(emailDTO.Select(a => { return a.To; }), " ");
                details = GlobalMgr.Localize("AuditTrail_Details_2", details, sendTo);

                if (!string.IsNullOrEmpty(functionType))
                {
                    AuditTrailFunctionType functionTypeValue = (AuditTrailFunctionType)Enum.Parse(typeof(AuditTrailFunctionType), functionType);
                    IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                    auditTrailMgr.SaveAuditTrail(functionTypeValue, AuditTrailEventName.CreateRecord, false, UserRoleMgr.GetCurrentLoginUserID(), objectID, string.Empty, details);
                }

                response.Data = "QUEUED";
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                response.Data = "ERROR" + exceptionStatusDO.Message;
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.SendMultiple;
            }
        }
    }
}
