/*
 * Builds the data for the cartridge lot inventory page from a UI request. Process runs the work
 * inside DMExceptionMgr.Process and turns a failure into an error response. _LoadAllCartridgeLot
 * copies the request identifiers and calls _InitialLoadInventory. That method fills the dropdown
 * lists and the filter configuration, picks one of three grid loaders from the request parameters,
 * and, when rows come back, builds a detail view of the first row's cartridge type. The
 * DeviceModel field carries state between these steps: it is reset at the start of each load, may
 * be set by _LoadUserDefinedGridData, and is read afterwards, so calls on one instance must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadAllCartridgeLotHandler : BaseHandler
    {
        /// <summary>
        /// Device model for the current load. It is cleared at the start of _InitialLoadInventory
        /// and set only by _LoadUserDefinedGridData, from a displayed "DeviceModelPKID" filter. The
        /// QC check and the tracking-status loader read it.
        /// </summary>
        private string DeviceModel;
        /// <summary>
        /// Page payload that goes into response.Data on success; LoadDDLData, the filter loading
        /// and the chosen grid loader fill it in turn.
        /// </summary>
        public class CartridgeLotPageDTO
        {
            public List<CartridgeLotDisplayDTO> DTOList { get; set; }
            public List<DropdownInformationDTO> CartridgeTypeList { get; set; }
            public List<DropdownInformationDTO> RCMTemperatureList { get; set; }
            public List<DropdownInformationDTO> RCMStatusList { get; set; }
            /// <summary>
            /// Typed as object because it holds an InventoryFilterConfigDO or a
            /// CartridgeFilterConfigDO, depending on the QC check in _InitialLoadInventory.
            /// </summary>
            public object FilterConfigDO { get; set; }
            public MyViewHeader[] FilterViewConfigDO { get; set; }
            /// <summary>
            /// Set only when a saved view is loaded through FuncType and Name; otherwise it stays
            /// null.
            /// </summary>
            public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
            public UIControlDO ConfigData { get; set; }
            public List<DropdownInformationDTO> AssignedFacility { get; set; }
            public Boolean CartridgeLotQCEnabled { get; set; }
            /// <summary>
            /// Stays null when no device model named "i-STAT500" exists.
            /// </summary>
            public string iSTAT500PKID { get; set; }
            public string DeviceModel { get; set; }            
        }


        /// <summary>
        /// custom UI handler for load inventory page
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO status = new ExceptionStatusDO();

            // status records whether the lambda completed, and its Message feeds the error label
            // below.
            DMExceptionMgr.Process(() => _LoadAllCartridgeLot(request, response), status,                
                 null);
            if (status.Success == true)
            {
                // Keeps any error flag the inner load already set. _InitialLoadInventory handles
                // its own failures by setting Error and still returns normally, so a successful
                // outer pass must not clear it.
                response.Error = response.Error == true;
            }
            else
            {
                response.Error = true;
                // On failure, Data holds a localized message instead of page content.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                                                                   new string[] { status.Message });
            }

            return response;
        }

        /// <summary>
        /// Copies the request identifiers to the response and loads the page data
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        void _LoadAllCartridgeLot(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;


            // The returned ResponseDO is the same object passed in, so the result can be ignored.
            _InitialLoadInventory(request, response);

            return;
        }

        /// <summary>
        /// Initially load data to the page
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        ResponseDO _InitialLoadInventory(RequestDO request, ResponseDO response)
        {
            CartridgeLotPageDTO ContentData = new CartridgeLotPageDTO();
            CartridgeDetailDataDTO detailDTO = new CartridgeDetailDataDTO();
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Parameters are read by position: index 0 is the expiry-filter flag and index 1
                // the user ID. Only the exact string "true" enables the filter, so "True" disables
                // it.
                Boolean isApplyExpireFilter = true;
                if (request.Parameters[0].Value == "true")
                {
                    isApplyExpireFilter = true;
                }
                else
                {
                    isApplyExpireFilter = false;
                }
                String UserID = request.Parameters[1].Value;
                // Cleared so a previous request's model does not leak into this one.
                DeviceModel = string.Empty;
                LoadDDLData(ContentData, UserID);

                IFilterMgr filter = new FilterMgr();
                // Called with an empty model because DeviceModel is not known yet. The result
                // picks the Inventory or the Cartridge filter config and view headers.
                if (InventoryMgr.IsCartridgeLotQCEnabled("")==false)
                {
                    ContentData.FilterConfigDO = filter.LoadFilterConfig<InventoryFilterConfigDO>(UserID, FilterMgr.FilterFunctonType.Inventory.ToString());
                    ContentData.FilterViewConfigDO = filter.LoadViewHeaders(UserID, FilterMgr.FilterFunctonType.Inventory.ToString());
                }
                else
                {
                    ContentData.FilterConfigDO = filter.LoadFilterConfig<CartridgeFilterConfigDO>(UserID, FilterMgr.FilterFunctonType.Cartridge.ToString());
                    ContentData.FilterViewConfigDO = filter.LoadViewHeaders(UserID, FilterMgr.FilterFunctonType.Cartridge.ToString());
                }

               
                string setFuncTypeforFilter = null;
                string setNameforFilter = null;

                // These named parameters are optional and choose how the grid is filled.
                CommandParameterDO name = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
                CommandParameterDO functype = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
                CommandParameterDO cmdparam = request.Parameters.Where(c => c.Name == "RCMTrackingStatusPKID").FirstOrDefault();


                if (functype != null)
                {
                    setFuncTypeforFilter = functype.Value;
                }

                if (name != null)
                {
                    setNameforFilter = name.Value;
                }
                // With no named parameter, the default grid is loaded. A tracking-status parameter
                // takes precedence over a saved view, and a saved view needs both FuncType and
                // Name.
                if (setFuncTypeforFilter == null && setNameforFilter == null && cmdparam == null)
                {
                    ContentData.DTOList = LoadGridData( request, isApplyExpireFilter);
                }
                else if (cmdparam != null)
                {
                    // Passes false for the expiry flag because this loader does its own date
                    // filtering.
                    ContentData.DTOList = LoadGridDataforTrackingStatusFilter(cmdparam, request, false);
                }
                else if ((setFuncTypeforFilter != null && setNameforFilter != null) )
                {
                    ContentData.DTOList = _LoadUserDefinedGridData(UserID, setFuncTypeforFilter, setNameforFilter, ContentData);                 

                }




                // Evaluated after the grid is loaded because _LoadUserDefinedGridData may have set
                // DeviceModel.
                Boolean cartridgeLotQC = InventoryMgr.IsCartridgeLotQCEnabled(DeviceModel);
                bool isNoRecords = ContentData.DTOList.Count <= 0;
                if (isNoRecords!=true)
                {
                    InventoryMgr inventory = new InventoryMgr();
                    // The first row's id is parsed as a cartridge type ID; the rows are sorted by
                    // CartridgeType, so this is the first type in that order.
                    long cartridgeTypeID = long.Parse(ContentData.DTOList[0].id);
                    DataAccessor da = new DataAccessor();
                    CartridgeTypeDO doType = inventory.LoadCartridgeTypeByID(cartridgeTypeID, da);
                    // The view name follows the same QC result used for ConfigData below.
                    string viewName = (cartridgeLotQC) ? "Cartridge" : "Inventory";
                    var facade = new InventoryDetailViewFacade<CartridgeTypeDO>();
                    var typeDetail = facade.GetViewConfigDTO(doType, viewName);
                    detailDTO.DetailViewDTO = typeDetail;
                    detailDTO.DetailTabsList = InventoryDetailTabConfig.LookupTypeLotQC("CartridgeType");
                    detailDTO.Detail = "Type";
                    detailDTO.cartridgeTypeDTO = CartridgeTypeConverters.DOtoDTO(doType);
                    da.Dispose();
                }
                // The control configuration uses the QC result for the resolved device model, not
                // the empty-model check used for the filters.
                ContentData.ConfigData = CartridgeDS.LoadControlConfig(UserID, cartridgeLotQC);
                ContentData.CartridgeLotQCEnabled = InventoryMgr.IsCartridgeLotQCEnabled(DeviceModel);
                ContentData.DeviceModel = DeviceModel;
             }, status, null);

            // On success, detailDTO is still attached even when there are no rows, but then it is
            // left empty.
            if (status.Success == true)
            {
                response.Data = ContentData;
                response.DetailItem = detailDTO;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                                                                    new string[] { status.Message });
            }
            
            return response;
        }

        /// <summary>
        /// Loads the Initial grid data to display
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Cartridge Lot Display DTO</returns>
        public List<CartridgeLotDisplayDTO> LoadGridData(RequestDO request, bool isApplyExpirefilter = true, string DeviceModel = "")
        {
            
            List<CartridgeLotDisplayDTO> DTOList = new List<CartridgeLotDisplayDTO>();
            // The search request is built from the UI request, and the login name is copied onto
            // it.
            DataRequest<CartridgeLotDDO> dataRequest = CartridgeDS.getRequestParameters(request, true);
            dataRequest.LoginName = request.LoginName;

            List<CartridgeLotDDO> ddoList;
            InventoryMgr inventory = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            // Simulator lots are dropped before the tree is built.
            ddoList = da.Search<CartridgeLotDDO>(dataRequest).Where(c => c.CartridgeTypeName != "Simulator").ToList();
            // The DeviceModel parameter hides the field here; _InitialLoadInventory passes none,
            // so the empty default is used.
            DTOList = inventory.GetTreeGridData(ddoList, isApplyExpirefilter, DeviceModel);
            da.Dispose();

            // Rows are sorted by CartridgeType, as in the other loaders.
            return DTOList.OrderBy(x => x.CartridgeType).ToList();
        }

        public List<CartridgeLotDisplayDTO> LoadGridDataforTrackingStatusFilter(CommandParameterDO TrackingStatus, RequestDO request, bool isApplyExpirefilter = true)
        {

            List<CartridgeLotDisplayDTO> DTOList = new List<CartridgeLotDisplayDTO>();
            DataRequest<CartridgeLotDDO> dataRequest = CartridgeDS.getRequestParameters(request, true);
            dataRequest.LoginName = request.LoginName;

            List<CartridgeLotDDO> ddoList;
            InventoryMgr inventory = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            string TrackingStatusString = string.Empty;
            // The tracking status is read again from the request by name; its value is compared as
            // a string against the status ID.
            CommandParameterDO status = request.Parameters.Where(c => c.Name == "RCMTrackingStatusPKID").FirstOrDefault();
            if (status != null)
            {
                TrackingStatusString = status.Value;
            }

            // Looks up the ManufExpired tracking status to learn its ID.
            var statusExpired = da.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "ManufExpired").FirstOrDefault();
            // For any status other than ManufExpired, only lots whose manufacturer expiration and
            // user-defined expiration (if set) are both after today are kept. For example, a lot
            // expiring today is excluded.
            if (TrackingStatusString != statusExpired.ID.ToString())
            {
                ddoList = da.Search<CartridgeLotDDO>(dataRequest).Where(c => (!c.UDExpirationDate.HasValue || c.UDExpirationDate.Value.Date > DateTime.Now.Date) && c.ExpirationDate.Value.Date > DateTime.Now.Date).ToList();
            }
            else
            {
                // Requesting the expired status skips the date filter, so expired lots can appear.
                ddoList = da.Search<CartridgeLotDDO>(dataRequest).ToList();

            }



            // Simulator lots are removed here, after the date filter, and the model comes from the
            // DeviceModel field.
            DTOList = inventory.GetTreeGridData(ddoList.Where(c => c.CartridgeTypeName != "Simulator").ToList(), isApplyExpirefilter, DeviceModel);

            da.Dispose();


            return DTOList.OrderBy(x => x.CartridgeType).ToList();
        }

        /// <summary>
        /// Loads a saved view identified by user, function type and name, and records it in
        /// contentData.
        /// </summary>
        List<CartridgeLotDisplayDTO> _LoadUserDefinedGridData(string userId, string FuncType,string Name, CartridgeLotPageDTO contentData)
        {
            IFilterMgr filterMgr = new FilterMgr();
            DataRequest<CartridgeLotDDO> dataRequest = new DataRequest<CartridgeLotDDO>();

            MyViewHeader viewheader = new MyViewHeader();
            viewheader.Name = Name;
            viewheader.Type = FuncType;
            viewheader.UserID = userId;
            ComboFilterConfigDO comboFilterDO = filterMgr.LoadMyViewConfigDO<ComboFilterConfigDO>(viewheader);

            // Loads the outbound data for every filter of the saved view before it is used.
            filterMgr.LoadFilterOutboundData(comboFilterDO.CombFilters.ToList());


            // A global location filter stores the location ID in ItemValues as text. The
            // location's SequenceNum is copied onto the filter when the location exists.
            if (comboFilterDO.GlobalLocation != null)
            {
                DataAccessor da;
                LocationDO locationDO;
                long locID = Convert.ToInt64(comboFilterDO.GlobalLocation.ItemValues);
                da = new DataAccessor();
                locationDO = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (locationDO != null)
                {
                    comboFilterDO.GlobalLocation.SequenceNum = locationDO.SequenceNum;
                }
                da.Dispose();
            }

            // Only displayed filters are checked; if several displayed "DeviceModelPKID" filters
            // exist, the last one sets DeviceModel.
            foreach (FilterDO filterDO in comboFilterDO.CombFilters)
            {
                if (filterDO.Display)
                {
                    if (filterDO.Name == "DeviceModelPKID")
                    {
                        DeviceModel = filterDO.ItemValues;
                    }
                }
            }

            // The saved view goes back to the page so the UI can show the active filter.
            contentData.SavedFilterConfigDO = comboFilterDO;
            List<CartridgeLotDisplayDTO> DTOList = new List<CartridgeLotDisplayDTO>();
            // Rows come from the saved filter rather than from the request search parameters.
            DTOList = CartridgeDS.getFilteredResults(comboFilterDO, userId);
            return DTOList.OrderBy(x => x.CartridgeType).ToList();
        }
        /// <summary>
        /// Loads the filter data to the controls
        /// </summary>
        void LoadDDLData(CartridgeLotPageDTO ContentData,String userId)
        {
            List<DropdownInformationDTO> lstTypes = new List<DropdownInformationDTO>();
            DropdownInformationDTO data;
            DataAccessor da = new DataAccessor();

            // Only active, non-Simulator cartridge types are listed, sorted by name.
            var types = da.LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c =>  c.Active == true && c.Name!= "Simulator").ToList().OrderBy(x => x.Name);
            ContentData.AssignedFacility = new List<DropdownInformationDTO>();
            foreach (CartridgeTypeDO cartridgetype in types)
            {
                data = new DropdownInformationDTO();
                data.Name = cartridgetype.Name;
                // LocalizeName is a nullable flag; only true uses the runtime label keyed by the
                // type name.
                if (cartridgetype.LocalizeName == true && cartridgetype.LocalizeName != null)
                {
                    data.Label = LabelMgr.GetRuntimeLabel(cartridgetype.Name);
                }
                else
                {
                    data.Label = cartridgetype.Name;
                }

                // Types without a device model report no control range support.
                if (cartridgetype.DeviceModel != null)
                {
                    data.SupportControlRange = cartridgetype.DeviceModel.SupportControlRange;
                }
                else
                {
                    data.SupportControlRange = false;
                }
                lstTypes.Add(data);
            }

            IQueryable<LocationDO> locsnew;
            // The ToUpper comparison makes "admin" in any case see every active Facility location.
            // Other users see only the facilities linked to their login through UserByFacilityDO.
            if (userId.ToUpper() == "ADMIN")
            {
                locsnew = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Facility" && c.Active == true);
            }
            else
            {
                locsnew = da.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(x => x.LoginID == userId).Select(x => x.Facility);
            }
            List<LocationDO> locs = locsnew.ToList();

            // The "Unassigned" location is left out; Name carries the location ID as text and
            // Label the display name.
            foreach (LocationDO loc in locs.Where(c => c.Name != "Unassigned"))
            {
                data = new DropdownInformationDTO();
                data.Name = loc.ID.ToString();


                data.Label = loc.Name;
                ContentData.AssignedFacility.Add(data);
            }

            ContentData.CartridgeTypeList = lstTypes;
            ContentData.RCMTemperatureList = _GetTempLists();
            // Only the ID of the first model with this exact name is exposed to the page.
            var device = da.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(x => x.Name == "i-STAT500").FirstOrDefault();
            if(device != null)
            {
                ContentData.iSTAT500PKID = device.ID.ToString();
            }
            ContentData.RCMStatusList = _GetRCMStatuses();


            da.Dispose();
        }

        /// <summary>
        /// Returns the four lot status options in fixed order; Name is the stored value and Label
        /// its localized text.
        /// </summary>
        List<DropdownInformationDTO> _GetRCMStatuses()
        {
            List<DropdownInformationDTO> statuses = new List<DropdownInformationDTO>();
            DropdownInformationDTO received = new DropdownInformationDTO();
            received.Name = "Received";
            received.Label = LabelMgr.GetRuntimeLabel("Received");
            statuses.Add(received);

            DropdownInformationDTO accepted = new DropdownInformationDTO();
            accepted.Name = "Accepted";
            accepted.Label = LabelMgr.GetRuntimeLabel("Accepted");
            statuses.Add(accepted);

            DropdownInformationDTO quarantine = new DropdownInformationDTO();
            quarantine.Name = "Quarantined";
            quarantine.Label = LabelMgr.GetRuntimeLabel("Quarantined");
            statuses.Add(quarantine);

            DropdownInformationDTO rejected = new DropdownInformationDTO();
            rejected.Name = "Rejected";
            rejected.Label = LabelMgr.GetRuntimeLabel("Rejected");
            statuses.Add(rejected);

            return statuses;
        }

        /// <summary>
        /// Get temperature list to display in the Dropdown
        /// </summary>
        /// <returns></returns>
        List<DropdownInformationDTO> _GetTempLists()
        {
            // Returns the three temperature options in fixed order, using the same Name and Label
            // pattern as the status list.
            List<DropdownInformationDTO> lstTemps = new List<DropdownInformationDTO>();
            DropdownInformationDTO Undefined = new DropdownInformationDTO();
            Undefined.Name = "Undefined";
            Undefined.Label = LabelMgr.GetRuntimeLabel("Undefined");
            lstTemps.Add(Undefined);

            DropdownInformationDTO Pass = new DropdownInformationDTO();
            Pass.Name = "Pass";
            Pass.Label = LabelMgr.GetRuntimeLabel("Pass");
            lstTemps.Add(Pass);

            DropdownInformationDTO Fail = new DropdownInformationDTO();
            Fail.Name = "Fail";
            Fail.Label = LabelMgr.GetRuntimeLabel("Fail");
            lstTemps.Add(Fail);

            return lstTemps;
        }
    }
}
