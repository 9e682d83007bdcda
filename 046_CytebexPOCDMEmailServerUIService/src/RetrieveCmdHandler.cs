/*
 * Returns the stored email server settings as an EmailSettingDTO in Data, ignoring any request
 * parameters. On failure, Error is set and Data holds the bare exception message.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class RetrieveCmdHandler : BaseHandler, IUIEmailServiceCmd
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

                response.Data = _retrieveEmail();
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                response.Data = exceptionStatusDO.Message;
            }

            return response;
        }

        private EmailSettingDTO _retrieveEmail()
        {
            EMailServiceDO emailDO = EMailServiceMgr.Instance.RetrieveEmailConfiguration();
            // Even with nothing stored, the client still gets an object, with every field null.
            if (emailDO == null)
            {
                return new EmailSettingDTO();
            }

            // Numeric and boolean settings arrive as text, and an unset value is rendered as an
            // empty string.
            return Converters.DOtoDTO(emailDO);
        }

        public string CmdName
        {
            get
            {
                return UICommands.Retrieve;
            }
        }
    }
}
