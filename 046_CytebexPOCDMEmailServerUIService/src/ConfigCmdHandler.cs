/*
 * Handles the email configuration update. The first request parameter carries the settings as
 * JSON; they are converted to the service's data object, saved under the current login user, and
 * echoed back in Data. On failure, Error is set and Data holds the bare exception message.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    public class ConfigCmdHandler : BaseHandler, IUIEmailServiceCmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // Only Parameters[0] is read, and it must be the settings JSON; an empty parameter
                // list fails the request.
                response.Data = _configEmail(request.Parameters[0].Value);
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                response.Data = exceptionStatusDO.Message;
            }

            return response;
        }

        private EmailSettingDTO _configEmail(string request)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            EmailSettingDTO emailDTO = serializer.Deserialize<EmailSettingDTO>(request);

            EMailServiceDO emailDO = Converters.DTOtoDO(emailDTO);
            EMailService emailService = EMailServiceMgr.Instance;
            emailService.UpdateEmailConfiguration(emailDO, UserRoleMgr.GetCurrentLoginUserID());

            // The response returns the settings as the client sent them, not as re-read from
            // storage.
            var updatedEmailDTO = emailDTO;

            // This runs only after UpdateEmailConfiguration returns, so a save that throws never
            // raises the change event.
            EmailEvents.OnEmailConfigChg();

            return updatedEmailDTO;
        }

        public string CmdName
        {
            get
            {
                return UICommands.Config;
            }
        }
    }
}
