/*
 * Builds the rows for a certification grid and manages saved filter views for it. Each search
 * method gathers filters into a DataRequest<CertificateDDO>, runs DataAccessor.Search and passes
 * the results to _DDOListToDisplayDTOList. That method turns them into a two-level tree: one
 * operator row, then that operator's certificate rows. Filters come from request parameters, from
 * JSON posted by the client (read with JavaScriptSerializer) or from a saved view loaded through
 * IFilterMgr. Every public method creates its own DataAccessor and FilterMgr, so no state is kept
 * between calls. All view operations are scoped by the "Certification" function type string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

using DropdownInformationDTO = Cytebex.POC.DM.Framework.DropdownInformationDTO;

namespace Cytebex.POC.DM.OperatorServerUIService
{
   public class CertificationPageDataSource
    {
        /// <summary>
        /// Load All Roles
        /// </summary>
        /// <returns></returns>
        public List<DropdownInformationDTO> LoadAllRoles()
        { 
            // A new accessor is created for each call, so nothing is cached between requests.
            DataAccessor da = new DataAccessor();
            OperatorMgr _opmgr = new OperatorMgr();

            List<DropdownInformationDTO> lstRoleDTOs = new List<DropdownInformationDTO>();

            List<RoleDO> roles = _opmgr.LoadAllRoles(da);
            foreach (var swr in roles)
            {
                // The dropdown value is the role ID as text and the label is the localized
                // description, so a role with ID 5 yields Name "5".
                lstRoleDTOs.Add(new DropdownInformationDTO() { Name = swr.ID.ToString(), Label = LabelMgr.GetRuntimeLabel(swr.Description) });
            }
            return lstRoleDTOs;
        }

        /// <summary>
        /// Load grid data (Certification entity)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<CompetencyCertificationDTO> LoadGridData(RequestDO request)
        {
            // These four parameters must be present: Value is read straight from FirstOrDefault,
            // so a missing name throws a NullReferenceException.
            string Location = request.Parameters.Where(c => c.Name == OperatorConstant.Param_LocationID).FirstOrDefault().Value;
            string User = request.Parameters.Where(c => c.Name == OperatorConstant.Param_userID).FirstOrDefault().Value;
            string StartDate = request.Parameters.Where(c => c.Name == OperatorConstant.Param_StartDate).FirstOrDefault().Value;
            string EndDate = request.Parameters.Where(c => c.Name == OperatorConstant.Param_EndDate).FirstOrDefault().Value;
            string getfilters = null;
            // The filter parameter is optional and is null-checked before its Value is read.
            CommandParameterDO getfiltersDO = request.Parameters.Where(c => c.Name == OperatorConstant.Param_FilterDO).FirstOrDefault();

            if (getfiltersDO != null)
            {
                getfilters = getfiltersDO.Value;
            }
            
            DataAccessor da = new DataAccessor();
            DataRequest<CertificateDDO> dataRequest = new DataRequest<CertificateDDO>();

            #region "build filter list"
            CertificationFilterDef certfilterdef = new CertificationFilterDef();

            // The location filter definition comes from CertificationFilterDef, and its ItemValues
            // gets the raw location string from the request.
            FilterDO fLocation = certfilterdef.LocationPKID;
            fLocation.ItemValues = Location;
            dataRequest.FilterList.Add(fLocation.SingleItemList());

            //Dynamic filter
            IFilterMgr filterMgr = new FilterMgr();

            // This is the user's stored Certification filter config, without saved-view
            // resolution; below it is only used to find the "Status" filter definition.
            CertificationFilterConfigDO newExpandedSearch = filterMgr.LoadFilterConfig<CertificationFilterConfigDO>(User, FilterMgr.FilterFunctonType.Certification.ToString(), false);

            if (getfilters != null)
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                // The client sends a JSON CertificationFilterConfigDO, and each of its CombFilters
                // is added to the request with the values the client supplied.
                CertificationFilterConfigDO DynamicSearch = js.Deserialize<CertificationFilterConfigDO>(getfilters);
            
                
                foreach (FilterDO dynamicFilter in DynamicSearch.CombFilters)
                {
                    dataRequest.FilterList.Add(dynamicFilter.SingleItemList());
                }
            }

            CommandParameterDO CertifiedStatusDO = request.Parameters.Where(c => c.Name == OperatorConstant.Param_CertifiedStatus).FirstOrDefault();

            if (CertifiedStatusDO != null)
            {
                // The Status filter definition is taken from the user's stored config and its
                // value is replaced by the request parameter. The config must contain a filter
                // named "Status", otherwise fStatus is null and the next line throws.
                FilterDO fStatus = ((ComboFilterConfigDO)newExpandedSearch).CombFilters.Where(c => c.Name == "Status").FirstOrDefault();
                fStatus.ItemValues = CertifiedStatusDO.Value;
                dataRequest.FilterList.Add(fStatus.SingleItemList());
            }

            #endregion
            
            // The search starts from row 0.
            dataRequest.RequestedStartRowNum = 0;
            dataRequest.LoginName = User;
            // Search may return null or an empty list, and both lead to an empty DTO list being
            // returned.
            List<CertificateDDO> certlist = da.Search(dataRequest);
            List<CompetencyCertificationDTO> certDTOList = new List<CompetencyCertificationDTO>();
            if (certlist != null && certlist.Count > 0)
            {
                certDTOList = _DDOListToDisplayDTOList(certlist, da);
            }
            return certDTOList;
        }

        /// <summary>
        /// Load certificate object by location id
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public List<CertificateDDO> SearchCertificateDDOListByLocation(string location)
        {
            // The same location filter as LoadGridData, but the login name comes from the current
            // session and the raw DDOs are returned without conversion, possibly null.
            DataAccessor da = new DataAccessor();
            DataRequest<CertificateDDO> dataRequest = new DataRequest<CertificateDDO>();
            #region "build filter list"
            CertificationFilterDef certfilterdef = new CertificationFilterDef();
            FilterDO fLocation = certfilterdef.LocationPKID;
            fLocation.ItemValues = location;
            dataRequest.FilterList.Add(fLocation.SingleItemList());
            #endregion
            dataRequest.LoginName = UserRoleMgr.GetCurrentLoginUserID();
            List<CertificateDDO> certlist = da.Search(dataRequest);
            return certlist;
        }

        /// <summary>
        /// Load grid data for user defined grid (Certification entity)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<CompetencyCertificationDTO> LoadUserDefinedGridData(string userId, string FuncType, string Name, CompetencyCertificationMainDTO dataContainer)
        {

            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();
            DataRequest<CertificateDDO> request = new DataRequest<CertificateDDO>();


            //Dynamic filter set up

            MyViewHeader viewHeader = new MyViewHeader();
            viewHeader.Name = Name;
            viewHeader.Type = FuncType;
            viewHeader.UserID = userId;
            //LoadMyViewConfigDO with resolved items
            CertificationFilterConfigDO filterConfigDO = filterMgr.LoadMyViewConfigDO<CertificationFilterConfigDO>(viewHeader);
            // The filters are copied into a list so that LoadFilterOutboundData can fill in their
            // outbound data before they are added to the request.
            List<FilterDO> filtersLst = (filterConfigDO.CombFilters).ToList<FilterDO>();
            filterMgr.LoadFilterOutboundData(filtersLst);

            foreach (FilterDO fDO in filterConfigDO.CombFilters)
            {
                // Only filters marked Display are sent to the search; hidden filters in the view
                // are ignored.
                if (fDO.Display)
                {
                    request.FilterList.Add(fDO.SingleItemList());
                }
            }

            if (filterConfigDO.GlobalLocation != null)
                {
                // The global location's ItemValues must parse as a 64-bit integer, or
                // Convert.ToInt64 throws.
                long locID = Convert.ToInt64(filterConfigDO.GlobalLocation.ItemValues);
                // OverwriteChanges reloads the location from the store, so SequenceNum reflects
                // the current database value. The location filter is still added when no matching
                // location is found; it just keeps its saved SequenceNum.
                var loc = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (loc != null)
                {
                    filterConfigDO.GlobalLocation.SequenceNum = loc.SequenceNum;
                }
                request.FilterList.Add(filterConfigDO.GlobalLocation.SingleItemList());
                }

            // The caller's userId is the login name for the search, not the session user.
            request.LoginName = userId;
            List<CertificateDDO> certlist = da.Search(request);
            List<CompetencyCertificationDTO> certDTOList = new List<CompetencyCertificationDTO>();
            if (certlist != null && certlist.Count > 0)
            {
                certDTOList = _DDOListToDisplayDTOList(certlist, da);
            }
            //datacontainer is used to store filter config value temporarily
            dataContainer.SavedFilterConfigDO = filterConfigDO;
            return certDTOList;
        }

        /// <summary>
        /// Load the filter
        /// </summary>
        /// <param name="userID"></param>
        public CertificationFilterViewConfigDO LoadComboFilterConfigHandler(string userID)
        {
            IFilterMgr filterMgr = new FilterMgr();

            CertificationFilterViewConfigDO viewConfig = new CertificationFilterViewConfigDO();
            // The third argument is false, as in LoadGridData, so the same stored config is
            // returned to the filter panel.
            viewConfig.FilterConfigDO = filterMgr.LoadFilterConfig<CertificationFilterConfigDO>(userID, FilterMgr.FilterFunctonType.Certification.ToString(), false);
            // The view headers list the saved views for this function type, for the view selector.
            viewConfig.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Certification.ToString());
            return viewConfig;
        }

        /// <summary>
        /// Search the table using the filter values
        /// </summary>
        /// <param name="certfilterconfig"></param>
        public CertificationRecordDTOandFilterConfigDTO ApplyComboFilterConfigHandler(string userID, string location, string filterDO)
        {

            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            // filterDO is the JSON of the filter panel's state; it is deserialized once and echoed
            // back unchanged in the result.
            CertificationFilterConfigDO certFilterConfig = jsonSerializer.Deserialize<CertificationFilterConfigDO>(filterDO);

            DataAccessor da = new DataAccessor();
            DataRequest<CertificateDDO> dataRequest = new DataRequest<CertificateDDO>();

            //Build search request
            //from filter panel
            foreach (FilterDO txtfilter in certFilterConfig.CombFilters)
            {
                // All panel filters are added whatever their Display flag, unlike the saved-view
                // paths, which skip hidden ones.
                dataRequest.FilterList.Add(txtfilter.SingleItemList());
            }

            #region "build filter list"

            // The location filter definition here comes from OperatorFilterDef, not
            // CertificationFilterDef.
            OperatorFilterDef opfilterdef = new OperatorFilterDef();
            FilterDO lcfilter = opfilterdef.LocationPKID;
            lcfilter.ItemValues = location;
            dataRequest.FilterList.Add(lcfilter.SingleItemList());
            #endregion
            dataRequest.LoginName = userID;
            List<CertificateDDO> certlist = da.Search(dataRequest);
            List<CompetencyCertificationDTO> certDTOList = new List<CompetencyCertificationDTO>();
            if (certlist != null && certlist.Count > 0)
            {
                certDTOList = _DDOListToDisplayDTOList(certlist,da);
            }

            // The applied config is returned with the rows so the client can keep the panel in
            // step with the grid.
            return new CertificationRecordDTOandFilterConfigDTO()
            {
                filterConfigDO = certFilterConfig,
                testRecordDTOList = certDTOList
            };
        }

        /// <summary>
        /// Save the filter setting
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="viewName"></param>
        /// <param name="filterDO"></param>
        /// <param name="AddtoAlert"></param>
        public MyViewHeader[] SaveComboFilterConfigHandler(string userID, string viewName, string filterDO, bool AddtoAlert)
        {
            //for IFilterMgr
            IFilterMgr filterMgr = new FilterMgr();
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            CertificationFilterConfigDO certFilterConfig = jsonSerializer.Deserialize<CertificationFilterConfigDO>(filterDO);
            // The view is saved under the Certification function type; AddtoAlert is passed
            // through to SaveMyView.
            filterMgr.SaveMyView<CertificationFilterConfigDO>(viewName, userID, FilterMgr.FilterFunctonType.Certification.ToString(), certFilterConfig, AddtoAlert);

            // Headers are reloaded after the save so the returned list includes the new or updated
            // view.
            return filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.Certification.ToString());
        }

        /// <summary>
        /// Get the ddo list base on the saved filter
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="filterViewName"></param>
        public CertificationRecordDTOandFilterConfigDTO ApplySavedComboFilterHandler(string userId, string filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();
            DataRequest<CertificateDDO> request = new DataRequest<CertificateDDO>();


            //Dynamic filter set up

            MyViewHeader viewHeader = new MyViewHeader();
            viewHeader.Name = filterViewName;
            // This matches LoadUserDefinedGridData, but with the function type fixed to
            // Certification. The resolved config is returned with the rows instead of being stored
            // in a container.
            viewHeader.Type = FilterMgr.FilterFunctonType.Certification.ToString();
            viewHeader.UserID = userId;
            //LoadMyViewConfigDO with resolved items
            CertificationFilterConfigDO filterConfigDO = filterMgr.LoadMyViewConfigDO<CertificationFilterConfigDO>(viewHeader);
            List<FilterDO> filtersLst = (filterConfigDO.CombFilters).ToList<FilterDO>();
            filterMgr.LoadFilterOutboundData(filtersLst);

            foreach (FilterDO fDO in filterConfigDO.CombFilters)
            {
                if (fDO.Display)
                {
                    // As in the user-defined path, only displayed filters reach the search.
                    request.FilterList.Add(fDO.SingleItemList());
                }
            }

            if (filterConfigDO.GlobalLocation != null)
            {
                // ItemValues must be numeric here too, or Convert.ToInt64 throws.
                long globalLocationID = Convert.ToInt64(filterConfigDO.GlobalLocation.ItemValues);
                var globalLocation = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == globalLocationID).FirstOrDefault();
                if (globalLocation != null)
                {
                    filterConfigDO.GlobalLocation.SequenceNum = globalLocation.SequenceNum;
                }
                request.FilterList.Add(filterConfigDO.GlobalLocation.SingleItemList());
            }

            request.LoginName = userId;
            List<CertificateDDO> certlist = da.Search(request);
            List<CompetencyCertificationDTO> certDTOList = new List<CompetencyCertificationDTO>();
            if (certlist != null && certlist.Count > 0)
            {
                certDTOList = _DDOListToDisplayDTOList(certlist, da);
            }

            return new CertificationRecordDTOandFilterConfigDTO()
            {
                filterConfigDO = filterConfigDO,
                testRecordDTOList = certDTOList
            };
        }

        /// <summary>
        /// Delete a saved filter setting
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="filterViewName"></param>
        public MyViewHeader[] DeleteSavedComboFilter(string userId, string filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();
            string funcType = FilterMgr.FilterFunctonType.Certification.ToString();
            // After deleting, the remaining headers are reloaded so the client can rebuild its
            // view list.
            filterMgr.DeleteMyView(filterViewName, userId, funcType);
            return filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.Certification.ToString());
        }

        /// <summary>
        /// Convert CertificateDDO to CompetencyCertificationDTO
        /// </summary>
        /// <param name="ddolist"></param>
        /// <returns></returns>
        private List<CompetencyCertificationDTO> _DDOListToDisplayDTOList(List<CertificateDDO> ddolist,DataAccessor da)
        {
            List<CompetencyCertificationDTO> dtolist = new List<CompetencyCertificationDTO>();
            // Rows are grouped by the text "First Middle Last OperatorID". Groups are sorted by
            // that string, so operators come out ordered by first name and then the later parts.
            // An empty middle name gives a double space, e.g. "Ann  Lee 42". GroupBy keeps the
            // original order within each group.
            var grouped = from c in ddolist
                          group c by (c.FirstName + " " + c.MiddleName + " " + c.LastName + " " + c.OperatorID) into grpg
                          orderby grpg.Key
                          select grpg;

            var enumerable = grouped.ToList();
            CertificateDDO pco;

            foreach (var grp in enumerable)
            {
                // A group always has at least one element, so pco is never null here. Its name,
                // IDs and home location describe the operator row, and OperatorLockout must have a
                // value or .Value throws.
                pco = grp.FirstOrDefault();
                dtolist.Add(OprDisplayDTO(StringUtilities.FormatNameUIDisplay(pco.FirstName, pco.MiddleName, pco.LastName), pco.OperatorID, pco.OperatorPKID, pco.OperatorLockout.Value, pco.HomeLocation));
                foreach (CertificateDDO cert in grp)
                {
                    // Each certificate row follows its operator row directly. The tree grid relies
                    // on this parent-then-children order, together with the ID and parent links
                    // set in CertDisplayDTO.
                    dtolist.Add(CertDisplayDTO(cert, StringUtilities.FormatNameUIDisplay(pco.FirstName, pco.MiddleName, pco.LastName), da));
                }
            }
            return dtolist;
        }

        #region "Utility methods"
        public CompetencyCertificationDTO CertDisplayDTO(CertificateDDO cert, string oprName, DataAccessor da)
        {
            // Certificate rows get ID "Operator{OperatorPKID}_{certID}" and parent
            // "Operator{OperatorPKID}". With OperatorPKID 12 and cert ID 7 that is "Operator12_7"
            // under "Operator12", the ID given to the operator row by OprDisplayDTO.
            CompetencyCertificationDTO certDTO = new CompetencyCertificationDTO() {
                ID = "Operator" + cert.OperatorPKID.ToString() + "_" + cert.ID.ToString(),
                OperatorInfo = cert.OperatorID.ToString() , 
                OperatorName = oprName ,
                DeviceModel = cert.DeviceModelName,
                DeviceModelValue = cert.DeviceModelPKID.ToString(),
                PermitRole = LabelMgr.GetRuntimeLabel(cert.RoleDescription),
                CertificationStatus = cert.Status,
                ExpirationDate = DateUtilities.ConvertToDateString(cert.ExpirationDate),
                LockOut = Convert.ToBoolean(cert.Lockout) ? OperatorConstant.Yes : OperatorConstant.No,
                CertificationStartDate = cert.StartDate.HasValue? cert.StartDate.Value.DateTime.ToString():string.Empty,
                InitialCertificationDate = cert.OriginalCertDate.HasValue ? cert.OriginalCertDate.Value.DateTime.ToString() : string.Empty,
                HistoryList = null,
                level = 1,
                parent = "Operator" + cert.OperatorPKID.ToString(),
                isLeaf = true,
                expanded = true
            };
            
            return certDTO;
        }

        public CompetencyCertificationDTO OprDisplayDTO(string oprName, string operatorID, long PKID, bool lockout, string locationName)
        {
            CompetencyCertificationDTO oprDTO = new CompetencyCertificationDTO();
            // The operator row's ID is "Operator" plus the PKID, which certificate rows use as
            // their parent key.
            oprDTO.ID = "Operator" + PKID.ToString();
            // TrimStart removes leading spaces from the formatted name, for example when the first
            // name is empty.
            oprName = oprName.TrimStart();
            // The operator column shows "name - home location", e.g. "Ann Lee - Plant A".
            oprDTO.OperatorInfo = oprName + " - " + locationName;
            // Columns that do not apply to an operator row are filled with a single space instead
            // of null.
            oprDTO.DeviceModel = " ";
            oprDTO.PermitRole = " ";
            oprDTO.CertificationPhase = " ";
            oprDTO.CertificationStatus = " ";
            oprDTO.ExpirationDate = " ";
            oprDTO.LockOut = " ";
            oprDTO.HistoryList = null;
            oprDTO.CertificationStartDate = " ";
            // Level 0, no parent and isLeaf false make this a top-level node; expanded true shows
            // its certificate rows at once.
            oprDTO.level = 0;
            oprDTO.parent = null;
            oprDTO.isLeaf = false;
            oprDTO.expanded = true;
            return oprDTO;
        }
        #endregion
     }
}
