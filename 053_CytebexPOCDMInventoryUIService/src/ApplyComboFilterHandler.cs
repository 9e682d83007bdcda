/*
 * Applies a combined filter to the cartridge-lot inventory and returns the matching rows together
 * with the filter configuration, plus grid column settings in DetailItem. The filter JSON is
 * deserialized into the QC variant or the lite variant, depending on a QC check made without a
 * device model. CartridgeDS.getFilteredResults then runs the search. A device model chosen in the
 * filter decides the QC flag used to load the column configuration, and exceptions become an error
 * response with a localized message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
namespace Cytebex.POC.DM.InventoryUIService
{
    public class ApplyComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResponse = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _ApplyComboFilter(request, response);
            }, exceptionResponse);

            if (exceptionResponse.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionResponse.Message });
            }

            return response;
        }


        void _ApplyComboFilter(RequestDO request, ResponseDO response)
        {
            CartridgeRecordDTOandFilterConfigDTO cartridgeRecordDTOandFilterConfigDTO = new CartridgeRecordDTOandFilterConfigDTO();
            // Parameter 1 is the user ID and parameter 2 the filter JSON.
            string userId = request.Parameters[1].Value;
            string expFilter = request.Parameters[3].Value;
            string filter = request.Parameters[2].Value;

            ComboFilterConfigDO config;
            JavaScriptSerializer jss = new JavaScriptSerializer();

            //Added for using different Filters - Combo filter lite for non QC Enabled environments
            if (InventoryMgr.IsCartridgeLotQCEnabled(""))
                config = jss.Deserialize<CartridgeFilterConfigDO>(filter);
            else
                config = jss.Deserialize<InventoryFilterConfigDO>(filter);

            cartridgeRecordDTOandFilterConfigDTO.filterConfigDO = config;
            // getFilteredResults rewrites a parsed device-model value into an expanded list for
            // the query and writes the number back before returning, so config still holds the
            // user's choice when it is sent back in response.Data.
            cartridgeRecordDTOandFilterConfigDTO.testRecordDTOList = CartridgeDS.getFilteredResults(config, userId, false);
            CartridgeDetailDataDTO cartridgeDetailDataDTO = new CartridgeDetailDataDTO();

            string deviceModelPkid = string.Empty;
            FilterMgr mgr = new FilterMgr();
            // Only a displayed device-model filter counts. If several match, the last one wins; if
            // none does, an empty ID is passed to the QC check.
            foreach (FilterDO obj in config.CombFilters)
            {
                if (obj.Display == true)
                {
                    if (obj.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.DeviceModelPKID)
                    {
                        deviceModelPkid = obj.ItemValues;
                        
                    }
                }
            }
            // This flag is evaluated for the chosen device model, so it can differ from the one
            // used above to pick the filter type.
            cartridgeDetailDataDTO.CartridgeLotQCEnabled = InventoryMgr.IsCartridgeLotQCEnabled(deviceModelPkid);
            cartridgeDetailDataDTO.ConfigData = CartridgeDS.LoadControlConfig(userId, cartridgeDetailDataDTO.CartridgeLotQCEnabled);
            response.DetailItem = cartridgeDetailDataDTO;
            response.Data = cartridgeRecordDTOandFilterConfigDTO;
        }

    }

}
