/*
 * Runs a user's saved combo filter for cartridge lot inventory and returns the matching records
 * together with the filter settings and the control configuration. Process wraps the worker in
 * DMExceptionMgr.Process, which records success or a failure message in an ExceptionStatusDO, and
 * turns that status into the response's Error flag. The worker loads the saved view, fills in the
 * sequence number of its global location, queries the filtered records, and then derives the
 * QC-enabled flag from the device model filter.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class ApplySavedComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO(); 
            ExceptionStatusDO es = new ExceptionStatusDO();

            DMExceptionMgr.Process((() => this._ApplySavedComboFilter(request, response)), es);
            if (es.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure Data is overwritten with the formatted failure label, so any partial
                // result the worker set is not returned.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, es.Message);
            } 
            return response;
        }

        private void _ApplySavedComboFilter(RequestDO request, ResponseDO response)
        { 
            CartridgeRecordDTOandFilterConfigDTO tr = new CartridgeRecordDTOandFilterConfigDTO();
            // Parameters must hold at least three entries: index 1 is the user ID and index 2 is
            // the saved view name, and index 0 is not read here.
            String userID = request.Parameters[1].Value;
            String savedSearch = request.Parameters[2].Value;

            IFilterMgr filterMgr = new Cytebex.POC.DM.CommonLogicMgmt.FilterMgr();
            DataAccessor da = new DataAccessor();

            var viewHeader = new Cytebex.POC.DM.Framework.MyViewHeader();
            viewHeader.Name = savedSearch;
            // The view type is QCLotInventory when IsCartridgeLotQCEnabled returns true for an
            // empty model, and CartridgeLot otherwise; the delete handler makes the same choice,
            // so both reach the same stored view.
            viewHeader.Type = Cytebex.POC.DM.InventoryManagement.InventoryMgr.IsCartridgeLotQCEnabled("") ? Cytebex.POC.DM.CommonLogicMgmt.FilterMgr.FilterFunctonType.QCLotInventory.ToString() : Cytebex.POC.DM.CommonLogicMgmt.FilterMgr.FilterFunctonType.CartridgeLot.ToString();;
            viewHeader.UserID = userID;
            var filterConfigDO = filterMgr.LoadMyViewConfigDO<ComboFilterConfigDO>(viewHeader);
            filterMgr.LoadFilterOutboundData(filterConfigDO.CombFilters.ToList());
            if (filterConfigDO.GlobalLocation != null)
            {
                // ItemValues holds the location ID as text. A value that is not a number makes
                // Convert.ToInt64 throw, which becomes an error response. If no location has that
                // ID, SequenceNum keeps its loaded value.
                long locID = Convert.ToInt64(filterConfigDO.GlobalLocation.ItemValues);
                var location = da.LoadQuery<LocationDO>().FirstOrDefault(c => c.ID == locID);
                if (location != null)
                {
                    filterConfigDO.GlobalLocation.SequenceNum = location.SequenceNum;
                }
            }
            tr.filterConfigDO = filterConfigDO;
            
            tr.testRecordDTOList = CartridgeDS.getFilteredResults(filterConfigDO, userID);

            CartridgeDetailDataDTO cartridgeDetailDataDTO = new CartridgeDetailDataDTO();
            string deviceModel = string.Empty;
            // If several displayed DeviceModelPKID filters exist, the last one wins; if there are
            // none, deviceModel stays empty.
            foreach (var filter in filterConfigDO.CombFilters)
            {
                if (filter.Display && filter.Name=="DeviceModelPKID")
                {
                    deviceModel = filter.ItemValues;
                }
            }
            //Get cql enable
            cartridgeDetailDataDTO.CartridgeLotQCEnabled = Cytebex.POC.DM.InventoryManagement.InventoryMgr.IsCartridgeLotQCEnabled(deviceModel);
            // ConfigData depends on the QC flag, so it is loaded only after the flag is set.
            cartridgeDetailDataDTO.ConfigData = CartridgeDS.LoadControlConfig(userID, cartridgeDetailDataDTO.CartridgeLotQCEnabled);
            response.Data = tr;
            response.DetailItem = cartridgeDetailDataDTO;
            da.Dispose();
        }

    }

}
