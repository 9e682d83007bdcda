#region File Header
/***************************************************************
*
* Filename    : UpdateEvaluationSettingHandler.cs
* Created     : 2014-03-06
*
***************************************************************/
#endregion

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UpdateEvaluationSettingHandler : BaseHandler
    {
        /// <summary>
        /// Same wrapper pattern; a failure replaces Data with the localized message built from
        /// statusDO.Message.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {
                    _UpdateEvaluationSetting(request, response);
                }, statusDO);

            if (statusDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { statusDO.Message });
            }

            return response;
        }

        /// <summary>
        /// Copies the request identity fields onto the response. Parameters[0] and Parameters[1] go
        /// to UpdateEvaluationSetting as raw strings with the current user's ID, and no parsing or
        /// checking of them happens in this handler. Fewer than two parameters throws here.
        /// </summary>
        private void _UpdateEvaluationSetting(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr systemConfigMgr = new SystemConfigMgr();
            var da = DataAccessor.GetInstance();

            systemConfigMgr.UpdateEvaluationSetting( request.Parameters[0].Value,request.Parameters[1].Value, UserRoleMgr.GetCurrentLoginUserID());

            MainDTO mainDTO = new MainDTO();
            mainDTO.Success = "1";
            response.Data = mainDTO;
        }

        /// <summary>
        /// The only payload is the Success flag "1", set once the manager call returns without
        /// throwing.
        /// </summary>
        private class MainDTO
        {
            public string Success { get; set; }
        }
    }
}
