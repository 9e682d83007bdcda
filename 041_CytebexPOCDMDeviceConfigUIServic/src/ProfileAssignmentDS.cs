/*
 * Serves a profile-assignment screen: it loads device rows with their current configuration
 * profile for a grid, manages saved filter views, and reassigns configuration profiles to devices
 * while writing audit entries. Each grid loader builds a DataRequest whose FilterList holds one
 * single-item list per filter, runs DataAccessor.Search for DeviceConfigProfileDDO, orders the
 * rows newest UpdateTime first, and maps each row through _DDO2DTO, which resolves the location
 * path and profile name. The filter handlers either deserialize a JSON filter config or load a
 * saved view through FilterMgr, then put refreshed rows or view headers into response.Data.
 * _GetProfile supplies the fallback chain (own profile, organization default, factory default)
 * used by both mapping and assignment. No state is shared between calls; every method opens its
 * own DataAccessor.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.DeviceConfigUIService
{

    /// <summary>
    /// Holds no fields, so any method can be called on its own in any order; all data comes from
    /// the request parameters or the data store.
    /// </summary>
    public class ProfileAssignmentDS
    {
        /// <summary>
        /// Returns the location with the given ID, or null when none matches; the LocationDO
        /// created first is always replaced by the query result. MergeOption.OverwriteChanges makes
        /// the query refresh tracked entities with stored values instead of keeping cached ones.
        /// </summary>
        public LocationDO GetLocType(long locID)
        {
            LocationDO itemDO = new LocationDO();

            DataAccessor dataAccessor = new DataAccessor();

            itemDO = (from c in dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                      where c.ID == locID
                      select c).FirstOrDefault();
            return itemDO;
        }

        /// <summary>
        /// Lists only the direct children of the given location (one level), by name in query
        /// order; a location with no children gives an empty list.
        /// </summary>
        public List<string> GetFacilitiesList(long id)
        {
            List<string> outputList = new List<string>();

            DataAccessor dataAccessor = new DataAccessor();
            List<LocationDO> resultsList = (from c in dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                            where c.LocationParent.ID == id
                                            select c).ToList<LocationDO>();

            foreach (LocationDO item in resultsList)
            {
                outputList.Add(item.Name);
            }

            return outputList;
        }

        /// <summary>
        /// Load Profile list according to Device Model
        /// </summary>
        /// <param name="deviceModelID"></param>
        /// <returns></returns>
        public List<ConfigProfileUIDTO> GetProfilesListByDeviceModel(string deviceModelID)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<ConfigProfileUIDDO> configProfileUIDRq = new DataRequest<ConfigProfileUIDDO>();

            // The DeviceModelPKID filter definition is reused as a search criterion, with the
            // device model ID carried as its string ItemValues.
            ProfileAssignmentFilterDef fd = new ProfileAssignmentFilterDef();
            FilterDO fd1 = fd.DeviceModelPKID;
            fd1.ItemValues = deviceModelID;

            // Each filter goes into FilterList as its own one-element list, the same shape every
            // search in this class uses.
            configProfileUIDRq.FilterList.Add(new List<BaseDO> { fd1 });
            List<ConfigProfileUIDDO> configProfileUIDList = da.Search<ConfigProfileUIDDO>(configProfileUIDRq).ToList();

            List<ConfigProfileUIDTO> outputlist = new List<ConfigProfileUIDTO>();
            if (configProfileUIDList != null && configProfileUIDList.Count > 0)
            {
                foreach (ConfigProfileUIDDO ddo in configProfileUIDList)
                {
                    outputlist.Add(_ConfigProfileUIDDO2DTO(ddo));
                }
            }

            // Sorting runs on the converted display names produced in _ConfigProfileUIDDO2DTO, so
            // "Zeta", "Alpha" come back as "Alpha", "Zeta".
            return outputlist.OrderBy(c => c.Name).ToList();
        }

        /// <summary>
        /// Load Profile according to its ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ConfigProfileUIDTO GetProfilesListByID(long id)
        {

            DataAccessor da = new DataAccessor();
            DataRequest<ConfigProfileUIDDO> configProfileUIDRq = new DataRequest<ConfigProfileUIDDO>();

            // Search runs with an empty request and the ID match is applied in memory on the
            // returned list. When nothing matches, an empty DTO with default field values is
            // returned rather than null.
            ConfigProfileUIDDO configProfileUIDDO = da.Search<ConfigProfileUIDDO>(configProfileUIDRq).Where(c => c.ID == id).FirstOrDefault();

            ConfigProfileUIDTO outputobj = new ConfigProfileUIDTO();
            if (configProfileUIDDO != null)
            {
                outputobj = _ConfigProfileUIDDO2DTO(configProfileUIDDO);
            }

            return outputobj;
        }

        /// <summary>
        /// Returns every category whose ConfigProfile has the given ID, or an empty list.
        /// </summary>
        public List<ConfigProfileCategoryDO> GetProfileCategoriesByID(long id)
        {
            DataAccessor da = new DataAccessor();
            List<ConfigProfileCategoryDO> results = (from c in da.LoadQuery<ConfigProfileCategoryDO>(MergeOption.OverwriteChanges)
                                                     where c.ConfigProfile.ID == id
                                                     select c).ToList<ConfigProfileCategoryDO>();
            return results;
        }

        /// <summary>
        /// Load page
        /// Date: 09/28th/2011
        /// </summary>
        /// <param name="request"></param>
        /// <param name="dataContainer"></param>
        public void LoadGridData(RequestDO request, ProfileAssignmentPageDTO dataContainer, ResponseDO response)
        {
            string userId;

            using (DataAccessor da = new POC.Common.DataProvider.DataAccessor())
            {
				// The default model is the first active, config-supporting model ordered by
				// Description; at least one such model must exist, because .ID is read straight
				// from the FirstOrDefault result.
				long deviceModelId = da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true && c.SupportConfig == true).OrderBy(c => c.Description).FirstOrDefault().ID;

				// A DeviceModelID parameter overrides the default. A non-numeric value sets
				// response.Error with a localized message and returns before any search; when the
				// parameter is absent, the default stays.
				CommandParameterDO parameterDO = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
				if (parameterDO != null
					&& !long.TryParse(parameterDO.Value, out deviceModelId))
				{
					response.Error = true;
					response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
						new string[] { CommonBusinessLabel.InvalidDeviceModelID });
					return;
				}

				// Stays null when no location parameter is sent, and that null becomes the
				// ItemValues of the location filter.
				string locationId = null;
				CommandParameterDO parameterDOLoc = request.Parameters.Where(c => c.Name == Constants.request_LocationID).FirstOrDefault();

				if (parameterDOLoc != null)
				{
					locationId = parameterDOLoc.Value;
				}

				int currentPage = 1;
				CommandParameterDO parameterDOC = request.Parameters.Where(c => c.Name == Constants.request_currentPage).FirstOrDefault();
				string cp = (parameterDOC != null ? parameterDOC.Value : null);
				// int.TryParse overwrites currentPage even on failure: a missing or non-numeric
				// value sets it to 0, which the check further down treats like the first page.
				int.TryParse(cp, out currentPage);

				int numPerPage = 500;
				CommandParameterDO parameterDON = request.Parameters.Where(c => c.Name == Constants.request_numPerPage).FirstOrDefault();
				string np = (parameterDON != null ? parameterDON.Value : null);
				// A missing or non-numeric page size falls back to 500. Here it is used only to
				// compute the starting row.
				if (!int.TryParse(np, out numPerPage)) numPerPage = 500;

				CommandParameterDO parameterDOUser = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
				if (parameterDOUser != null)
				{
					userId = parameterDOUser.Value;
				}

				// If user defined My view tries to load
				CommandParameterDO parameterFilterDO = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault();
				string filterListString = (parameterFilterDO != null ? parameterFilterDO.Value : null);

				// The location filter is always the first entry in FilterList, whichever branch
				// below adds the rest.
				DataRequest<DeviceConfigProfileDDO> rq = new POC.Framework.DataRequest<DeviceConfigProfileDDO>();
				ProfileAssignmentFilterDef fd = new ProfileAssignmentFilterDef();
				FilterDO locFilterDO = fd.LocationPKID;
				locFilterDO.ItemValues = locationId;
				rq.FilterList.Add(new List<BaseDO> { locFilterDO });

				// A JSON filter config sent by the client supplies its CombFilters instead of the
				// device model filter. The model filter is added only without such a config and
				// for a non-zero model ID. Malformed JSON makes Deserialize throw.
				if (filterListString != null)
				{
					JavaScriptSerializer jss = new JavaScriptSerializer();
					ProfileAssignmentFilterConfigDO filterConfig = jss.Deserialize<ProfileAssignmentFilterConfigDO>(filterListString);

					foreach (FilterDO fltr in filterConfig.CombFilters)
					{
						rq.FilterList.Add(new List<BaseDO> { fltr });
					}
				}
				else if (deviceModelId != 0)
				{
					FilterDO deviceModelFilterDO = fd.DeviceModelPKID;
					deviceModelFilterDO.ItemValues = deviceModelId.ToString();
					rq.FilterList.Add(new List<BaseDO> { deviceModelFilterDO });
				}

				rq.RequestedStartRowNum = 0;
				// Example: currentPage 3 with numPerPage 500 gives start row 1000; page 0 or a
				// negative page keeps start row 0.
				if (currentPage > 0)
				{
					rq.RequestedStartRowNum = (currentPage - 1) * numPerPage;
				}
				// The search runs under the caller's login name from the request.
				rq.LoginName = request.LoginName;

				List<DeviceConfigProfileDDO> results = da.Search<DeviceConfigProfileDDO>(rq);

				//build output based on ddo
				List<AssignmentMasterDTO> results2 = new List<AssignmentMasterDTO>();
				if (results != null && results.Count > 0)
				{
					// Ordering by UpdateTime happens in memory after the search, so the newest
					// rows come first within the returned set.
					foreach (DeviceConfigProfileDDO ddo in results.OrderByDescending(c => c.UpdateTime))
					{
						results2.Add(_DDO2DTO(ddo));
					}
				}

				// Rows are stored before the model check below. On that error path, response.Data
				// carries the message instead of the container.
				dataContainer.testRecordDTOList = results2;

				DataElement deviceModel = new DataElement();
				deviceModel.ID = deviceModelId.ToString();
				// The label always comes from deviceModelId, even when a client filter config
				// chose the rows. An ID with no matching model ends the call with an error
				// response.
				DeviceModelDO deviceModelDO = da.LoadQuery<DeviceModelDO>().Where(c => c.ID == deviceModelId).FirstOrDefault();
				if (deviceModelDO == null)
				{
					response.Error = true;
					response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
						new string[] { CommonBusinessLabel.InvalidDeviceModelID });
					return;
				}
				deviceModel.Label = deviceModelDO.Description;
				dataContainer.DeviceModel = deviceModel;
				// The profile list is loaded for the same model and sorted by display name.
				dataContainer.ProfileList = GetProfilesListByDeviceModel(deviceModelId.ToString());

				// The container is put into the response only on the success path; the early
				// returns leave response.Data holding the error message.
				response.Data = dataContainer;
			}
        }

        public void LoadUserDefinedGridData(string userId, string FuncType, string Name, ProfileAssignmentPageDTO dataContainer, ResponseDO response)
        {
            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new POC.Common.DataProvider.DataAccessor();
            DataRequest<DeviceConfigProfileDDO> rq = new POC.Framework.DataRequest<DeviceConfigProfileDDO>();

            MyViewHeader header = new MyViewHeader();
            header.Name = Name;
            header.Type = FuncType;
            header.UserID = userId;

            // The saved view is looked up by user, function type and view name together. The view
            // must exist, because CombFilters is read from the result right away.
            ProfileAssignmentFilterConfigDO config = filterMgr.LoadMyViewConfigDO<ProfileAssignmentFilterConfigDO>(header);
            // Load Items from domain service
            filterMgr.LoadFilterOutboundData(config.CombFilters.ToList<FilterDO>());

            // For my view DDO, true: only showing filter.Display = true filter
            // In Master Filter DDO, true: showing all filter
            foreach (FilterDO fltr in config.CombFilters)
            {
                // For My view DDO, true: only showing 'display = true' filter
                if (fltr.Display)
                {
                    rq.FilterList.Add(new List<BaseDO>() { fltr });
                }
            }

            // Add global location to Criteria which should be always true unless something wrong happens
            if (config.GlobalLocation != null)
            {
                // The global location ID is stored as text. Convert.ToInt64 turns null into 0 and
                // throws FormatException on non-numeric text.
                long locID = Convert.ToInt64(config.GlobalLocation.ItemValues);

                LocationDO ldo = (from c in da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                  where c.ID == locID
                                  select c).FirstOrDefault();

                if (ldo != null)
                {
                    // The location's SequenceNum is copied onto the filter. An unknown location
                    // leaves the existing SequenceNum, but the filter is still added.
                    config.GlobalLocation.SequenceNum = ldo.SequenceNum;
                }
                rq.FilterList.Add(new List<BaseDO>() { config.GlobalLocation });
            }

            // The search runs under the given user ID, unlike LoadGridData, which uses the
            // request's login name.
            rq.LoginName = userId;
            List<DeviceConfigProfileDDO> results = da.Search<DeviceConfigProfileDDO>(rq);

            //build output based on ddo
            List<AssignmentMasterDTO> results2 = new List<AssignmentMasterDTO>();
            if (results != null && results.Count > 0)
            {
                foreach (DeviceConfigProfileDDO ddo in results.OrderByDescending(c => c.UpdateTime))
                {
                    results2.Add(_DDO2DTO(ddo));
                }
            }
			dataContainer.SavedFilterConfigDO = config;
            dataContainer.testRecordDTOList = results2;

            DataElement deviceModel = new DataElement();
            // This query needs an active, config-supporting model to exist, since .ID is read
            // directly; the ID it sets is then replaced by the saved view's model.
            deviceModel.ID = (from c in da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true && c.SupportConfig == true).OrderBy(c => c.Description)
                              select c).FirstOrDefault().ID.ToString();
            // The model comes from the saved filter named "DeviceModelPKID", read whether or not
            // it is displayed. Without that filter or with a non-numeric value, this throws
            // NullReferenceException or FormatException.
            long modelID = long.Parse(config.CombFilters.Where(c => c.Name == "DeviceModelPKID").FirstOrDefault().ItemValues);
            deviceModel.ID = modelID.ToString();
            // The saved model ID must still exist in DeviceModelDO, or reading Description throws.
            deviceModel.Label = (from c in da.LoadQuery<DeviceModelDO>() where c.ID == modelID select c).FirstOrDefault().Description;
            dataContainer.DeviceModel = deviceModel;
            dataContainer.ProfileList = GetProfilesListByDeviceModel(modelID.ToString());
            response.Data = dataContainer; 
            // The accessor is disposed at the end. _DDO2DTO and GetProfilesListByDeviceModel use
            // their own accessors, so they do not depend on it.
            da.Dispose();
        }


        /// <summary>
        /// Load the filter configuration and the saved view headers
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public object LoadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            ProfileAssignmentFilterViewConfigDO retOut = new ProfileAssignmentFilterViewConfigDO();

            // This handler reads the user ID under the lower-case parameter key, unlike the
            // others. A missing parameter throws NullReferenceException.
            string userId = request.Parameters.Where(
                c => c.Name == Constants.request_userID_LowerCase).FirstOrDefault().Value;

            FilterMgr filterMgr = new FilterMgr();
            retOut.FilterConfigDO = filterMgr.LoadFilterConfig<ProfileAssignmentFilterConfigDO>(userId,
                FilterMgr.FilterFunctonType.ProfileAssignment.ToString(), false
                );

            // The saved view headers for the same user and function type come back next to the
            // filter config, so one call fills both the filter panel and the view list.
            retOut.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileAssignment.ToString());

            response.Data = retOut;
            // The same response object it filled is returned as an object.
            return response;
        }

        /// <summary>
        /// Apply the filter
        /// 09/28/2011
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public object ApplyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ProfileAssignmentPageDTO returnDTO = new ProfileAssignmentPageDTO();

            // The user, location and filter parameters are all required; a missing one throws
            // NullReferenceException when .Value is read.
            string userID = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            string locationID = request.Parameters.Where(c => c.Name == Constants.request_LocationID).FirstOrDefault().Value;
            string comboFilter = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;

            JavaScriptSerializer jss = new JavaScriptSerializer();
            ProfileAssignmentFilterConfigDO config = jss.Deserialize<ProfileAssignmentFilterConfigDO>(comboFilter);
            // The submitted config is echoed back so the client can redisplay the filter it
            // applied.
            returnDTO.filterConfigDO = config;

            // Append the criteria as filters in data request 
            returnDTO.testRecordDTOList = _GetFilteredResults(config, userID, locationID);

            response.Data = returnDTO;
            return response;
        }

        /// <summary>
        /// Save the filter.
        /// 09/28/2011
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public object SaveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            // This empty config is always replaced by the deserialized one below.
            ProfileAssignmentFilterConfigDO config = new ProfileAssignmentFilterConfigDO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            string comboFilter = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;
            // The view name and the default flag are read by position (index 4 and 5), so callers
            // must send the parameters in that order. Convert.ToBoolean accepts "true"/"false" in
            // any case, gives false for null and throws on other text.
            string aliasName = request.Parameters[4].Value;
            bool editDefault = Convert.ToBoolean(request.Parameters[5].Value);

            JavaScriptSerializer jss = new JavaScriptSerializer();
            config = jss.Deserialize<ProfileAssignmentFilterConfigDO>(comboFilter);
            FilterMgr filterMgr = new FilterMgr();

            // The view is stored under the name, user and profile-assignment type; editDefault is
            // passed through to FilterMgr.
            filterMgr.SaveMyView(aliasName, userId, FilterMgr.FilterFunctonType.ProfileAssignment.ToString(), config, editDefault);

            // The headers are reloaded after saving, so the returned list already includes the new
            // or changed view.
            MyViewHeader[] headers = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileAssignment.ToString());
            response.Data = headers;

            return response;
        }

        /// <summary>
        /// Apply the saved filter.
        /// 09/28/2011
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public object ApplySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ProfileAssignmentPageDTO returnDTO = new ProfileAssignmentPageDTO();

            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The view name is read by position (index 2), not by parameter name.
            string aliasName = request.Parameters[2].Value;

            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new POC.Common.DataProvider.DataAccessor();
            DataRequest<DeviceConfigProfileDDO> rq = new POC.Framework.DataRequest<DeviceConfigProfileDDO>();

            MyViewHeader header = new MyViewHeader();
            header.Name = aliasName;
            header.Type = FilterMgr.FilterFunctonType.ProfileAssignment.ToString();
            header.UserID = userId;

            // The steps below match LoadUserDefinedGridData, but only the filter config and rows
            // are returned; no device model or profile list is loaded.
            ProfileAssignmentFilterConfigDO config = filterMgr.LoadMyViewConfigDO<ProfileAssignmentFilterConfigDO>(header);
            // Load Items from domain service
            filterMgr.LoadFilterOutboundData(config.CombFilters.ToList<FilterDO>());

            // For my view DDO, true: only showing filter.Display = true filter
            // In Master Filter DDO, true: showing all filter
            foreach (FilterDO fltr in config.CombFilters)
            {
                // For My view DDO, true: only showing 'display = true' filter
                if (fltr.Display)
                {
                    rq.FilterList.Add(new List<BaseDO>() { fltr });
                }
            }

            // Add global location to Criteria which should be always true unless something wrong happens
            if (config.GlobalLocation != null)
            {
                // Convert.ToInt64 gives 0 for a null ItemValues and throws on non-numeric text.
                long locID = Convert.ToInt64(config.GlobalLocation.ItemValues);

                LocationDO ldo = (from c in da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                  where c.ID == locID
                                  select c).FirstOrDefault();

                if (ldo != null)
                {
                    config.GlobalLocation.SequenceNum = ldo.SequenceNum;
                }
                rq.FilterList.Add(new List<BaseDO>() { config.GlobalLocation });
            }

            // The search runs under the user ID taken from the request parameters.
            rq.LoginName = userId;

            List<DeviceConfigProfileDDO> results = da.Search<DeviceConfigProfileDDO>(rq);

            //build output based on ddo
            List<AssignmentMasterDTO> results2 = new List<AssignmentMasterDTO>();
            if (results != null && results.Count > 0)
            {
                foreach (DeviceConfigProfileDDO ddo in results.OrderByDescending(c => c.UpdateTime))
                {
                    results2.Add(_DDO2DTO(ddo));
                }
            }

            // The loaded config, with any SequenceNum updated above, goes back to the client
            // together with the rows.
            returnDTO.filterConfigDO = config;
            returnDTO.testRecordDTOList = results2;

            response.Data = returnDTO; 
            return response;
        }

        /// <summary>
        /// Delete the saved filter.
        /// 09/28/2011
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public object DeleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The view name is read by position (index 2), matching ApplySavedComboFilterHandler.
            string aliasName = request.Parameters[2].Value;

            IFilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new POC.Common.DataProvider.DataAccessor();
            DataRequest<DeviceConfigProfileDDO> rq = new POC.Framework.DataRequest<DeviceConfigProfileDDO>();

            string filterTpe = FilterMgr.FilterFunctonType.ProfileAssignment.ToString();
            // The view is removed for this user and the profile-assignment type only.
            filterMgr.DeleteMyView(aliasName, userId, filterTpe);

            // The headers are reloaded after the delete, so the client receives the list without
            // the removed view.
            MyViewHeader[] headers = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileAssignment.ToString());

            response.Data = headers;

            return response;
        }

        /// <summary>
        /// Assign the config. profile to the devices
        /// 10/19/2011
        /// </summary>
        /// <param name="deviceIDS"></param>
        /// <param name="configProfilePKID"></param>
        /// <param name="userId"></param>
        /// <param name="comments"></param>
        public void AssignProfile(List<string> deviceIDS, string configProfilePKID, string userId, string comments)
        {
            DataAccessor da = new DataAccessor();
            List<BaseDO> deviceList = new List<BaseDO>();

            List<BaseDO> auditList = new List<BaseDO>();

            // A non-numeric profile ID throws before any device is touched. An unknown ID leaves
            // newProfile null, and the audit text then shows the model's default profile while
            // ConfigProfilePKID is still set to profileID.
            long profileID = Convert.ToInt64(configProfilePKID);
            ConfigProfileDO newProfile = (from c in da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges)
                                          where c.ID == profileID
                                          select c).FirstOrDefault();

            // A non-numeric device ID throws inside the loop before either save, so nothing is
            // stored; IDs with no matching device are skipped without notice.
            foreach (string id in deviceIDS)
            {
                long deviceID = Convert.ToInt64(id);
                DeviceDO deviceDO = (from c in da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                     where c.ID == deviceID
                                     select c).FirstOrDefault();
                if (deviceDO != null)
                {
                    // The old name is the device's own profile, or the model default when it has
                    // none. If the model has neither an organization nor a factory default, the
                    // result is null and building the audit detail throws.
                    ConfigProfileDO oldProfile = _GetProfile(deviceDO.DeviceModel.ID, deviceDO.ConfigProfile, da);
                    ConfigProfileDO defaultProfile = _GetProfile(deviceDO.DeviceModel.ID, newProfile, da);

                    // Example: old profile "Std" and new "Lab" give the label followed by
                    // "&O=Std&N=Lab", each name first passed through CommonDS.ConvertString with
                    // its localize value.
                    AuditTrailDO auditDO = new AuditTrailDO()
                    {
                        FunctionType = AuditTrailFunctionType.DeviceManagement.ToString(),
                        EventName = AuditTrailEventName.AssignDeviceConfigurationProfile.ToString(),
                        IsException = false,
                        UserID = userId,
                        ObjectID = deviceID.ToString(),
                        ObjectName = string.Empty,
                        Detail = DeviceConfigLabel.AssignedProfile + //Config. Profile: {0} converted to {1}
                                                "&O=" + CommonDS.ConvertString(oldProfile.Name, oldProfile.localize)
                                                + "&N=" + CommonDS.ConvertString(defaultProfile.Name, defaultProfile.localize)
                    };
                    // Marking the entry Created makes SaveChanges insert it.
                    auditDO.SetState(DOState.Created);
                    auditList.Add(auditDO);

                    deviceDO.ConfigProfilePKID = profileID;
                    deviceDO.ProfileAssigner = userId;
                    deviceDO.ProfileUpdateTime = DateTime.Now;
                    // Each assignment also adds a device comment of type "Profile" with a fresh
                    // Guid as its SequenceNum, so repeated assignments never share one.
                    deviceDO.DeviceComments.Add(new DeviceCommentDO { LoginName = userId, Type = "Profile", UserComment = comments, CreateTime = DateTimeOffset.Now, SequenceNum = Guid.NewGuid() });
                    // Marking the device Updated makes SaveChanges write the new profile,
                    // assigner, time and the added comment.
                    deviceDO.SetState(DOState.Updated);
                    deviceList.Add(deviceDO);
                }
            }
            // Devices and audit entries are saved in two separate calls, devices first. If the
            // second call fails, the device changes are already stored without their audit
            // entries.
            da.SaveChanges(deviceList);
            da.SaveChanges(auditList);
        }

        /// <summary>
        /// DDO => DTO for Data Object Transfer
        /// </summary>
        private AssignmentMasterDTO _DDO2DTO(DeviceConfigProfileDDO ddo)
        {
            AssignmentMasterDTO dto = new AssignmentMasterDTO();

            if (ddo != null)
            {
                dto.ID = ddo.ID;
                dto.DeviceName = ddo.Name;
                dto.SerialNum = ddo.SerialID;

                // A new accessor is opened for every row, because this method runs once per search
                // result; it is disposed below.
                DataAccessor da = new DataAccessor();

                // Each of facility, department and area ID is -1 when absent. Example: facility
                // "North", no department, area "Lab" gives OutputLocationDisplay("North") followed
                // by the separator and "Lab". Every ID that is present must exist as a location,
                // or reading .Name throws.
                LocationIDSet locSet = LocationMgr.GetLocationIDSet(ddo.LocationPKID);
                dto.DeviceLocation = (locSet.FacilityuPKID == -1 ? "" : CommonLabelConstants.OutputLocationDisplay(((from x in da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                                                                                                                where x.ID == locSet.FacilityuPKID
                                                                                                                                                select x).FirstOrDefault().Name)))
                                      + (locSet.DeptPKID == -1 ? "" : CommonLabelConstants.HierarchySeparator + (from x in da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                                                                                                         where x.ID == locSet.DeptPKID
                                                                                                                                         select x).FirstOrDefault().Name)
                                      + (locSet.AreaLocPKID == -1 ? "" : CommonLabelConstants.HierarchySeparator + (from x in da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                                                                                                                            where x.ID == locSet.AreaLocPKID
                                                                                                                                            select x).FirstOrDefault().Name);

                // A blank current profile falls back to the model's organization default, then its
                // factory default. If the model has neither, the null profile makes
                // ConvertString's argument access throw.
                if (string.IsNullOrWhiteSpace(ddo.CurrentProfile))
                {
                    ConfigProfileDO configProfileDO = _GetProfile(ddo.DeviceModelPKID, null, da);
                    dto.CurrentProfile = CommonDS.ConvertString(configProfileDO.Name, configProfileDO.localize);
                }
                else
                {
                    dto.CurrentProfile = CommonDS.ConvertString(ddo.CurrentProfile, ddo.localize);
                }

                da.Dispose();

            }

            return dto;
        }

        /// <summary>
        /// DDO => DTO for Data Object Transfer
        /// </summary>
        private ConfigProfileUIDTO _ConfigProfileUIDDO2DTO(ConfigProfileUIDDO ddo)
        {
            ConfigProfileUIDTO dto = new ConfigProfileUIDTO();

            // A null row gives an empty DTO. Otherwise only Name is converted for display; the
            // other fields are copied as they are.
            if (ddo != null)
            {
                dto.ID = ddo.ID;
                dto.Name = CommonDS.ConvertString(ddo.Name, ddo.localize);
                dto.Description = ddo.Description;
                dto.DeviceModel = ddo.DeviceModelName;
                dto.User = ddo.Assigner;
                dto.UpdateTime = ddo.UpdateTime;
                dto.Comment = ddo.Comment;

            }

            return dto;
        }

        /// <summary>
        /// Get results based on the criteria
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        private List<AssignmentMasterDTO> _GetFilteredResults(ProfileAssignmentFilterConfigDO config, string userId, string location)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<DeviceConfigProfileDDO> rq = new DataRequest<DeviceConfigProfileDDO>();

            ProfileAssignmentFilterDef fd = new ProfileAssignmentFilterDef();

            // Every CombFilter is added whether or not it is displayed, unlike the saved-view
            // paths. The location filter from the request is appended last.
            foreach (FilterDO fltr in config.CombFilters)
            {
                rq.FilterList.Add(new List<BaseDO> { fltr });
            }

            FilterDO locFilterDO = fd.LocationPKID;
            locFilterDO.ItemValues = location;
            rq.FilterList.Add(new List<BaseDO> { locFilterDO });

            // The search runs under the given user ID, and rows are mapped newest UpdateTime
            // first, like the other grid loaders.
            rq.LoginName = userId;

            List<DeviceConfigProfileDDO> results = da.Search<DeviceConfigProfileDDO>(rq);

            //build output based on ddo
            List<AssignmentMasterDTO> results2 = new List<AssignmentMasterDTO>();
            if (results != null && results.Count > 0)
            {
                foreach (DeviceConfigProfileDDO ddo in results.OrderByDescending(c => c.UpdateTime))
                {
                    results2.Add(_DDO2DTO(ddo));
                }
            }

            return results2;
        }

        /// <summary>
        /// Get profile from specified device model or get default
        /// </summary>
        /// <param name="devicemodelID">device model id</param>
        /// <param name="currentProfile">current profile</param>
        /// <param name="da">dataAccessor</param>
        /// <returns></returns>
        private ConfigProfileDO _GetProfile(long devicemodelID, ConfigProfileDO currentProfile, DataAccessor da)
        {
            // The fallback order is: the given profile, then the model's organization default,
            // then its factory default, then null. If several profiles carry the same flag,
            // FirstOrDefault takes whichever the store returns first, as no ordering is applied.
            ConfigProfileDO profile;
            if (currentProfile != null)
            {
                return currentProfile;
            }

            //get organization default profile for the model
            profile = (from c in da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges)
                       where c.IsOrganizationDefault == true && c.DeviceModel.ID == devicemodelID
                       select c).FirstOrDefault();
            if (profile != null)
            {
                return profile;
            }

            //if not found, return factory default profile for the model
            return (from c in da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges)
                    where c.IsFactoryDefault == true && c.DeviceModel.ID == devicemodelID
                    select c).FirstOrDefault();
        }
    }
}
