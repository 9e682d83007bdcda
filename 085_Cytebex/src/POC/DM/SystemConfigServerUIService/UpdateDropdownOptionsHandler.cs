#region File Header
/***************************************************************
*
* Title       :  UpdateDropdownOptions Handler
* Filename    : UpdateDropdownOptionsHandler.cs
* Created     : 2013-11-11
*
***************************************************************/
#endregion
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserServerUIService;
using System.Web.Script.Serialization;


namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UpdateDropdownOptionsHandler : BaseHandler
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
                    _UpdateDropdownOptions(request, response);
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
        /// Parameters are looked up by name, not position. "value" must be a JSON array that
        /// JavaScriptSerializer maps onto List&lt;BaseDTO&gt;, and "key" must parse as a long. A
        /// missing parameter makes FirstOrDefault return null, so reading .Value throws. A
        /// non-numeric key makes long.Parse throw FormatException.
        /// </summary>
        private void _UpdateDropdownOptions(RequestDO request, ResponseDO response)
        {

            SystemConfigMgr systemConfigMgr = new SystemConfigMgr();
            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            List<BaseDTO> baseList = javaScriptSerializer.Deserialize<List<BaseDTO>>(request.Parameters.Where(c => c.Name == "value").FirstOrDefault().Value);
            var baseKey = long.Parse(request.Parameters.Where(c => c.Name == "key").FirstOrDefault().Value);
            SysConfigValueDO val = new SysConfigValueDO();

            systemConfigMgr.UpdateDropdownOptions(baseKey, baseList, UserRoleMgr.GetCurrentLoginUserID());

            MainDTO mainDTO = new MainDTO();
            mainDTO.Success = "1";
            // Returns the cached config item map as read after UpdateDropdownOptions completes.
            mainDTO.ValuesMap = AppCacheMgr.GetInstance().GetCachedConfigItemMap();
            response.Data = mainDTO;


        }

        /// <summary>
        /// RulesMap is never assigned by this handler, so it is always null in the response.
        /// </summary>
        private class MainDTO
        {
            public string Success { get; set; }

            public IDictionary<string, CachedItemDTO> RulesMap { get; set; }

            public IDictionary<string, CachedItemDTO> ValuesMap { get; set; }
        }
    }
}
