using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// The handler is used to load the devices model's RCM Support settings.
    /// </summary>
    public class LoadDeviceModelRCMSettingHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadDeviceModelRCMSetting command. The method reads
        /// the device model's RCM Support settings from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(() =>
            {
                // The helper writes straight into response, so on failure its Data is replaced by
                // the error message below.
                _LoadDeviceModelRCMSetting(request, response);
            }, resCode);

            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }
            return response;

        }

        private void _LoadDeviceModelRCMSetting(RequestDO request, ResponseDO response)
        {
            // Echoing the request's GUID, type and command lets the client match this reply to its
            // request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr mgr = new SystemConfigMgr();
            List<DeviceModelRCMSupportDTO> deviceModelRCMSupports = new List<DeviceModelRCMSupportDTO>();
            DeviceModelRCMSupportDTO dto;
            foreach (DeviceModelDO model in mgr.LoadAllDeviceModel())
            {
                dto = new DeviceModelRCMSupportDTO();
                dto.ID = model.ID.ToString();
                dto.DeviceModel = model.Description;
                // SupportRCM is nullable; true maps to "1", false or no value to "0".
                dto.RCMSupport = (model.SupportRCM == true ? "1" : "0");
                deviceModelRCMSupports.Add(dto);
            }
            response.Data = deviceModelRCMSupports;
        }
    }
}
