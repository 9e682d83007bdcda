/*
 * Saves a user's combo filter as a named personal view and replies with the refreshed view headers
 * for that view. The JSON filter is deserialized into the Cartridge or Inventory config class,
 * depending on whether cartridge lot QC is on. FilterMgr then stores it under the matching
 * function type. Failures inside the save become an error response with a localized message.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class SaveComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process
            (
                delegate
                {
                    _SaveComboFilter(request, response);
                },
                exceptionResult
            );

            if (exceptionResult.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionResult.Message });
            }

            return response;
        }

        private void _SaveComboFilter(RequestDO request, ResponseDO response)
        {
           
            // Parameters are read by position: 1 is the view, 2 the filter JSON, 4 the personal
            // view name and 5 the show-only-mine flag. Parameters 0 and 3 are not read here.
            string viewname = request.Parameters[1].Value;
            string filterConfig = request.Parameters[2].Value;
            string myviewname = request.Parameters[4].Value;
            // Convert.ToBoolean accepts "true" or "false" in any letter case; any other text
            // throws, and the request ends as an error response.
            bool IsShowOnlyMyView = Convert.ToBoolean(request.Parameters[5].Value);

            string filterFunctonType = string.Empty;
            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            ComboFilterConfigDO comboFilterConfigDO;

            if (InventoryMgr.IsCartridgeLotQCEnabled())
            {
                comboFilterConfigDO = javaScriptSerializer.Deserialize<CartridgeFilterConfigDO>(filterConfig);
                filterFunctonType = FilterMgr.FilterFunctonType.Cartridge.ToString();
            }else
            {
                comboFilterConfigDO = javaScriptSerializer.Deserialize<InventoryFilterConfigDO>(filterConfig);
                filterFunctonType = FilterMgr.FilterFunctonType.Inventory.ToString();
            }

            IFilterMgr filterMgr = new FilterMgr();
            filterMgr.SaveMyView<ComboFilterConfigDO>(myviewname, viewname, filterFunctonType, comboFilterConfigDO, IsShowOnlyMyView);

            // The headers are reloaded after the save, so the reply includes the view just stored.
            MyViewHeader[] viewHeaders = filterMgr.LoadViewHeaders(viewname, filterFunctonType);
            response.Data = viewHeaders;
        }
    }
}
