#region File Header
/***************************************************************
*
* Filename    : UpdateDeviceModelRCMSupportHandler.cs
* Created     : 2013-11-12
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
    public class UpdateDeviceModelRCMSupportHandler : BaseHandler
    {
        /// <summary>
        /// Same wrapper pattern as the other handlers. If SystemConfigMgr throws, Data becomes the
        /// localized failure message instead of the success object.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {
                    _UpdateDeviceModelRCMSupport(request, response);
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
        /// Copies the request identity fields onto the response so the client can match it.
        /// Parameters[0] and Parameters[1] go to the manager as raw strings with the current user's
        /// ID, and any validation or parsing of them happens there. A request with fewer than two
        /// parameters throws before the manager is called.
        /// </summary>
        private void _UpdateDeviceModelRCMSupport(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr systemConfigMgr = new SystemConfigMgr();
            var da = DataAccessor.GetInstance();
            systemConfigMgr.UpdateDeviceModelRCMSupport(request.Parameters[0].Value, request.Parameters[1].Value, UserRoleMgr.GetCurrentLoginUserID());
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
