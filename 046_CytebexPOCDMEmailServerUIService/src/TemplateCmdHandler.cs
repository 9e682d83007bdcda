/*
 * Returns, as a string in Data, the template body that TemplateResolver finds for a function type
 * and record key. Failures are reported through the parameterized failure label with the exception
 * message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.EmailServerUIService
{
    class TemplateCmdHandler : BaseHandler, IUIEmailServiceCmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var exceptionStatusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                string funcType = request.Parameters[0].Value;
                // At least two parameters are needed, the function type first and then the record
                // key; fewer make the request fail.
                string pkid = request.Parameters[1].Value;
                string body = TemplateResolver.Lookup(funcType, pkid);

                response.Data = body;
            }, exceptionStatusDO);

            if (exceptionStatusDO.Success == false)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                    exceptionStatusDO.Message);
            }

            return response;
        }

        public string CmdName
        {
            get
            {
                return UICommands.GetTemplate;
            }
        }
    }
}
