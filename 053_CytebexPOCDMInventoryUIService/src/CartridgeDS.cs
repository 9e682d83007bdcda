/*
 * Builds cartridge-lot inventory queries from UI filter input and loads per-user grid column
 * settings. getRequestParameters and getFilteredResults both translate filter items into a
 * DataRequest whose FilterList the data accessor searches. Expiry statuses become date filters
 * against today, and device models are expanded through FilterMgr. getFilteredResults then runs
 * the search, hides expired lots unless the status choice covers them, drops simulator lots, and
 * returns grid rows sorted by cartridge type. LoadControlConfig returns a saved column layout or
 * creates and saves a default one, then localizes its column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.UserServerUIService;


namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeDS
    {
        #region Request parameters

        /// <summary>
        /// Parameters are looked up by name, so their order does not matter. On duplicate names the
        /// first match is used. A missing parameter leaves userID and location empty and the filter
        /// and status null.
        /// </summary>
        public static DataRequest<CartridgeLotDDO> getRequestParameters(RequestDO request, bool isQCEnabled = true)
        {
            List<CartridgeLotDisplayDTO> testRecordDTOList = new List<CartridgeLotDisplayDTO>();

            string userID = string.Empty;
            var userIdPara = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdPara != null)
            {
                userID = userIdPara.Value;
            }

            string location = string.Empty;
            var locationPara = request.Parameters.Where(n => n.Name == CommomPageParameters.Location).FirstOrDefault();
            if (locationPara != null)
            {
                location = locationPara.Value;
            }

               // Getting Input data from the request          
            string filter = null;
            var filterPara = request.Parameters.Where(c => c.Name == CommomPageParameters.FilterDO).FirstOrDefault();
            if (filterPara != null)
            {
                filter = filterPara.Value;
            }

            string strRCMSTrackingStatusPKID = null;
            var strRCMSTrackingStatus= request.Parameters.Where(c => c.Name == "RCMTrackingStatusPKID").FirstOrDefault();
            if (strRCMSTrackingStatus != null)
            {
                strRCMSTrackingStatusPKID = strRCMSTrackingStatus.Value;
            }

            DataRequest<CartridgeLotDDO> sp = new DataRequest<CartridgeLotDDO>();

            if (filter != null)
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                CartridgeFilterConfigDO config = jss.Deserialize<CartridgeFilterConfigDO>(filter);
                foreach (FilterDO item in config.CombFilters)
                {
                    // Items set to All add no condition. A device-model ID is replaced by the
                    // string from FilterMgr.getDeviceModelPkids, and a value that fails to parse
                    // becomes 0 before that call. Each remaining item goes in as its own
                    // one-element inner list.
                    if (item.ItemValues != FilterConstants.All)
                    {
                       
                            if (item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.DeviceModelPKID)
                            {
                                long deviceModelPKID; long.TryParse(item.ItemValues, out  deviceModelPKID);
                                item.ItemValues = FilterMgr.getDeviceModelPkids(deviceModelPKID);
                            }

                            sp.FilterList.Add(new List<BaseDO>() { item });
                        
                      }
                }
            }

            // A status ID equal to that of the status named "ManufExpired" becomes an
            // expiration-date filter set to today instead of a status filter; any other ID passes
            // through as a status filter. The ID string must be numeric, or Convert.ToInt64 throws
            // and the caller's exception handling takes over.
            if (strRCMSTrackingStatusPKID != null) {
                using (DataAccessor dataccessor = new DataAccessor())
                {
                    CartridgeFilterDef cartridgeFilterDef = new CartridgeFilterDef();
                    RCMTrackingStatusDO RCMTrackingStatusDODefExpired = dataccessor.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "ManufExpired").FirstOrDefault();
                    if (RCMTrackingStatusDODefExpired.ID == Convert.ToInt64(strRCMSTrackingStatusPKID))
                    {
                        FilterDO fltExpirationDate = cartridgeFilterDef.ExpirationDate;
                        fltExpirationDate.ItemValues = DateUtilities.ConvertToDateString(DateTime.Now);
                        sp.FilterList.Add(new List<BaseDO>() { fltExpirationDate });       
                    }
                    else
                    {
                        FilterDO fltRCMSTrackingstatus = cartridgeFilterDef.RCMSTrackingStatus;
                        fltRCMSTrackingstatus.ItemValues = strRCMSTrackingStatusPKID;
                        sp.FilterList.Add(new List<BaseDO>() { fltRCMSTrackingstatus });
                    }
                }
            }
               
            // The query uses the request's LoginName, not the UserId parameter read above.
            sp.LoginName = request.LoginName;

            return sp;
        }
        #endregion

       
        #region Load Cartridge Lot related data

        public static List<CartridgeLotDisplayDTO> getFilteredResults(ComboFilterConfigDO config, string userId, bool isExpirefilter = false)
        {

            DataAccessor dataccessor = new DataAccessor();
            DataRequest<CartridgeLotDDO> sp = new DataRequest<CartridgeLotDDO>();

            CartridgeFilterDef cartridgeFilterDef = new CartridgeFilterDef();
            // IDs of the statuses named "ManufExpired" and "RMTempExpQCOnly" are loaded so that
            // filter items can be compared with them as strings.
            IQueryable<RCMTrackingStatusDO> allstatusList = dataccessor.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges);

            RCMTrackingStatusDO RCMTrackingStatusDODefExpired = allstatusList.Where(c => c.Name == "ManufExpired").FirstOrDefault();

            IQueryable<RCMTrackingStatusDO> allstatusList1 = dataccessor.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges);

            RCMTrackingStatusDO RCMTrackingStatusDODefUDExpired = allstatusList1.Where(c => c.Name == "RMTempExpQCOnly").FirstOrDefault();

            long deviceModelPKID = 0;
            string strDeviceModelPKID = string.Empty;
            // Starts true. Any tracking-status item clears it, and an item naming one of the two
            // expiry statuses sets it back. As a result, only a non-expiry status choice hides
            // expired lots after the search, and when there are several status items the last one
            // decides.
            bool bIsAllSelection = true;
            foreach (FilterDO item in config.CombFilters)
            {
                if (item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.RCMTrackingStatusPKID)
                {
                    bIsAllSelection = false;
                }

                // Example: if "ManufExpired" has ID 5 and the item carries "5", the query filters
                // on expiration date against today instead of on status 5.
                if ((item.ItemValues == RCMTrackingStatusDODefExpired.ID.ToString()) && (item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.RCMTrackingStatusPKID))
                {
                    FilterDO fltExpirationDate = cartridgeFilterDef.ExpirationDate;
                    fltExpirationDate.ItemValues = DateUtilities.ConvertToDateString(DateTime.Now);
                    sp.FilterList.Add(new List<BaseDO>() { fltExpirationDate });
                    bIsAllSelection = true;
                }
                else if ((item.ItemValues == RCMTrackingStatusDODefUDExpired.ID.ToString()) && (item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.RCMTrackingStatusPKID))
                 {
                           // The same substitution for "RMTempExpQCOnly", using the user-defined
                           // expiration date instead.
                           FilterDO fltUDExpirationDate = cartridgeFilterDef.UDExpirationDate;
                           fltUDExpirationDate.ItemValues = DateUtilities.ConvertToDateString(DateTime.Now);
                           sp.FilterList.Add(new List<BaseDO>() { fltUDExpirationDate });
                           bIsAllSelection = true;
                }
                 else
                {
                     if (item.ItemValues == FilterConstants.All)
                     {
                         continue;
                     }
                     else if (item.Name == "-1")
                     {
                         // the free text (CommonFilterDef's search item) finds the lots whose number holds it; left empty, it adds no condition
                         FilterDO fltLotNum = cartridgeFilterDef.LotNum;
                         fltLotNum.ItemValues = item.ItemValues;
                         if (!string.IsNullOrEmpty(item.ItemValues)) sp.FilterList.Add(new List<BaseDO>() { fltLotNum });
                         continue;
                     }
                     else if (item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.DeviceModelPKID)
                     {
                         // A parsable device-model ID is expanded for the query, and its number is
                         // kept for the tree data and the restore loop; an unparsable value is
                         // added unchanged.
                         if (Int64.TryParse(item.ItemValues, out deviceModelPKID))
                         {
                             item.ItemValues = FilterMgr.getDeviceModelPkids(deviceModelPKID);
                             strDeviceModelPKID = deviceModelPKID.ToString();
                         }
                     }

                    // Every other item, including an expanded device model, becomes its own inner
                    // list.
                    sp.FilterList.Add(new List<BaseDO>() { item });
                }


            }
            // Here the login name is the userId argument.
            sp.LoginName = userId;
            
            List<CartridgeLotDisplayDTO> sortedResults = new List<CartridgeLotDisplayDTO>();

            List<CartridgeLotDDO> cartridgeLotList;
            using (DataAccessor da = new DataAccessor())
            {
                if (bIsAllSelection)
                {
                    cartridgeLotList = da.Search<CartridgeLotDDO>(sp);
                }
                else
                {
                    // With a non-expiry status chosen, lots whose user-defined or manufacturer
                    // expiration date is today or earlier are dropped in memory; a missing date
                    // does not exclude a lot. A lot expiring today fails the strict greater-than
                    // test.
                    cartridgeLotList = da.Search<CartridgeLotDDO>(sp).Where(c => 
                       (
                       (c.UDExpirationDate.HasValue ? c.UDExpirationDate.Value.Date > DateTime.Now.Date : true) && (c.ExpirationDate.HasValue ? c.ExpirationDate.Value.Date > DateTime.Now.Date : true)
                       )
                       ).ToList();
                }
            }

            InventoryMgr inventoryMgr = new InventoryMgr();
            // Lots whose type name is exactly "Simulator" are excluded before InventoryMgr builds
            // the tree rows. The device-model string is empty when none was parsed.
            sortedResults = inventoryMgr.GetTreeGridData(cartridgeLotList.Where(c => c.CartridgeTypeName != "Simulator").ToList(), isExpirefilter, strDeviceModelPKID);

            //Restore the filter object in the memory to default.
            foreach (FilterDO item in config.CombFilters)
            {
                // Only a parsed device model was rewritten, so only then is the number written
                // back; a value such as "007" returns as "7".
                if(item.Name == Cytebex.POC.DM.InventoryManagement.ConstantsDO.DeviceModelPKID && !string.IsNullOrEmpty(strDeviceModelPKID))
                {
                    item.ItemValues = deviceModelPKID.ToString();
                }
            }

            // OrderBy is stable, so rows of the same cartridge type keep the order InventoryMgr
            // returned.
            return sortedResults.OrderBy(x => x.CartridgeType).ToList();
        }
        #endregion

        #region LoadControlConfig
        public static UIControlDO LoadControlConfig(string userID, bool IsCartridgeLotQCEnabled)
        {
            // The configuration name depends on the QC flag, so each user keeps separate layouts
            // for the QC-enabled and QC-disabled views. When none is saved yet, a default is built
            // and saved, so the next call finds it.
            string configName = IsCartridgeLotQCEnabled ? "CartridgeLotQCEnabledColControlConfig" : "CartridgeLotQCDisabledColControlConfig";
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO uiControlDO = uiConfigMgr.LoadControlConfig<UIControlDO>(configName, userID);
            if (uiControlDO == null)
            {
                if (IsCartridgeLotQCEnabled)
                {
                    uiControlDO = CartridgeLotQCEnabledColControlDef.CreateDefaultControlDO(null);
                }
                else
                {
                    uiControlDO = CartridgeLotColControlDef.CreateDefaultControlDO(null);
                }
                uiConfigMgr.SaveControlConfig(configName, userID, uiControlDO);
            }
            // Column names are label keys, replaced with runtime labels on every load and only
            // after any default has been saved.
            for (int i = 0; i < uiControlDO.gridControlDO.colnames.Length; i++)
            {
                uiControlDO.gridControlDO.colnames[i] = Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(uiControlDO.gridControlDO.colnames[i]);
            }
            return uiControlDO;
        }
        #endregion
    }

    #region DataTransferObject
    /// <summary>
    /// Detail payload for the inventory screen; ApplyComboFilterHandler fills only
    /// CartridgeLotQCEnabled and ConfigData.
    /// </summary>
    public class CartridgeDetailDataDTO
    {
        public CartridgeEditTypeDTO cartridgeTypeDTO { get; set; }
        public CartridgeLotDTO cartridgeLotDTO { get; set; }
        public List<InventoryDetailTabDTO> DetailTabsList { get; set; }
        public DetailViewDTO DetailViewDTO { get; set; }
        public string Detail;
        public string SelectedID { get; set; }
        public bool CartridgeLotQCEnabled { get; set; }
        public UIControlDO ConfigData { get; set; }
    }
    /// <summary>
    /// Pairs the filtered grid rows with the filter configuration that produced them;
    /// ApplyComboFilterHandler returns it in response.Data.
    /// </summary>
    public class CartridgeRecordDTOandFilterConfigDTO
    {
        public List<CartridgeLotDisplayDTO> testRecordDTOList;
        public ComboFilterConfigDO filterConfigDO;
    }


    #endregion
}
