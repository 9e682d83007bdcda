/*
 * Updates registration items and returns the refreshed registration page. The "Data" parameter
 * holds a JSON array that is deserialized into RegItemDTO objects and passed to RegistrationDS.
 * The handler then reloads groups, country/state mappings and countries, and returns them with the
 * update message as response.Data. Any exception is reported through DMExceptionMgr, and Data is
 * then replaced with a failure label.
 */
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SysInfoUIService 
{   
    /// <summary>
    /// Update Registration Info of the Device Info
    /// </summary>
    public class UpdateRegistrationInfoHandler : BaseHandler
    {
        private string _Data = "Data";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var exceptionMsg = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
                                       {
                                           _UpdateRegistrationInfo(request, response);
                                       }
                                       , exceptionMsg
                                   );
            if (exceptionMsg.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // This replaces any page data the update may already have assigned before failing.
                response.Data =
                    LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                                                   new string[] { exceptionMsg.Message });
            }
            return response;
        }

        private void _UpdateRegistrationInfo(RequestDO request, ResponseDO response)
        {
            //Encoding and deserialize the string into a List to send it to the DS class.
            JavaScriptSerializer ejs = new JavaScriptSerializer();
            // A missing "Data" parameter throws here; the JSON must be an array, for example
            // [{...},{...}], to deserialize as a list.
            List<RegItemDTO> regParamList = ejs.Deserialize<List<RegItemDTO>>(request.Parameters.Where(c => c.Name == _Data).FirstOrDefault().Value);
            RegistrationDS regDS = new RegistrationDS();
            string Msg = string.Empty;
            // The message is returned through the out parameter and shown to the client in
            // regPage.Msg.
            regDS.UpdateRegistrationInfo(regParamList, out Msg);
            RegistrationPageDTO regPage = new RegistrationPageDTO();
            // The page is reloaded after the update so the client receives the stored state rather
            // than echoing its input.
            regPage.RegGroupList = regDS.LoadRegistrationInfo();
            regPage.CountryStateMappingList = regDS.LoadCountryStateMapping();
            regPage.CountryList = regDS.LoadCountryList();
            regPage.Msg = Msg;
            response.Data = regPage;
        }    
    }
}
