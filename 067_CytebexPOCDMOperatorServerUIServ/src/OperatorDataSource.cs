/*
 * Serves operator data to the operator grid UI and manages the user's saved filter views for
 * operator inquiry. Most searches follow one path: build a DataRequest whose FilterList gets one
 * single-item list per filter, run DataAccessor.Search for OperatorCertificationDDO rows, collapse
 * duplicates with a SortedSet using OperatorCertificateComparatorByID, order newest first by
 * CreateTime, and map each row with _DDO2DTO. Saved views are read, written and deleted through
 * FilterMgr under the OperatorInquiry function type. In every path, an OperatorStatus filter whose
 * value is "Status All" is left out of the request, so no status condition is applied. No state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Has no fields, so every method creates its own DataAccessor or FilterMgr and the methods can
    /// be called in any order.
    /// </summary>
    public class OperatorDataSource : IOperatorGridData
    {
        /// <summary>
        /// Returns one DTO per input ID, in input order, with the name fields and a home-location
        /// display name built from the location and its parent.
        /// </summary>
        public List<OperatorDetailDTO> LoadNameLocationByIDs(List<string> inputIDs)
        {
            List<OperatorDetailDTO> opDetailDTOs = new List<OperatorDetailDTO>();
            DataAccessor da = new DataAccessor();
            foreach (string id in inputIDs)
            {
                String locName = string.Empty;
                // Int64.Parse throws on a non-numeric or out-of-range ID, which ends the whole
                // call, not just that item.
                long currInputIDItem = Int64.Parse(id);
                // MergeOption.OverwriteChanges makes the query refresh any already tracked
                // OperatorDO with the values from the store.
                OperatorDO currOp = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == currInputIDItem).FirstOrDefault();
                // With a parent, both names are passed through OutputLocationDisplay and joined; a
                // parent "North" and home "Bay 2" give "North - Bay 2". Without a parent, only the
                // home location's name is used.
                if (currOp.HomeLocation.LocationParent != null)
                {
                    locName = CommonLabelConstants.OutputLocationDisplay(currOp.HomeLocation.LocationParent.Name) + " - " + CommonLabelConstants.OutputLocationDisplay(currOp.HomeLocation.Name);
                }
                else
                {
                    locName = CommonLabelConstants.OutputLocationDisplay(currOp.HomeLocation.Name);
                }

                // Convert.ToInt32 throws OverflowException when the home location ID does not fit
                // in an Int32.
                opDetailDTOs.Add(new OperatorDetailDTO() { id = currOp.ID.ToString(), FirstName = currOp.FirstName, LastName = currOp.LastName, MiddleName = currOp.MiddleName,
                            HomeLocation =  new BaseDTO(){ID = Convert.ToInt32(currOp.HomeLocation.ID), Name = locName}});

            }
            return opDetailDTOs;
        }
        /// <summary>
        /// When save the Locations setting on Group UI, it will call this method to update all the location setting.
        /// </summary>
        /// <param name="oprIDs"></param>
        /// <param name="locIDs"></param>
        public void AssignWorkLocationInGroup(List<string> oprIDs, List<string> locIDs)
        {
            //Update the xml data in the database and save it
            DataAccessor da = new DataAccessor();
            // The same DataAccessor is passed to the manager, so the SaveChanges and Dispose below
            // act on the accessor the manager used.
            OperatorMgr opManger = new OperatorMgr();
            opManger.AssignWorkLocationInGroup(oprIDs, locIDs, da);

            // Selects every download package whose FullOperatorDownload is false, whichever
            // operators or locations were just changed.
            IQueryable<DataDownLoadDO> docsPackages = da.LoadQuery<DataDownLoadDO>(MergeOption.OverwriteChanges).Where(c => c.FullOperatorDownload == false);

            List<BaseDO> updatedObjs = new List<BaseDO>();
            foreach (DataDownLoadDO docsPackage in docsPackages)
            {
                // Each package is set to the Updated state and flagged before it is collected,
                // because SaveChanges receives only the explicit list of changed objects.
                docsPackage.SetState(DOState.Updated, true);
                docsPackage.FullOperatorDownload = true;
                updatedObjs.Add(docsPackage);
            }

            // All flagged packages are saved in one call. If no package matched, the list passed
            // is empty.
            da.SaveChanges(updatedObjs);
            da.Dispose();
        }

        /// <summary>
        /// Delegates to GetGridContentData, so both entry points return the same data.
        /// </summary>
        public GridData<OperatorDTO> GetGridData(RequestDO request)
        {
            return this.GetGridContentData(request);
        }

        /// <summary>
        /// Builds the grid's column layout for one user from the stored UI control configuration.
        /// </summary>
        public ConfigData GetGridControlData(string userID)
        {
            ConfigData outputObject = new ConfigData();
            outputObject.GridDataConfig = new GridConfigData();
            string operatorConfigXmlkey = "OperatorControlConfig";
            // The configuration is looked up by the fixed key together with the user ID, so each
            // user can have a different column setup.
            UIControlDO uiControlDO = OperatorConfig.LoadControlConfig(operatorConfigXmlkey, userID);
            outputObject.GridDataConfig.colNames = uiControlDO.gridControlDO.colnames;
            outputObject.GridDataConfig.colModels = uiControlDO.gridControlDO.ColumnList;
            outputObject.GridDataConfig.isImageList = uiControlDO.gridControlDO.isimagelist;

            return outputObject;
        }

        /// <summary>
        /// Loads operators through OperatorMgr and wraps them as one grid page. The record count is
        /// the number of rows returned.
        /// </summary>
        public GridData<OperatorDTO> GetGridContentData(RequestDO request)
        {
            // Get the location info from the request
            CommandParameterDO locationParameter = request.Parameters.Where(c => c.Name == OperatorConstant.Param_locationGUID).FirstOrDefault();

            string location = String.Empty;
            if (locationParameter != null)
            {
                location = locationParameter.Value;
            }

            // Build parameters in request
            GridData<OperatorDTO> result = new GridData<OperatorDTO>();
            DataPage<OperatorDTO> data = new DataPage<OperatorDTO>();

            //Load operators from middle tier by the categories list as the method parameter
            OperatorMgr opMgr = new OperatorMgr();
            // The whole request is passed on, so the manager reads whatever filter or paging
            // parameters it needs from it.
            List<OperatorDO> userDOList = opMgr.LoadOperators(request);

            // Convert DO list to DTO array
            OperatorDTO[] users = new OperatorDTO[0];
            // A null list from the manager leaves the empty array, so the grid gets zero rows and
            // a record count of "0".
            if (userDOList != null)
            {
                users = _ConvertDO2DTO(userDOList);
            }

            // The count is sent as text; for 12 operators, records is "12".
            data.records = users.Length.ToString();
            data.rows = users;
            result.datastr = data;
            return result;
        }

        /// <summary>
        /// Reads the paging, user, location and sort values by position in request.Parameters: 1
        /// page, 2 page size, 3 user ID, 4 location, 5 and 6 sort and extra values. The list must
        /// hold at least seven entries, or the indexing throws. It returns the matching operator
        /// rows, newest first.
        /// </summary>
        public List<OperatorDTO> LoadGridData(RequestDO request)
        {
            // Get the location info from the request
            string location = request.Parameters[4].Value;

            // Get page information
            int page = 1;
            // When the text does not parse, TryParse sets page to 0 in place of the default 1, and
            // the start row then stays 0. The page size behaves the same way.
            Int32.TryParse(request.Parameters[1].Value, out page);

            // Get page size
            int pageSize = 500;
            Int32.TryParse(request.Parameters[2].Value, out pageSize);

            // Get the user ID
            string userID = request.Parameters[3].Value;

            string sord = request.Parameters[5].Value;
            string extraParam = request.Parameters[6].Value;

            //Load the fitler view from user def view header getting from UI
            string jsFilterConfigDO = null;
            string statusStr = null;
            bool isAllStatusY = false;
            // The optional FilterDO parameter carries the JSON of a saved view that the UI is
            // loading from.
            CommandParameterDO filterDOParameter = request.Parameters.Where(c => c.Name == OperatorConstant.Param_FilterDO).FirstOrDefault();
            if (filterDOParameter != null)
            {
                jsFilterConfigDO = filterDOParameter.Value;
            }
            
            DataAccessor da = new DataAccessor();
            DataRequest<OperatorCertificationDDO> dataRequest = new DataRequest<OperatorCertificationDDO>();
            //Load the selected status from the status filter
            CommandParameterDO requestStatusParam = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Status).FirstOrDefault();
            if (requestStatusParam != null)
            {
                statusStr = requestStatusParam.Value;
            }

            //Load the filter order and the selected combobox values from the user profile
            IFilterMgr filterMgr = new FilterMgr();
            // Loads the user's profile combo filters. A Status filter takes the status chosen in
            // the request, and only filters with a non-null ItemValues go into the request.
            OperatorRecordFilterConfigDO cmbFilterConfigDO = filterMgr.LoadFilterConfig<OperatorRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.OperatorInquiry.ToString(), false);
            foreach (FilterDO combFilter in cmbFilterConfigDO.CombFilters)
            {
                if (combFilter.Name == "Status" && statusStr != null)
                {
                    combFilter.ItemValues = statusStr;
                }

                // ONLY add non-empty filter to the request for on-going data retrieval
                if (combFilter.ItemValues != null)
                {
                    List<BaseDO> filterList = new List<BaseDO> { combFilter};
                    dataRequest.FilterList.Add(filterList);
                }
            }
            
            {
                // add location filter into the data request
                OperatorFilterDef operatorFilter = new OperatorFilterDef();
                {
                    // The location filter is always added, even when the location text is empty.
                    FilterDO locationFilter = operatorFilter.LocationPKID;
                    locationFilter.ItemValues = location;
                    List<BaseDO> filterList = new List<BaseDO> { locationFilter};
                    dataRequest.FilterList.Add(filterList);
                }
                if (jsFilterConfigDO != null)
                {
                    //Add the filter setting to the data request if user is loading the data from its saved view
                    JavaScriptSerializer jsAgent = new JavaScriptSerializer();
                    // The saved view's filters are added on top of the profile filters. A saved
                    // view that holds any OperatorStatus filter sets isAllStatusY, even one whose
                    // value is "Status All".
                    OperatorRecordFilterConfigDO filterConfigDO = jsAgent.Deserialize<OperatorRecordFilterConfigDO>(jsFilterConfigDO);
                    foreach (var combFilter in filterConfigDO.CombFilters)
                    {
                        if (combFilter.Name == "OperatorStatus") {
                            isAllStatusY = true;
                        }
                        if (!(combFilter.Name == "OperatorStatus" && combFilter.ItemValues == "Status All"))
                            dataRequest.FilterList.Add(new List<BaseDO> { combFilter });
                    }
                }
                // Without an OperatorStatus filter from a saved view, a status value of "Y" is
                // added. With "Status All" in the view, no status filter is applied at all.
                if (!isAllStatusY) 
                {
                    FilterDO activeFilter = operatorFilter.OperatorStatus;
                    activeFilter.ItemValues = "Y";
                    dataRequest.FilterList.Add(new List<BaseDO> { activeFilter});
                }
                // Setup parameters for pageable fetch
                dataRequest.RequestedStartRowNum = 0;
                // Start row is (page - 1) * pageSize; page 3 with a page size of 50 starts at row
                // 100. Page 0 or less keeps row 0.
                if (page > 0)
                {
                    dataRequest.RequestedStartRowNum = (page - 1) * pageSize;
                }

                //Setup user info to the data request
                dataRequest.LoginName = request.LoginName;
                // The search runs as the request's login name.
                List<OperatorCertificationDDO> results =  da.Search<OperatorCertificationDDO>(dataRequest).ToList();
                // The SortedSet keeps a single row for each set of rows the comparer treats as
                // equal. The OrderByDescending below then replaces the set's own order with newest
                // CreateTime first.
                SortedSet<OperatorCertificationDDO> uniqueResult = new SortedSet<OperatorCertificationDDO>(results, new OperatorCertificateComparatorByID());
                List<OperatorDTO> operatorList = new List<OperatorDTO>();
                if (results != null && results.Count > 0)
                {
                   foreach (OperatorCertificationDDO record in  uniqueResult.OrderByDescending(c => c.CreateTime))
                   {
                        operatorList.Add(this._DDO2DTO(record));
                   }
                }
                return operatorList;
            }
        }

        /// <summary>
        /// Returns the user's profile combo filters together with the headers of the user's saved
        /// views, both for OperatorInquiry.
        /// </summary>
        public OperatorRecordFilterViewConfigDO getComboFilterConfig(string userID)
        {
            IFilterMgr filterMgr = new FilterMgr();
            OperatorRecordFilterViewConfigDO viewConfigDO = new OperatorRecordFilterViewConfigDO();
            viewConfigDO.FilterConfigDO = filterMgr.LoadFilterConfig<OperatorRecordFilterConfigDO>(userID, FilterMgr.FilterFunctonType.OperatorInquiry.ToString(), false);
            viewConfigDO.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.OperatorInquiry.ToString());

            return viewConfigDO;
        }

        /// <summary>
        /// Runs a search from filter JSON sent by the UI without saving it. It returns the rows
        /// together with the deserialized configuration, so the UI gets back the filters it sent.
        /// </summary>
        public object ApplyComboFilterConfigHandler(string userID, string location, string filterDO)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            OperatorRecordFilterConfigDO filterConfigDO = js.Deserialize<OperatorRecordFilterConfigDO>(filterDO);
            DataAccessor da = new DataAccessor();
            DataRequest<OperatorCertificationDDO> dataRequest = new DataRequest<OperatorCertificationDDO>();
            
            foreach (var combFilter in filterConfigDO.CombFilters)
            {
                if (!(combFilter.Name == "OperatorStatus" && combFilter.ItemValues == "Status All"))
                    dataRequest.FilterList.Add(new List<BaseDO> { combFilter });
            }
            {
                OperatorFilterDef operatorFilter = new OperatorFilterDef();
                FilterDO locationFilter = operatorFilter.LocationPKID;
                locationFilter.ItemValues = location;
                dataRequest.FilterList.Add(new List<BaseDO> { locationFilter});
                // The user ID is used as the login name for the search.
                dataRequest.LoginName = userID;
                List<OperatorCertificationDDO> results = da.Search<OperatorCertificationDDO>(dataRequest);
                // Same de-duplication and newest-first order as LoadGridData.
                SortedSet<OperatorCertificationDDO> uniqueResult = new SortedSet<OperatorCertificationDDO>(results, new OperatorCertificateComparatorByID());
                List<OperatorDTO> operatorList = new List<OperatorDTO>();
                if (results != null && results.Count > 0)
                {
                    foreach (OperatorCertificationDDO record in uniqueResult.OrderByDescending(c => c.CreateTime))
                    {
                        operatorList.Add(this._DDO2DTO(record));
                    }
                }

                OperatorRecordDTOandFilterConfigDTO recorDTOWithFilterConfigDO = new OperatorRecordDTOandFilterConfigDTO();
                recorDTOWithFilterConfigDO.filterConfigDO = filterConfigDO;
                recorDTOWithFilterConfigDO.testRecordDTOList = operatorList;
                return recorDTOWithFilterConfigDO;
            }
        }

        /// <summary>
        /// Saves the filter JSON as a named view for the user and then reloads the view headers, so
        /// the caller gets the updated list including the new view.
        /// </summary>
        public MyViewHeader[] SaveComboFilterConfigHandler(string userID, string viewName, string filterDO, bool AddtoAlert)
        {
            IFilterMgr filterMgr = new FilterMgr();
            JavaScriptSerializer js = new JavaScriptSerializer();
            OperatorRecordFilterConfigDO filterConfigDO = js.Deserialize<OperatorRecordFilterConfigDO>(filterDO);
            filterMgr.SaveMyView<OperatorRecordFilterConfigDO>(viewName, userID, FilterMgr.FilterFunctonType.OperatorInquiry.ToString(), filterConfigDO, AddtoAlert);
            return filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.OperatorInquiry.ToString());
        }

        /// <summary>
        /// Loads a saved view by name and runs its search. Only filters marked Display are applied,
        /// plus the global location when the view has one. It returns the rows together with the
        /// loaded configuration.
        /// </summary>
        public Object getFilterViewList(String userId, String filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();
            DataRequest<OperatorCertificationDDO> dataRequest = new DataRequest<OperatorCertificationDDO>();

            MyViewHeader header = new MyViewHeader();
            header.Name = filterViewName;
            header.Type = FilterMgr.FilterFunctonType.OperatorInquiry.ToString();
            header.UserID = userId;
            // The view is found by name, OperatorInquiry type and user ID, all three together.
            OperatorRecordFilterConfigDO filterConfigDO = filterMgr.LoadMyViewConfigDO<OperatorRecordFilterConfigDO>(header);

            // LoadFilterOutboundData receives a new list holding the view's filter objects; the
            // loop below reads filterConfigDO.CombFilters itself.
            filterMgr.LoadFilterOutboundData(filterConfigDO.CombFilters.ToList());
            foreach (FilterDO dispValue in filterConfigDO.CombFilters)
            {
                if (dispValue.Display)
                {
                    if (!(dispValue.Name == "OperatorStatus" && dispValue.ItemValues == "Status All"))
                        dataRequest.FilterList.Add(new List<BaseDO> { dispValue});
                }
            }
            // add the global location filter in the search condition
            if (filterConfigDO.GlobalLocation != null)
            {
                // The global location's ItemValues must hold a numeric location ID;
                // Convert.ToInt64 throws otherwise.
                long localGUID = Convert.ToInt64(filterConfigDO.GlobalLocation.ItemValues);
                var locType = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == localGUID).FirstOrDefault();
                if (locType != null)
                {
                    // When the location exists, its SequenceNum is copied onto the filter before
                    // the filter is added. When no location matches, the filter is still added
                    // with its stored SequenceNum.
                    filterConfigDO.GlobalLocation.SequenceNum = locType.SequenceNum;
                }
                dataRequest.FilterList.Add(new List<BaseDO> { filterConfigDO.GlobalLocation });
            }

            dataRequest.LoginName = userId;

            List<OperatorCertificationDDO> results = da.Search<OperatorCertificationDDO>(dataRequest);
            SortedSet<OperatorCertificationDDO> uniqueResult = new SortedSet<OperatorCertificationDDO>(results, new OperatorCertificateComparatorByID());
            List<OperatorDTO> operatorList = new List<OperatorDTO>();
            if (results != null && results.Count > 0)
            {
                foreach (OperatorCertificationDDO record in uniqueResult.OrderByDescending(c => c.CreateTime))
                {
                    operatorList.Add(this._DDO2DTO(record));
                }
            }

            OperatorRecordDTOandFilterConfigDTO recorDTOWithFilterConfigDO = new OperatorRecordDTOandFilterConfigDTO();
            recorDTOWithFilterConfigDO.filterConfigDO = filterConfigDO;
            recorDTOWithFilterConfigDO.testRecordDTOList = operatorList;
            return recorDTOWithFilterConfigDO;
        }

        /// <summary>
        /// Deletes the named view for the user and returns the remaining view headers so the UI can
        /// refresh its list.
        /// </summary>
        public MyViewHeader[] DeleteFilterViewHandler(string userId, string filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();
            string FuncType = FilterMgr.FilterFunctonType.OperatorInquiry.ToString();
            filterMgr.DeleteMyView(filterViewName, userId, FuncType);
            MyViewHeader[] outputObject = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.OperatorInquiry.ToString());
            return outputObject;
        }

        /// <summary>
        /// Maps each OperatorDO with DO2DTO and keeps the input order.
        /// </summary>
        private OperatorDTO[] _ConvertDO2DTO(List<OperatorDO> users)
        {
            List<OperatorDTO> resultList = new List<OperatorDTO>();
            foreach (OperatorDO user in users)
            {
                resultList.Add(DO2DTO(user));
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// This method will convert OperatorDO object to OperatorDTO data.
        /// </summary>
        /// <param name="user">OperatorDO object</param>
        /// <returns>OperatorDTO data</returns>
        public OperatorDTO DO2DTO(OperatorDO user)
        {

            // checkbox starts unchecked for every row.
            OperatorDTO dto = new OperatorDTO();
            dto.checkbox = false;

            dto.firstName = user.FirstName;
            dto.lastName = user.LastName;
            dto.OperatorID = user.Code;
            // An operator without a home location gets an empty location string, not null.
            dto.location = (user.HomeLocation == null) ? String.Empty : user.HomeLocation.Name;
            // Only the first role of the operator is shown. With no role, role keeps its default
            // value.
            RoleByOperatorDO ro = user.RoleByOperators.FirstOrDefault();
            if (ro != null)
            {
                dto.role = ro.Role.Name;
            }
            dto.email = user.Email;
            dto.lockout = user.Lockout.ToString();
            dto.active = user.Active;
            dto.id = user.ID.ToString();
            // A null Certifications collection is treated as empty, so such an operator is
            // reported as certified.
            ICollection<CertificationDO> tmp = user.Certifications == null ? new List<CertificationDO>() : user.Certifications;
            List<CertificateDTO> avail = new List<CertificateDTO>();
            bool isCertified = true;
            List<CertificateDTO> certifications = new List<CertificateDTO>();
            foreach (CertificationDO c in tmp)
            {
                CertificateDTO cert = new CertificateDTO();
                cert.DeviceModelName = c.DeviceModel.Name;
                cert.StartDate = c.StartDate.ToString();
                cert.ExpiredDate = c.ExpirationDate.ToString();
                // A certificate whose expiration time is now or earlier counts as expired. One
                // expired certificate makes the whole operator uncertified, even if others are
                // active.
                if (c.ExpirationDate <= DateTime.Now)
                {
                    cert.Status = "Expired";
                    isCertified = false;
                }
                else
                {
                    cert.Status = "active";
                }
                cert.CertificationMethod = c.CertMethod;
                cert.InitialCertificationDate = c.OriginalCertDate.ToString();
                certifications.Add(cert);
            }

            // certified and alert always disagree. With two certificates, one of them expired,
            // certified is "No" and alert is "true". With no certificates, certified is "Yes" and
            // alert is "false".
            dto.certified = isCertified ? "Yes" : "No";
            dto.alert = isCertified ? "false" : "true";
            dto.certificates = certifications.ToArray();
            dto.checkbox = false;
            return dto;
        }

        /// <summary>
        /// Maps one search row to a grid DTO. Unlike DO2DTO, alert takes the row's Status directly
        /// and no certificate list is built.
        /// </summary>
        private OperatorDTO _DDO2DTO(OperatorCertificationDDO record)
        {
            OperatorDTO operatorDTO = new OperatorDTO();
            operatorDTO.firstName = record.FirstName;
            operatorDTO.id = record.ID.ToString();
            operatorDTO.OperatorPKID = record.OperatorPKID;
            operatorDTO.lastName = record.LastName;
            // OperatorID is passed through HTMLTagEncoder.Encode before it reaches the grid; the
            // name and email fields are copied as they are.
            operatorDTO.OperatorID = HTMLTagEncoder.Encode(record.OperatorID);
            // A location stored as the literal "Unassigned" is replaced with
            // CommonLabelConstants.Unassigned; any other location text is copied unchanged.
            operatorDTO.location = record.Location == "Unassigned" ? CommonLabelConstants.Unassigned : record.Location;
            operatorDTO.email = record.Email;

            operatorDTO.lockout = record.Lockout.ToString();
            operatorDTO.alert = record.Status;
            operatorDTO.active = record.Active;
            string expiratoinDate = String.Empty;
            // A null expiration date becomes an empty string, not null.
            if (record.ExpirationDate != null)
            {
                expiratoinDate = record.ExpirationDate.ToString();
            }

            operatorDTO.expirationDate = expiratoinDate;
            // The label is built by SvgMgr from the row's LabelUIID.
            operatorDTO.Label = SvgMgr.ComposeSVGLabel(record.LabelUIID);

            return operatorDTO;
        }

        /// <summary>
        /// Load operators from following sources:
        ///   1. Saved filter view of the user
        ///   2. Global location (if present)
        /// </summary>
        /// <param name="userId">String</param>
        /// <param name="FuncType">String</param>
        /// <param name="Name">String</param>
        /// <param name="dataContainer">OperatorContentData</param>
        /// <returns>List of OperatorDTO</returns>
        public List<OperatorDTO> LoadUserDefinedGridData(
            string userId,
            string FuncType,
            string Name,
            OperatorContentData dataContainer)
        {
            // Works like getFilterViewList but takes the function type from the caller and returns
            // only the rows. The loaded configuration is handed back through dataContainer.
            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();

            DataRequest<OperatorCertificationDDO> dataRequest = new DataRequest<OperatorCertificationDDO>();

            MyViewHeader header = new MyViewHeader();
            header.Name = Name;
            header.Type = FuncType;
            header.UserID = userId;
            // A view that cannot be found would leave filterDO without a usable configuration, and
            // the next line reads its CombFilters.
            OperatorRecordFilterConfigDO filterDO = (OperatorRecordFilterConfigDO)filterMgr.LoadMyViewConfigDO<OperatorRecordFilterConfigDO>(header);

            filterMgr.LoadFilterOutboundData(filterDO.CombFilters.ToList());
            foreach (FilterDO dispValue in filterDO.CombFilters)
            {
                if (dispValue.Display)
                {
                    if (!(dispValue.Name == "OperatorStatus" && dispValue.ItemValues == "Status All"))
                        dataRequest.FilterList.Add(new List<BaseDO> { dispValue} );
                }
            }
            // add the global location filter in the search condition
            if (filterDO.GlobalLocation != null)
            {
                long localGUID = Convert.ToInt64(filterDO.GlobalLocation.ItemValues);
                var locType = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == localGUID).FirstOrDefault();
                if (locType != null)
                {
                    filterDO.GlobalLocation.SequenceNum = locType.SequenceNum;
                }
                dataRequest.FilterList.Add(new List<BaseDO> { filterDO.GlobalLocation});
            }

            dataRequest.LoginName = userId;


            List<OperatorCertificationDDO> results = da.Search<OperatorCertificationDDO>(dataRequest);
            List<OperatorDTO> operatorList = new List<OperatorDTO>();
            if (results != null && results.Count > 0)
            {
                // Here the set is only built when rows exist; the de-duplication and newest-first
                // order match the other searches.
                SortedSet<OperatorCertificationDDO> uniqueResult = new SortedSet<OperatorCertificationDDO>(results, new OperatorCertificateComparatorByID());
                foreach (OperatorCertificationDDO record in uniqueResult.OrderByDescending(c => c.CreateTime))
                {
                    OperatorDTO operatorDTO = new OperatorDTO();
                    operatorDTO = _DDO2DTO(record);

                    operatorList.Add(operatorDTO);
                }
            }

            // The loaded configuration is stored on the container even when the search finds no
            // rows.
            dataContainer.SavedFilterConfigDO = filterDO;
            return operatorList;
        }

        
    }
}
