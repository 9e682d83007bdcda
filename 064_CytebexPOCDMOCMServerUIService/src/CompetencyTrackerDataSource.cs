/*
 * Serves the competency tracker screens. It reads paging, location and combo-filter values from a
 * request or from a saved view, builds a DataRequest filter list, and searches OCMOprCmpTrackerDDO
 * rows through a DataAccessor. A chosen criteria is applied afterwards in memory, at operator
 * level. The rows then go to the shared TrackerMgr, which adds status or groups them. Saved views
 * are handled through FilterMgr. The write paths record manual competency events, assign profiles
 * and certify groups of operators, and log audit trails through AuditTrailMgr. In SaveGrpCertify,
 * SetTrackersByTrackerIDs must run on the tracker manager before SelectedGroupedTrackers is read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Data.Objects;
using Cytebex.POC.DM;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;

using FilterConstants = Cytebex.POC.DM.TemplateService.FilterConstants;
using RefDataUtil = Cytebex.POC.DM.TemplateService.RefDataUtil;
using CommonBusinessLabel = Cytebex.POC.DM.TemplateService.CommonBusinessLabel;

namespace Cytebex.POC.DM.OCMServerUIService
{    
    /// <summary>
    /// CompetencyTrackerData
    /// </summary>
    public class CompetencyTrackerDataSource
    {        
        /// <summary>
        /// Audit manager shared by _SaveAuditTrail and SaveGrpOprCmpTrackerData.
        /// SaveAuditTrailForUpdate creates its own local manager with the same name, which hides
        /// this field inside that method.
        /// </summary>
        private AudiTrailMgmt.AuditTrailMgr auditMgr;

        /// <summary>
        /// Tracker manager kept for the whole life of this object and shared by every method. Some
        /// calls leave state on it, such as the selection that SaveGrpCertify reads back through
        /// SelectedGroupedTrackers. Its database is released only through CloseDb.
        /// </summary>
        private TrackerMgr _trackerMgr;


        /// <summary>
        /// Initialize a new instance of the <see cref="CompetencyTrackerDataSource" /> class.        
        /// </summary>
        public CompetencyTrackerDataSource()
        {

            // Both managers are created here, so every method can use them without checking for
            // null first.
            auditMgr = new AudiTrailMgmt.AuditTrailMgr();
            _trackerMgr = new TrackerMgr();
        }        


        /// <summary>
        /// Closes only the tracker manager's database. The DataAccessor instances that methods open
        /// in using blocks are disposed there, on their own.
        /// </summary>
        public void CloseDb()
        {
            // The null check leaves CloseDb harmless even though the constructor always sets the
            // field.
            if (_trackerMgr != null)
            {
                _trackerMgr.CloseDb();
            }
        }


        /// <summary>
        /// Load competency tracker list by user id
        /// </summary>
        /// <param name="request">Used for deriving the User Id of currently logged user</param>
        /// <returns></returns>
        public IList<CompetencyTrackerDTO> LoadGridData(RequestDO request)
        {
            // Paging
            // Select  all the rows from the table and 
            // fetch respective rows depending on the page number                       
            int currentPage = 1;
            // Each parameter is looked up by name, and the first match wins. A missing parameter
            // keeps the default. A value that is not numeric makes Int32.Parse throw a
            // FormatException.
            CommandParameterDO currentPageparam = request.Parameters.Where(n => n.Name == CommomPageParameters.CurrentPage).FirstOrDefault();
            if (currentPageparam != null)
            {
                currentPage = Int32.Parse(currentPageparam.Value);
            }

            // Rows per page when the request gives no NumberPerPage parameter. The value is used
            // only to compute the start row further down.
            int pageSize = 500;
            CommandParameterDO numberPerPage = request.Parameters.Where(n => n.Name == CommomPageParameters.NumberPerPage).FirstOrDefault();
            if (numberPerPage != null)
            {
                pageSize = Int32.Parse(numberPerPage.Value);
            }

            string userId = string.Empty;
            CommandParameterDO userIDparam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIDparam != null)
            {
                userId = userIDparam.Value;
            }

            // The location id stays an empty string when absent, and an empty string adds no
            // location filter.
            string location = string.Empty;
            CommandParameterDO locationIDparam = request.Parameters.Where(n => n.Name == CommomPageParameters.LocationID).FirstOrDefault();
            if (locationIDparam != null)
            {
                location = locationIDparam.Value;
            }

            // Holds the JSON text of the combo filter config. It stays null when the parameter is
            // missing, and the default device model filter is used instead.
            string filterDO = null;
            CommandParameterDO filter = request.Parameters.Where(c => c.Name == CommomPageParameters.FilterDO).FirstOrDefault();
            if (filter != null)
            {
                filterDO = filter.Value;
            }

            // FilterList holds lists of BaseDO. Each filter added below goes in as its own
            // single-element list.
            DataRequest<OCMOprCmpTrackerDDO> datarequest = new DataRequest<OCMOprCmpTrackerDDO>();
            if (!string.IsNullOrEmpty(location))
            {
                // Takes the LocationPKID filter from the filter definition and gives it the raw
                // location string as its value.
                CompetencyTrackerFilterDef filterDef = new CompetencyTrackerFilterDef();
                FilterDO locFilter = filterDef.LocationPKID;
                locFilter.ItemValues = location;
                datarequest.FilterList.Add(new List<BaseDO>() { locFilter });
            }           

            // -1 means no criteria was chosen. Only a positive id triggers the in-memory narrowing
            // after the search.
            long selectedCriteriaId = -1;
            if (filter != null)  //criteria filter
            {
                // deserialize filter criteria config json
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // JavaScriptSerializer maps the JSON onto the config object. Malformed JSON throws
                // here, before any search is made.
                CompetencyTrackerFilterConfigDO config = serializer.Deserialize<CompetencyTrackerFilterConfigDO>(filterDO);

                // Adds every displayed combo filter to the request. The criteria id is returned
                // separately instead of being added, because it is applied after the search.
                selectedCriteriaId = _ConstructComboFilter(datarequest, config);
            }
            else //do not filter critieriaPKID            
            {
                    // Without a combo filter, results are limited to the default device model from
                    // OCMCommonMgr.
                    long defaultDeviceModelId = OCMCommonMgr.DefaultDeviceModelId;
                    FilterDO dmFilterDO = new FilterDO()
                                              {
                                                  Name = "DeviceModelPKID",
                                                  Description = "DeviceModelPKID",
                                                  ItemValues = defaultDeviceModelId.ToString()
                                              };
                    // As with the location filter, the device model filter is wrapped in its own
                    // list.
                    datarequest.FilterList.Add(new List<BaseDO>() { dmFilterDO });
            }

            // The row id start with 0
            datarequest.RequestedStartRowNum = 0;

            // The page number start with 1
            if (currentPage > 0)
            {
                // Pages are 1-based and rows are 0-based. For example, page 3 with 500 per page
                // gives start row (3-1)*500 = 1000. A page of 0 or below leaves the start at row
                // 0.
                datarequest.RequestedStartRowNum = (currentPage - 1) * pageSize;
            }
            // The login name comes from the request. _GetFilterResult instead sets LoginName from
            // its userId argument.
            datarequest.LoginName = request.LoginName;

            IList<CompetencyTrackerDTO> list = null;
            using (var myDataAccessor = new DataAccessor())
            {
                // The search runs with every filter gathered above except the criteria id.
                var cmpTrackers = myDataAccessor.Search<OCMOprCmpTrackerDDO>(datarequest);

                if (selectedCriteriaId > 0) //criteria filter (group by criteria)
                {
                    // Finds every operator that has at least one row for the chosen criteria. For
                    // example, operator A has rows for criteria 5 and 7 and operator B has one row
                    // for 7. Choosing 5 keeps both of A's rows and drops B entirely.
                    var oprWithCriteria =
                        cmpTrackers.Where(n => n.CriteriaPKID == selectedCriteriaId).Select(n => n.OperatorPKID).Distinct().ToList();

                    // All rows of the matching operators are kept, not only the rows for that
                    // criteria.
                    cmpTrackers = cmpTrackers.Where(n => oprWithCriteria.Contains(n.OperatorPKID)).ToList();
                }

                // TrackerMgr turns the rows into DTOs with status. Here they are sorted newest
                // UpdateTime first.
                list = _trackerMgr.GetTrackersWithStatus(cmpTrackers).OrderByDescending(n => n.UpdateTime).ToList();

            }
            // Returned after the using block has disposed the accessor, so the list is already
            // fully built.
            return list;
        }

        public IList<CompetencyTrackerDTO> LoadUserDefinedGridData(string userId, string funcType, string Name, TrackerContentData dataContainer)
        {
            var _filterMgr = new FilterMgr();
            var datarequest = new DataRequest<OCMOprCmpTrackerDDO>();
            // Loads the named saved view and runs its filters through GetFilterViewList. funcType
            // is used as the view's type.
            var resultObj = GetFilterViewList(userId, funcType, Name);
            // Hands the loaded config back through dataContainer, so the caller can show which
            // filters produced the rows.
            dataContainer.SavedFilterConfigDO = resultObj.filterConfigDO;
            return resultObj.testRecordDTOList;
        }
        
        #region Assign Profile to Operators
        
        /// <summary>
        /// LoadOperatorsByProfileID
        /// </summary>        
        /// <param name="profileId">profileId</param>
        /// <returns>IList<OperatorRefDTO></returns>     
        internal IList<OperatorRefDTO> LoadOperatorsByProfileID(long profileId)
        {
            // Searches with an empty request, so no filter is applied at the data layer. The
            // profile match is done in memory below.
            IList<OperatorRefDTO> retList = null;
            using (var myDataAccessor = new DataAccessor())
            {
                DataRequest<OCMOprCmpTrackerDDO> datarequest = new DataRequest<OCMOprCmpTrackerDDO>();

                List<OCMOprCmpTrackerDDO> trackers = myDataAccessor.Search<OCMOprCmpTrackerDDO>(datarequest);

                IEnumerable<OCMOprCmpTrackerDDO> sel_tracker = trackers.Where(n => n.ProfilePKID == profileId);

                // Grouping on operator id, operator name, location id and location name lists an
                // operator once even when several of that operator's trackers use this profile.
                // The location name serves as both name and display name of HomeDepartment.
                retList =
                sel_tracker
                    .GroupBy(t => new { t.OperatorID, t.OperatorName, t.LocationPKID, t.LocationName })
                    .Select(n => new OperatorRefDTO()
                    {
                        OperatorID = n.Key.OperatorID,
                        OperatorName = n.Key.OperatorName,
                        HomeDepartment = TemplateService.RefDataUtil.CreateReferenceDTO(n.Key.LocationPKID, n.Key.LocationName, n.Key.LocationName)
                    })
                    .ToList();
            }
            return retList;
        }
        
        /// <summary>
        /// _write audit trails
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="oprTracker"></param>
        private void _SaveAuditTrail(string userId, AuditTrailEventName eventName, CompetencyTrackerStatusDTO oprTrackerStatus)
        {
            // Builds the description as "OperatorName : ProfileDisplayName". CompetencyProfile
            // must be set on the status DTO.
            string description = string.Format("{0} : {1}", oprTrackerStatus.OperatorName, oprTrackerStatus.CompetencyProfile.DisplayName);
            string additionalInfo = OCMLabel.OCM.Tracker_EditOprCompetencyCriteria;
            // A null userId falls back to the current login user. The record is keyed by the
            // tracker status ID.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.AddSubCatgoryToCriteriaFromExisting,
                        eventName,
                        false,
                        userId == null ? UserServerUIService.UserRoleMgr.GetCurrentLoginUserID() : userId,
                        oprTrackerStatus.ID,
                        description,
                        additionalInfo
                        );
        }

        #endregion
        #region GroupTrackerCreditEdit

        /// <summary>
        /// Compares the caller's snapshot of a criteria with a fresh load from the database.
        /// Because it reloads, it records only changes that were already saved, so call it after
        /// the save.
        /// </summary>
        internal void SaveAuditTrailForUpdate(string userId, CompetencyCriteriaDetailDTO oldCriteriaDTO)
        {
            var auditMgr = new AudiTrailMgmt.AuditTrailMgr();
            List<DetailInfoDTO> auditList = new List<DetailInfoDTO>();

            CompetencyCriteriaDetailDTO newCriteriaDTO = null;
            using (var myDA = new DataAccessor())
            {
                // OverwriteChanges makes the query return database values rather than objects
                // already cached in the context.
                OCMCriteriaDO criteriaDO = myDA.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == oldCriteriaDTO.ID).FirstOrDefault();
                newCriteriaDTO = CompetencyCriteriaConverter.DOtoDTODetail(criteriaDO);
            }

            // Only attributes of the reloaded criteria are walked. A new attribute is logged with
            // an empty old value. An attribute present only in the old snapshot produces no entry.
            foreach (var att in newCriteriaDTO.Elements)
            {
                CompetencyCriteriaAttributeDTO oldAttDTO = oldCriteriaDTO.Elements.FirstOrDefault(n => n.AttributeID == att.AttributeID);
                if (oldAttDTO == null)
                {
                    auditList.Add(auditMgr.ConstructDetailDTO(GlobalMgr.Localize(att.DisplayName), string.Empty, att.Value));
                }
                else
                {
                    // An entry is added only when HasUpdateOldToNew reports a difference between
                    // the old and new values.
                    if (auditMgr.HasUpdateOldToNew(oldAttDTO.Value, att.Value))
                        auditList.Add(auditMgr.ConstructDetailDTO(GlobalMgr.Localize(att.DisplayName), oldAttDTO.Value, att.Value));
                }
            }

            // The criteria description is compared the same way, under the common Description
            // label.
            if (auditMgr.HasUpdateOldToNew(oldCriteriaDTO.Description, newCriteriaDTO.Description))
                auditList.Add(auditMgr.ConstructDetailDTO(CommonBusinessLabel.Description, oldCriteriaDTO.Description, newCriteriaDTO.Description));

            // The summary joins display name, version, category and subcategory display names with
            // spaces. Category and SubCategory must be set on the reloaded DTO.
            string infoAttribute = string.Format("{0} {1} {2} {3}", newCriteriaDTO.DisplayName, newCriteriaDTO.Version, newCriteriaDTO.Category.DisplayName, newCriteriaDTO.SubCategory.DisplayName);

            // All collected differences are saved as the detail list of a single audit record for
            // the criteria.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.OCM_Criteria, AuditTrailEventName.OCM_CriteriaManualAssign, false,
                 userId == null ? UserServerUIService.UserRoleMgr.GetCurrentLoginUserID() : userId,
                 newCriteriaDTO.ID.ToString(), infoAttribute, auditList);
        }

        /// <summary>
        /// GetOprCompetencyStatusById
        /// </summary>        
        /// <param name="Id">Id</param>
        internal CompetencyTrackerStatusDTO GetOprCompetencyStatusById(string Id)
        {
            // Delegates to the shared tracker manager.
            return _trackerMgr.GetOprCompetencyStatusById(Id);
        }
        /// <summary>
        /// Get Operator Competency Events By Id
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        internal CompetencyTrackerStatusDTO GetOprCompetencyEventsById(string Id)
        {
            // Delegates to the shared tracker manager, which loads the events for the tracker.
            CompetencyTrackerStatusDTO retVal = _trackerMgr.GetOprCompetencyEventsById(Id);
            return retVal;
        }
        
        /// <summary>
        /// LoadDetailsByID
        /// </summary>
        /// <param name="trackerId">trackerId</param>
        /// <returns></returns>
        internal CompetencyTrackerDTO LoadDetailsByID(string trackerId)
        {
            CompetencyTrackerDTO retVal = null;
            // Loads the tracker's ungrouped rows and converts them with status. FirstOrDefault
            // returns null when no row matches.
            IList<OCMOprCmpTrackerDDO> trackers = _trackerMgr.GetUnGroupedOprCmpTrackerDDOsWithId(trackerId);
            retVal = _trackerMgr.GetTrackersWithStatus(trackers).FirstOrDefault();

            return retVal;
        }

        #endregion

        #region Filter & User definition

        /// <summary>
        /// apply combo filter config
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="location"></param>
        /// <param name="filterDO"></param>
        /// <returns></returns>
        internal FilterTrackerResultDTO ApplyComboFilterConfig(string userId, string location, string filterDO)
        {
            // Deserializes the JSON config and runs it. Unlike LoadGridData, the result is grouped
            // and has no paging offset.
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            CompetencyTrackerFilterConfigDO config = serializer.Deserialize<CompetencyTrackerFilterConfigDO>(filterDO);

            FilterTrackerResultDTO result = _GetFilterResult(userId, location, config);

            return result;
        }


        #region Convert Combo filter config to DataRequest

        /// <summary>
        /// Walks every combo filter and changes the config in place. A filter with Display false is
        /// skipped. When several criteria filters appear, the last one wins. A criteria value that
        /// does not parse sets the id to 0, and 0 triggers no narrowing.
        /// </summary>
        private long _ConstructComboFilter(DataRequest<OCMOprCmpTrackerDDO> datarequest, CompetencyTrackerFilterConfigDO config)
        {
            long criteriaId = -1;
            foreach (FilterDO filter in config.CombFilters)
            {
                // The rewrite changes the FilterDO inside the config itself, so a config later
                // returned as filterConfigDO carries the blank value.
                if (filter.Name == FilterConstants.OCM_Filter_ProfilePKID
                    && filter.ItemValues == FilterConstants.OCM_Filter_Unassigned)
                {
                    //When "combo filter Assigned Profile", change "filter value" from onlyUserDefinedValues(-1) to onlyBlankValue;
                    filter.DataType = FilterDataType.String;
                    filter.ItemValues = String.Empty;
                }

                if (filter.Name == FilterConstants.OCM_Filter_CriteriaPKID) //criteria filter
                {
                    // The criteria filter is never added to the request. It is applied by operator
                    // after the search.
                    long.TryParse(filter.ItemValues, out criteriaId);
                }
                else if(filter.Display)
                {                    
                    // Only filters marked for display reach the data request.
                    datarequest.FilterList.Add(new List<BaseDO>() { filter });
                }
            }
            // The result stays -1 when the config has no criteria filter.
            return criteriaId;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="location"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private FilterTrackerResultDTO _GetFilterResult(string userId, string location, CompetencyTrackerFilterConfigDO config)
        {
            // A fresh accessor is created for each call to search with.
            var myDataAccessor = new DataAccessor();
            DataRequest<OCMOprCmpTrackerDDO> datarequest = new DataRequest<OCMOprCmpTrackerDDO>();

            // The combo filters go in first. The location filter, when present, is added after
            // them.
            long selectedCriteriaId = _ConstructComboFilter(datarequest, config);

            // Location filtering depends only on GlobalLocation being set in the config. The value
            // used is the location argument, which GetFilterViewList takes from
            // GlobalLocation.ItemValues.
            if (config.GlobalLocation != null)
            {
                CompetencyTrackerFilterDef filterDef = new CompetencyTrackerFilterDef();
                FilterDO locFilter = filterDef.LocationPKID;
                locFilter.ItemValues = location;
                datarequest.FilterList.Add(new List<BaseDO>() { locFilter });
            }

            // LoginName is the userId passed in here, not a login name taken from a request.
            datarequest.LoginName = userId;

            // No start row is set, so the whole filtered result is returned.
            var trackers = myDataAccessor.Search<OCMOprCmpTrackerDDO>(datarequest);

            if (selectedCriteriaId > 0) //criteria filter
            {
                // Same operator-level narrowing as in LoadGridData. Operators with any row for the
                // criteria keep all of their rows.
                var oprWithCriteria = trackers.Where(n => n.CriteriaPKID == selectedCriteriaId).Select(n => n.OperatorPKID).Distinct().ToList();
                trackers = trackers.Where(n => oprWithCriteria.Contains(n.OperatorPKID)).ToList();
            }

            FilterTrackerResultDTO result = new FilterTrackerResultDTO();
            // The config, including any in-place changes from _ConstructComboFilter, is returned
            // alongside the rows.
            result.filterConfigDO = config;
            
            // Credits are updated on the same list just before it is grouped.
            _trackerMgr.UpdateTrackersCredits(trackers);
            // The result is grouped by TrackerMgr, unlike LoadGridData, which returns one DTO per
            // row.
            result.testRecordDTOList = _trackerMgr.GroupCmpTrackers(trackers);

            return result;
        }

        #endregion

        /// <summary>
        /// GetComboFilterConfig
        /// </summary>
        /// <returns></returns>
        internal CompetencyTrackerFilterViewConfigDO GetComboFilterConfig(string userId)
        {
            // Returns the user's combo filter config for the OCM_Tracker function together with
            // that user's saved view headers. The false flag is passed as is to LoadFilterConfig.
            IFilterMgr filterMgr = new FilterMgr();

            CompetencyTrackerFilterViewConfigDO result = new CompetencyTrackerFilterViewConfigDO();

            CompetencyTrackerFilterConfigDO comboFilterConfig = filterMgr.LoadFilterConfig<CompetencyTrackerFilterConfigDO>(
                userId,
                FilterMgr.FilterFunctonType.OCM_Tracker.ToString(), 
                false);
            result.FilterConfigDO = comboFilterConfig;

            // View headers are loaded for the same user and function type, so the UI can list
            // saved views next to the current filter.
            MyViewHeader[] headers = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.OCM_Tracker.ToString());
            result.FilterViewConfigDO = headers;

            return result;
        }

        /// <summary>
        /// SaveComboFilterConfigHandler
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="filterDO"></param>
        public MyViewHeader[] SaveComboFilterConfigHandler(String userID, String viewName, string filterDO, bool AddtoAlert)
        {
            // Deserializes the posted JSON, saves it as a named view for OCM_Tracker, then reloads
            // the headers. The returned list already includes the saved view.
            IFilterMgr filterMgr = new FilterMgr();
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            CompetencyTrackerFilterConfigDO configDo = serializer.Deserialize<CompetencyTrackerFilterConfigDO>(filterDO);

            // AddtoAlert is passed straight through to SaveMyView.
            filterMgr.SaveMyView<CompetencyTrackerFilterConfigDO>(viewName,
                userID,
                FilterMgr.FilterFunctonType.OCM_Tracker.ToString(),
               configDo, AddtoAlert);

            MyViewHeader[] myViews = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.OCM_Tracker.ToString());
           
            return myViews;
        }

        /// <summary>
        /// LoadOperatorFilterValue
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="FuncName"></param>
        /// <param name="filterViewName"></param>
        /// <returns></returns>
        public FilterTrackerResultDTO GetFilterViewList(string userId, string FuncName, string filterViewName)
        {            
            // Loads a saved view by name, type and user, fills in its lookup values, sets the
            // location's sequence number, then runs it through _GetFilterResult.
            var _filterMgr = new FilterMgr();
            
            // FuncName becomes the view type, so callers must pass the same type string the view
            // was saved under.
            MyViewHeader headerDO = new MyViewHeader
            {
                Name = filterViewName,
                Type = FuncName,
                UserID = userId,
            };

            // generic method for LoadMyViewConfigDO
            CompetencyTrackerFilterConfigDO filterConfigDO = _filterMgr.LoadMyViewConfigDO<CompetencyTrackerFilterConfigDO>(headerDO);

            //load search item's value from Database
            _filterMgr.LoadFilterOutboundData(filterConfigDO.CombFilters.ToList<FilterDO>());

            // GlobalLocation.ItemValues must be numeric, or Convert.ToInt64 throws. When no
            // LocationDO matches, SequenceNum is left unchanged.
            if (filterConfigDO.GlobalLocation != null)
            {
                long locID = Convert.ToInt64(filterConfigDO.GlobalLocation.ItemValues);
                LocationDO location = null;
                using (var myDataAccessor = new DataAccessor())
                {
                    location = myDataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                }
                if (location != null)
                {
                    filterConfigDO.GlobalLocation.SequenceNum = location.SequenceNum;
                }
            }
            
            // Passes null when there is no global location. _GetFilterResult adds a location
            // filter only when GlobalLocation is set, so the null is never used.
            string globalLocation = filterConfigDO.GlobalLocation != null ? filterConfigDO.GlobalLocation.ItemValues : null;
            return _GetFilterResult(userId, globalLocation, filterConfigDO);
            
        }

        /// <summary>
        /// DeleteSavedComboFilter
        /// </summary>
        /// <param name="FuncName"></param>
        /// <param name="filterViewName"></param>
        /// <returns></returns>
        public MyViewHeader[] DeleteSavedComboFilter(string userId, string filterViewName)
        {
            // Deletion is always scoped to the OCM_Tracker function type. The headers that remain
            // are returned to refresh the UI list.
            var _filterMgr = new FilterMgr();
            String FuncName = FilterMgr.FilterFunctonType.OCM_Tracker.ToString();

            _filterMgr.DeleteMyView(filterViewName, userId, FuncName);
            
            MyViewHeader[] myViews = _filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.OCM_Tracker.ToString());

            return myViews;
        }
        #endregion

        #region CombineActions

        #region  AssignProfileToOpr

        /// <summary>
        ///     _GetAssignProfileToOprEditorContent
        /// </summary>                
        internal CmpProfileToOprContentData GetAssignProfileToOprEditorContent(long deviceModelPKID)
        {
            // Builds the editor content: profiles of the device model sorted by name, then a -1
            // "DepartmentDefault" entry, then the device model reference.
            CmpProfileToOprContentData retVal = new CmpProfileToOprContentData();

            using (var myDataAccessor = new DataAccessor())
            {
                IEnumerable<OCMProfileDO> profileList = myDataAccessor.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges)
                                                .Where(n => n.DeviceModelPKID == deviceModelPKID);

                var deviceModelDO = myDataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                            .Where(n => n.ID == deviceModelPKID).FirstOrDefault();                

                retVal.ProfileList =
                    profileList
                    .Select(n => RefDataUtil.CreateReferenceDTO(n.ID, n.Name, n.Name)).OrderBy(c => c.DisplayName).ToList();

                // Added after sorting, so the department default entry always comes last. Its -1
                // id is what SaveUserAssignedProfileToOprs checks.
                retVal.ProfileList.Add(new ReferenceDataDTO()
                {
                    ID = -1,
                    Name = "DepartmentDefault",
                    DisplayName = OCMLabel.OCM.Department_Default
                });
                retVal.DeviceModel = RefDataUtil.CreateReferenceDTO(deviceModelDO.ID, deviceModelDO.Name, deviceModelDO.Description);
                // TrackerIds starts null here and is filled in before the content is sent back to
                // SaveUserAssignedProfileToOprs.
                retVal.TrackerIds = null;
            }

            return retVal;
        }

        /// <summary>
        /// _SaveUserAssignedProfileToOprs
        /// </summary>
        /// <param name="grpAssignProfileToOpr">CmpProfileToOprContentData</param>
        /// <returns>ValidationResult</returns>
        internal ValidationResult SaveUserAssignedProfileToOprs(string userId, CmpProfileToOprContentData grpAssignProfileToOpr)
        {
            // Validates the profile id, then saves either the department default (id -1) or the
            // given profile for all listed trackers.
            ValidationResult retVal = new ValidationResult();

            // IsExisting records any error in retVal, and Invalid is checked right after so
            // nothing is saved on failure.
            ProfileValidator.IsExisting(grpAssignProfileToOpr.ProfileId, retVal);
            if (retVal.Invalid)
            {
                return retVal;
            }

            OCMProfileDO profileDO = null;
            if (grpAssignProfileToOpr.ProfileId == -1)
            {
                // To department default profile
                _trackerMgr.SaveDDProfileToOprsByTrackerIds(userId, grpAssignProfileToOpr.TrackerIds, grpAssignProfileToOpr.DeviceModel.ID,
                    AuditTrailEventName.OCM_GroupAssignProfileToOperator);
            }
            else
            {
               profileDO = _trackerMgr.GetOcmProfileById(grpAssignProfileToOpr.ProfileId);

               // When the profile is not found, nothing is saved and retVal is returned as it
               // stands. Otherwise CertPhase must match a CertificationPhase name, or Enum.Parse
               // throws.
               if (profileDO != null)
               {
                   // To specified profile
                   _trackerMgr.SaveProfileToOprsByTrackerIds(TrackerProfileSource.UserAssigned,
                                                            (CertificationPhase)Enum.Parse(typeof(CertificationPhase), profileDO.CertPhase),
                                                            userId,
                                                            grpAssignProfileToOpr.TrackerIds,
                                                            grpAssignProfileToOpr.ProfileId,
                                                            grpAssignProfileToOpr.DeviceModel.ID,                                                            
                                                            AuditTrailEventName.OCM_GroupAssignProfileToOperator);
               }
            }
            return retVal;
        }

        #endregion

        #region  Manual Competency Assignment

        /// <summary>
        /// Turns each element in NotCreditElements that has a credit time and status into a manual
        /// operator event. The events are saved in one batch, then an audit record is written and
        /// the operator is re-certified.
        /// </summary>
        internal ValidationResult SaveSingleOprCmpTracker(string userId, CompetencyTrackerStatusDTO oprTrackerStatus)
        {
            ValidationResult retVal = new ValidationResult();

            List<BaseDO> list = new List<BaseDO>(); 

            using (var myDataAccessor = new DataAccessor())
            {
                // The manual-event category is loaded once and shared by every event created
                // below.
                OCMCriteriaCategoryDO category = myDataAccessor.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.Code == EventDataSource.ManualEvent).FirstOrDefault();
                //“credit” an event for every criteria subCate in OprTrackerStatus even it doesn’t have credit time“Creditime and status
                foreach (CmpTrackerCriteriaDTO cri in oprTrackerStatus.NotCreditElements)
                {
                    // Elements without a credited time or with an empty status are skipped. A null
                    // status is not equal to string.Empty and passes this check.
                    if (cri.CreditedTime != null && cri.Status != string.Empty)
                    {
                        OCMOperatorEventDO opEvent = new OCMOperatorEventDO();
                        opEvent.OperatorPKID = oprTrackerStatus.OperatorRef.ID;
                        opEvent.DeviceModelPKID = oprTrackerStatus.DeviceModel.ID;
                        opEvent.CriteriaCategoryPKID = category.ID;
                        opEvent.CriteriaSubCategoryPKID = cri.SubCategory.ID;
                        opEvent.CriteriaSubCategoryCode = cri.SubCategory.Name;
                        opEvent.OperatorID = oprTrackerStatus.OperatorID;
                        opEvent.CreatorID = userId;
                        opEvent.CreatorName = cri.SuperUser;
                        // CreateTime records when the event was created, while EventTime takes the
                        // credit time entered by the user.
                        opEvent.CreateTime = DateTimeOffset.Now;
                        opEvent.Status = cri.Status;
                        opEvent.EventTime = cri.CreditedTime;
                        opEvent.Comment = cri.Comment;
                        opEvent.OCMOperatorEventContents = new List<OCMOperatorEventContentDO>();

                        // The element's criteria is loaded inside the loop, once per element.
                        OCMCriteriaDO criDO = myDataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == cri.CriteriaID).FirstOrDefault();
                        foreach (var CriAttValue in criDO.OCMCriteriaAttributeValues)
                        {
                            OCMOperatorEventContentDO opEventContent = new OCMOperatorEventContentDO();

                            opEventContent.Name = CriAttValue.OCMCriteriaSubCatAttribute.Name;
                            // Name and Code both take the attribute's name. CriteriaSubCatAttCode
                            // takes the code of the attribute's subcategory.
                            opEventContent.Code = CriAttValue.OCMCriteriaSubCatAttribute.Name;

                            opEventContent.Value = CriAttValue.Value;
                            opEventContent.CreateTime = DateTimeOffset.Now;

                            opEventContent.CriteriaSubCatAttCode = CriAttValue.OCMCriteriaSubCatAttribute.OCMCriteriaSubCategory.Code;
                            opEvent.OCMOperatorEventContents.Add(opEventContent);
                        }
                        // Each event is marked Created before it joins the list handed to
                        // SaveChanges.
                        opEvent.SetState(DOState.Created);

                        list.Add(opEvent);
                    }
                }
                // One SaveChanges call covers all events. It is still called when no element
                // qualified and the list is empty.
                myDataAccessor.SaveChanges(list);
            }

            // The audit record and the certification update run after the accessor is disposed, so
            // they follow the save.
            _SaveAuditTrail(userId, AuditTrailEventName.OCM_CriteriaManualAssign, oprTrackerStatus);

            // update operator certification
            _trackerMgr.AutoCertifySingleOperator(oprTrackerStatus.ID);

            return retVal;
        }
        
        #endregion

        #region DeleteOrRemoveProfileFromOperators

        /// <summary>
        /// remove Profile from operators
        /// </summary>
        /// <param name="trackerIds"></param>
        internal ValidationResult DeleteProfileFromOprs(string userId, IList<string> trackerIds)
        {
            ValidationResult retVal = new ValidationResult();
            // A false return from the manager turns into the delete-profile validation error. The
            // cause is noted in the comment below.
            if (!_trackerMgr.DeleteProfileFromOprs(userId, trackerIds))
            {
                // If there are criteria applied, return validation message.
                TrackerValidator.SetDeleteProfileErrorResult(retVal);
            }
            return retVal;
        }

        #endregion

        #region Group Edit Criteria

        /// <summary>
        /// _GetCriteriaRefListByDmId
        /// </summary>
        /// <param name="deviceModelId"></param>
        /// <returns></returns>
        internal IList<ReferenceDataDTO> GetCriRefListByDmId(long deviceModelId)
        {
            // Criteria for the device model are ordered by subcategory group, then by name.
            IList<ReferenceDataDTO> retVal;
            using (var myDataAccessor = new DataAccessor())
            {
                IEnumerable<OCMCriteriaDO> mycriList = myDataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges)
                                       .Where(n => n.DeviceModel.ID == deviceModelId);

                retVal = mycriList.OrderBy(m => m.OCMCriteriaSubCategory.Group).ThenBy( k=> k.Name)
                    .Select(n => RefDataUtil.CreateReferenceDTO(n.ID, n.Name, n.Name)).ToList();                
            }
            return retVal;
        }
        /// <summary>
        /// _GetGrpTrackerDataEditorContent
        /// </summary>
        /// <param name="deviceModelId"></param>
        /// <returns></returns>
        internal GrpTrackerDataEditorContentData GetGrpTrackerDataEditorContent(long deviceModelId, List<string> trackerIds)
        {
            // Editor defaults: no trackers, criteria id 0, no event time, and empty super user and
            // comment. Only the device model and the criteria list come from the database.
            GrpTrackerDataEditorContentData retVal = new GrpTrackerDataEditorContentData();
            using (var myDataAccessor = new DataAccessor())
            {
                DeviceModelDO deviceModelDO = myDataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                             .Where(n => n.ID == deviceModelId).FirstOrDefault();
                retVal.DeviceModel = RefDataUtil.CreateReferenceDTO(deviceModelDO.ID, deviceModelDO.Name, deviceModelDO.Description);
                retVal.TrackerIds = null;

                // GetCriRefListByDmId opens its own DataAccessor while this one is still open.
                retVal.CriteriaList = GetCriRefListByDmId(deviceModelId);
                retVal.SelectedCriteriaId = 0;
                retVal.EventTime = null;
                retVal.SuperUser = string.Empty;
                retVal.Comment = string.Empty;
            }

            return retVal;
        }


        /// <summary>
        /// _LoadOperatorsByTrackerIDs
        /// </summary>        
        /// <param name="trackerIds">trackerIds</param>
        /// <returns>IList<OperatorRefDTO></returns>     
        internal IList<OperatorRefDTO> LoadOperatorsByTrackerIDs(List<string> trackerIds)
        {
            IList<OperatorRefDTO> retList = null;
            using (var myDataAccessor = new DataAccessor())
            {
                DataRequest<OCMOprCmpTrackerDDO> datarequest = new DataRequest<OCMOprCmpTrackerDDO>();
                // This filter limits the search to the given tracker ids.
                FilterDO filter = new FilterDO { Name = "TrackerID", Description = "TrackerID", DataType = FilterDataType.String, UIControlType = FilterUIControlType.Select, LoadOutboudData = false };
                // Tracker ids are joined with "~" into a single filter value. For example, ids 12
                // and 15 become "12~15".
                string strTrackerIDs = String.Join("~", trackerIds);
                filter.ItemValues = strTrackerIDs;
                datarequest.FilterList.Add(new List<BaseDO>() { filter });

                var retrievedTrackers = myDataAccessor.Search<OCMOprCmpTrackerDDO>(datarequest);

                // One DTO per returned row, with no grouping, unlike LoadOperatorsByProfileID.
                retList =
                retrievedTrackers.Select(n => new OperatorRefDTO()
                    {
                        OperatorID = n.OperatorID,
                        OperatorName = n.OperatorName,
                        HomeDepartment = TemplateService.RefDataUtil.CreateReferenceDTO(n.LocationPKID, n.LocationName, n.LocationName)
                    })
                    .ToList();
            }
            return retList;
        }
        /// <summary>
        /// _LoadOperatorsByTrackerIDs
        /// </summary>        
        /// <param name="dataAccessor">DataAccessor</param>
        /// <param name="trackerIds">trackerIds</param>
        /// <returns>IList<OperatorRefDTO></returns>     
        internal IList<OperatorRefDTO> LoadOperatorsByTrackerIDs(DataAccessor dataAccessor, List<string> trackerIds)
        {
            IList<OperatorRefDTO> retList = null;
            // A null accessor falls back to the overload that opens and disposes its own. A
            // non-null one is used but not disposed here, so the caller keeps ownership.
            if (dataAccessor == null)
            {
                return LoadOperatorsByTrackerIDs(trackerIds);
            }

            DataRequest<OCMOprCmpTrackerDDO> datarequest = new DataRequest<OCMOprCmpTrackerDDO>();
            FilterDO filter = new FilterDO { Name = "TrackerID", Description = "TrackerID", DataType = FilterDataType.String, UIControlType = FilterUIControlType.Select, LoadOutboudData = false };
            string strTrackerIDs = String.Join("~", trackerIds);
            filter.ItemValues = strTrackerIDs;
            datarequest.FilterList.Add(new List<BaseDO>() { filter });

            var retrievedTrackers = dataAccessor.Search<OCMOprCmpTrackerDDO>(datarequest);

            retList =
                retrievedTrackers.Select(n => new OperatorRefDTO()
                {
                    OperatorID = n.OperatorID,
                    OperatorName = n.OperatorName,
                    HomeDepartment = TemplateService.RefDataUtil.CreateReferenceDTO(n.LocationPKID, n.LocationName, n.LocationName)
                })
                    .ToList();
            
            return retList;
        }
        /// <summary>
        /// _SaveGrpOprCmpTrackerData
        /// </summary>
        /// <param name="grpEditTracker"></param>
        /// <returns></returns>
        internal ValidationResult SaveGrpOprCmpTrackerData(string userId, GrpTrackerDataEditorContentData grpEditTracker)
        {            
            // Records one manual event per selected tracker for the chosen criteria, with an audit
            // entry for each. The events are saved in a single batch, then operators of the device
            // model are re-certified.
            ValidationResult retVal = new ValidationResult();
            
            // “credit” an event for every criteria subCate in OprTrackerStatus even it doesn’t have credit time“Creditime and status            
            if (!grpEditTracker.EventTime.HasValue || grpEditTracker.Status == string.Empty)
            {
                return retVal;                
            }
            
            List<BaseDO> list = new List<BaseDO>(); 

            using (var myDataAccessor = new DataAccessor())
            {
                // Category and criteria are loaded once, because every tracker in the group gets
                // the same criteria.
                OCMCriteriaCategoryDO category = myDataAccessor.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.Code == EventDataSource.ManualEvent).FirstOrDefault();
                OCMCriteriaDO criDO = myDataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == grpEditTracker.SelectedCriteriaId).FirstOrDefault();
                OCMOperatorEventDO opEvent;
                OCMOperatorEventContentDO opEventContent;
               
                foreach (string tId in grpEditTracker.TrackerIds)
                {
                    // Each tracker is read through the tracker manager rather than through this
                    // accessor.
                    OCMOprCmpTrackerDDO oprTracker = _trackerMgr.GetOprCmpTrackerDDOById(tId);

                    opEvent = new OCMOperatorEventDO();
                    opEvent.OperatorPKID = oprTracker.OperatorPKID;
                    // The device model comes from the editor data, not from the tracker row.
                    opEvent.DeviceModelPKID = grpEditTracker.DeviceModel.ID;
                    opEvent.CriteriaCategoryPKID = category.ID;
                    opEvent.CriteriaSubCategoryPKID = criDO.OCMCriteriaSubCategory.ID;
                    opEvent.CriteriaSubCategoryCode = criDO.OCMCriteriaSubCategory.Name;
                    opEvent.OperatorID = oprTracker.OperatorID;
                    opEvent.CreatorID = userId;
                    opEvent.CreatorName = grpEditTracker.SuperUser;
                    opEvent.CreateTime = DateTimeOffset.Now;
                    opEvent.Status = grpEditTracker.Status;
                    opEvent.EventTime = grpEditTracker.EventTime;
                    opEvent.Comment = grpEditTracker.Comment;
                    opEvent.OCMOperatorEventContents = new List<OCMOperatorEventContentDO>();

              
                    // Event contents copy every attribute value of the chosen criteria, the same
                    // way as in SaveSingleOprCmpTracker.
                    foreach (var CriAttValue in criDO.OCMCriteriaAttributeValues)
                    {
                        opEventContent = new OCMOperatorEventContentDO();

                        opEventContent.Name = CriAttValue.OCMCriteriaSubCatAttribute.Name;
                        opEventContent.Code = CriAttValue.OCMCriteriaSubCatAttribute.Name;
                        opEventContent.Value = CriAttValue.Value;
                        opEventContent.CreateTime = DateTimeOffset.Now;

                        opEventContent.CriteriaSubCatAttCode = CriAttValue.OCMCriteriaSubCatAttribute.OCMCriteriaSubCategory.Code;
                        opEvent.OCMOperatorEventContents.Add(opEventContent);
                    }
                    opEvent.SetState(DOState.Created);

                    list.Add(opEvent);
                    
                    // The audit entry is written for each tracker inside the loop, before the
                    // batched SaveChanges below.
                    auditMgr.SaveAuditTrail(
                                AuditTrailFunctionType.AddSubCatgoryToCriteriaFromExisting,
                                AuditTrailEventName.OCM_GroupEditOperator,
                                 false,
                                 userId == null ? UserServerUIService.UserRoleMgr.GetCurrentLoginUserID() : userId,
                                oprTracker.TrackerID,
                                oprTracker.OperatorID,
                                OCMLabel.OCM.Tracker_EditOprCompetencyCriteria
                                );
                    
                }

                // All events for the group are saved in a single call.
                myDataAccessor.SaveChanges(list);
            }

            // update operator certification
            _trackerMgr.AutoCertifyOperators(grpEditTracker.DeviceModel.ID);

            return retVal;
        }

        #endregion

        #region Group Certify Operators

        internal GrpCertifyEditorContentData GetGrpCertifyEditorContent(long deviceModelId, string trackerId)
        {
            // Builds certify defaults from the tracker's profile. For example, a CertInterval of
            // 12 gives an expiration of now plus 12 months. Without a profile, the default number
            // of certification months is used.
            GrpCertifyEditorContentData retVal = new GrpCertifyEditorContentData();

            // The tracker must exist, because its ProfilePKID is read on the next line.
            OCMOprCmpTrackerDDO ddo = _trackerMgr.GetOprCmpTrackerDDOById(trackerId);
            OCMProfileDO profDO = _trackerMgr.GetOcmProfileById(ddo.ProfilePKID);            

            using (var myDataAccessor = new DataAccessor())
            {
                retVal.TrackerIds = null;
                retVal.CertifyDate = DateTimeOffset.Now;
                retVal.ExpirationDate = profDO != null ? DateTimeOffset.Now.AddMonths(profDO.CertInterval) : 
                    DateTimeOffset.Now.AddMonths(OCMDefaultConfig.DEFAULT_CERTIFICATION_MONTHS);
                retVal.ExpirationDateStr = retVal.ExpirationDate == null ? string.Empty :
                                            DateUtilities.ConvertToDateString(retVal.ExpirationDate);
                retVal.Comment = string.Empty;

                DeviceModelDO deviceModelDO = myDataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                             .Where(n => n.ID == deviceModelId).FirstOrDefault();

                // The device model reference is built from the loaded DeviceModelDO.
                retVal.DeviceModel = RefDataUtil.CreateReferenceDTO(deviceModelDO.ID, deviceModelDO.Name, deviceModelDO.Description);
            }

            return retVal;
        }

        internal ValidationResult SaveGrpCertify(string userId, GrpCertifyEditorContentData grpCertify)
        {
            // SetTrackersByTrackerIDs must run first, because HaveSameDeviceModel reads
            // SelectedGroupedTrackers from the tracker manager. SetAllOperatorCompetency runs
            // before the Invalid check, so it runs even when validation fails.
            ValidationResult retVal = new ValidationResult();

            _trackerMgr.SetTrackersByTrackerIDs(grpCertify.TrackerIds);
            TrackerValidator.HaveSameDeviceModel(_trackerMgr.SelectedGroupedTrackers, retVal);

            // A missing expiration defaults to now plus the default number of certification
            // months. Only its date part is used below.
            DateTimeOffset expireDate = grpCertify.ExpirationDate ?? DateTimeOffset.Now.AddMonths(OCMDefaultConfig.DEFAULT_CERTIFICATION_MONTHS);

            // Before certification, update operator's competency status
            _trackerMgr.SetAllOperatorCompetency();
            
            if (retVal.Invalid)
            {
                return retVal;
            }
          
            foreach (string id in grpCertify.TrackerIds)
            {
                // Each tracker is certified as ManualCertified. A missing certify date falls back
                // to today's date.
                _trackerMgr.CertifyOperatorByTracker(userId, id, grpCertify.CertifyDate ?? DateTimeOffset.Now.Date, expireDate.Date, grpCertify.Comment, CertificationMethod.ManualCertified);
            }

            return retVal;
        }

        #endregion

        #endregion
    }
}
