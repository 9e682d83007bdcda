/*
 * Serves the profile-management page: it loads and edits configuration profiles, their category
 * selections and the devices assigned to them, and it handles the saved filter views for the
 * profile grid. Each public method opens its own DataAccessor and disposes it at the end. Queries
 * use MergeOption.OverwriteChanges, so values come from the store rather than from earlier loads.
 * Write operations (status change, organization default, add, edit, delete) read the user and the
 * profile from RequestDO parameters, persist the changes and write an audit trail, then rebuild
 * the grid through LoadGridData. Grid rows come from _LoadProfileList and _DDO2DTO, detail views
 * from _DO2DTO and _LoadCategoryInfo, and refusals from small builders of alert messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Utilities;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    /// <summary>Data Services helper class used to connect to the database and perform queries</summary>
    public class ProfileMgmtDS
    {
        #region app
        /// <summary>Prepare the UI layout and views and filters for the page load data</summary>
        /// <param name="request">Request dataObject from UI, containing user information</param>
        /// <param name="dataContainer">ProfileMgmtPageDTO data object containing data container</param>
        public void PreparePageLoadWithFiltersColumns(RequestDO request, ProfileMgmtPageDTO dataContainer, out string userId)
        {
            // The user ID is optional here: when the parameter is missing, userId becomes null and
            // that null goes to the filter and column loaders. The _PersistUIRequest overloads use
            // string.Empty in the same case.
            CommandParameterDO commandParameterDO = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            userId = (commandParameterDO != null) ? commandParameterDO.Value : null;
            // The filter config, the saved view headers and the control config are all keyed by
            // the same user and by the ProfileMgmt function type, so the page's filters, views and
            // columns belong to one user.
            IFilterMgr filterMgr = new FilterMgr();
            //Filter Setup
            dataContainer.filterConfigDO = filterMgr.LoadFilterConfig<ProfileMgmtFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString(), false);
            //Data grid view setup: If login user is setup, start there, else get it from default
            dataContainer.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString());
            //Control Setup
            String strControlConfig = "ProfileMgmtControlConfig";
            // The control config is looked up by the fixed key "ProfileMgmtControlConfig".
            // Renaming this string changes which stored layout is loaded.
            dataContainer.ConfigData = ProfileMgmtColumnConfig.LoadControlConfig(strControlConfig, userId);
        }

        /// <summary>
        /// Call this after LoadGridData has filled testRecordDTOList. _LoadProfileList sorts that
        /// list by UpdateTime, newest first, so the detail shown is the most recently updated
        /// profile. An empty or null list leaves response.DetailItem untouched.
        /// </summary>
        public void PreparePageLoadWithFirstRecord(ResponseDO response, ProfileMgmtPageDTO dataContainer)
        {
            if (dataContainer.testRecordDTOList != null && dataContainer.testRecordDTOList.Count > 0)
            {
                long FirstPKID = dataContainer.testRecordDTOList.First().ID;
                response.DetailItem = LoadProfileDetail(FirstPKID);
            }
        }

        /// <summary>
        /// Fills dataContainer.testRecordDTOList with the grid rows for one device model, where 0
        /// means the first active, config-capable model. The write operations call this so they can
        /// return a refreshed grid.
        /// </summary>
        public void LoadGridData(RequestDO request, ProfileMgmtPageDTO dataContainer, long modelPKID)
        {
            DataAccessor da = new DataAccessor();
            List<ConfigProfileUIDDO> ddorecord = new List<ConfigProfileUIDDO>();
            // The ddorecord list created above is replaced by the out parameter. Only the
            // converted DTO list is kept.
            dataContainer.testRecordDTOList = _LoadProfileList(da, request, out ddorecord, modelPKID);
            da.Dispose();
        }

        /// <summary>
        /// If no profile has this PKID, _DO2DTO receives null and returns null, so FullDetail is
        /// null rather than an exception being thrown. When a profile is found, its categories and
        /// option lists are included.
        /// </summary>
        public ProfilePageDetailDTO LoadProfileDetail(long PKID)
        {
            DataAccessor da = new DataAccessor();
            ProfilePageDetailDTO page = new ProfilePageDetailDTO();
            ConfigProfileDO device = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();
            ProfileDTO detail = _DO2DTO(da, device, true);
            page.FullDetail = detail;
            da.Dispose();
            return page;
        }

        /// <summary>
        /// Sets the status of the profile whose ID the request names, and returns its detail.
        /// </summary>
        public ProfilePageDetailDTO UpdateProfileStatus(RequestDO request, string status)
        {
            // _PersistUIRequest sets id to 0 when the ID parameter is missing or not numeric.
            long id;
            string userId;
            _PersistUIRequest(request, out userId, out id);
            DataAccessor da = new DataAccessor();
            // First, not FirstOrDefault, so an unknown ID (including 0) throws
            // InvalidOperationException before anything is saved. The same holds on the next line
            // for a status name that matches no ConfigStatusDO.
            ConfigProfileDO profile = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();
            profile.ConfigStatus = da.LoadQuery<ConfigStatusDO>(MergeOption.OverwriteChanges).Where(c => c.Name == status).First();
            // The entity is marked Updated before SaveChanges. After the save and dispose, the
            // detail is reloaded through a new accessor, so the returned detail reflects the
            // stored row.
            profile.SetState(DOState.Updated);
            da.SaveChanges(profile);
            da.Dispose();
            return LoadProfileDetail(id);
        }

        /// <summary>
        /// Returns null when no profile has this PKID, because _LoadAssignedDevicesWithDetail
        /// passes a null profile straight through.
        /// </summary>
        public ProfilePageDetailDTO LoadAssignedDevices(long PKID)
        {
            DataAccessor da = new DataAccessor();
            ConfigProfileDO profile = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();
            ProfilePageDetailDTO page = _LoadAssignedDevicesWithDetail(da, profile);
            da.Dispose();
            return page;
        }

        /// <summary>Return the current category setting based on device model</summary>
        /// <param name="request">Request dataObject from UI, containing modelID information</param>
        /// <returns></returns>
        public List<CategoryMasterDTO> LoadCategoryListPerDeviceModel(RequestDO request)
        {
            // The model ID parameter is required: if it is missing, long.Parse(null) throws
            // ArgumentNullException, and a non-numeric value throws FormatException.
            CommandParameterDO commandParameterDO = request.Parameters.Where(c => c.Name == Constants.request_DeviceModelID).FirstOrDefault();
            string deviceModelID = (commandParameterDO != null) ? commandParameterDO.Value : null;
            long DeviceModelID = long.Parse(deviceModelID);
            
            DataAccessor da = new DataAccessor();
            //Prepare DataRequest
            DataRequest<ConfigCategoryDDO> dataRequest = new DataRequest<ConfigCategoryDDO>();

            //List will be sorted based on category type name not based on key value
            ProfileCategoryFilterDef filterDef = new ProfileCategoryFilterDef();
            // The filter definition's DeviceModelPKID filter is reused with its ItemValues set to
            // the model ID. Each filter goes in as its own inner list.
            FilterDO filterDeviceModelID = filterDef.DeviceModelPKID;
            filterDeviceModelID.ItemValues = DeviceModelID.ToString();
            dataRequest.FilterList.Add(new List<BaseDO>() { filterDeviceModelID });
            List<ConfigCategoryDDO> DDOList = da.Search<ConfigCategoryDDO>(dataRequest);

            //convert DDO (flat records) to DTO
            List<CategoryMasterDTO> DTOList = new List<CategoryMasterDTO>();
            // Rows are flat, with one row per header option. They are sorted by the runtime label
            // of the category type and then grouped by ConfigCategoryItemPKID, so each group holds
            // every option of one category type. GroupBy keeps the order in which groups first
            // appear.
            foreach (var g in DDOList.OrderBy(c => LabelMgr.GetRuntimeLabel(c.CategoryTypeName)).GroupBy(c => c.ConfigCategoryItemPKID))
            {
                ConfigCategoryDDO firstitem = g.FirstOrDefault();
                // Groups from GroupBy are never empty, and a category item that can no longer be
                // loaded is skipped, so such a type produces no entry.
                if (firstitem == null) continue;
                ConfigCategoryItemDO type = da.LoadQuery<ConfigCategoryItemDO>(MergeOption.OverwriteChanges).Where(c => c.ID == firstitem.ConfigCategoryItemPKID).FirstOrDefault();
                if (type == null) continue;

                //Load meta data
                CategoryMasterDTO master = new CategoryMasterDTO();
                // The type ID is CategorySelectID_Prefix followed by the item PKID; for item 7 it
                // is the prefix with "7" appended. EditProfile and _LoadCategoryInfo build the
                // same string, and the edit path matches categories on it, so all three must stay
                // the same.
                master.CategoryType = new DataElement() { ID = Constants.CategorySelectID_Prefix + firstitem.ConfigCategoryItemPKID.ToString(), Label = LabelMgr.GetRuntimeLabel(firstitem.CategoryTypeName) };

                //Get display order, make sure factory default is on the top.
                List<DataElement> list = new List<DataElement>();
                // true sorts before false under OrderByDescending, so the factory-default option
                // heads the list. The remaining options follow in order of runtime header label.
                foreach (var c in g.OrderByDescending(c => c.IsFactoryDefault).ThenBy(c => LabelMgr.GetRuntimeLabel(c.CategoryHeaderName)))
                {
                    list.Add(new DataElement() { ID = c.ID.ToString(), Label = CommonDS.ConvertString(c.CategoryHeaderName, c.Localize) });
                }
                master.OptionList = list.ToList();
                DTOList.Add(master);
            }
            // The final order is by the type label. That label is the runtime label used for the
            // earlier sort, so the group order is re-established on the DTOs.
            return DTOList.OrderBy(c=>c.CategoryType.Label).ToList();
        }

        /// <summary>
        /// Makes the requested profile the single organization default for its device model.
        /// Devices that used the previous default are moved to it. If the ID matches nothing, an
        /// empty page is returned with no grid.
        /// </summary>
        public ProfileMgmtPageDTO MakeOrganizationDefaultProfile(RequestDO request, ResponseDO response)
        {
            string userId;
            long PKID = 0;
            this._PersistUIRequest(request, out userId, out PKID);

            //load
            DataAccessor da = new DataAccessor();
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            ConfigProfileDO profile = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();

            if (profile != null)
            {
                //Set Others to False
                ConfigProfileDO oldOrgDefaultProfile = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == profile.DeviceModel.ID && c.IsOrganizationDefault == true).FirstOrDefault();
                // This compares references. The update block is skipped only when both queries
                // return the same object instance, which is how an already-default profile is
                // detected; the grid is still reloaded in that case.
                if (oldOrgDefaultProfile != profile)
                {
                    List<BaseDO> lstProfiles = new List<BaseDO>();
                    List<BaseDO> lstDevices = new List<BaseDO>();

                    if (oldOrgDefaultProfile != null)
                    {
                        // Clearing the old default before setting the new one keeps at most one
                        // IsOrganizationDefault profile per model among the profiles saved here.
                        oldOrgDefaultProfile.SetState(DOState.Updated, true);
                        oldOrgDefaultProfile.IsOrganizationDefault = false;
                        lstProfiles.Add(oldOrgDefaultProfile);
                    }

                    //Set to True
                    profile.SetState(DOState.Updated, true);
                    profile.UpdateTime = DateTimeOffset.Now;
                    profile.User = userId;
                    profile.IsOrganizationDefault = true;
                    lstProfiles.Add(profile);

                    // The foreach below is the body of this unbraced if. When there was no
                    // previous default, no devices are reassigned.
                    if (oldOrgDefaultProfile != null)
                    foreach (DeviceDO device in da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ConfigProfile.ID == oldOrgDefaultProfile.ID))
                    {
                        device.SetState(DOState.Updated, true);
                        // Both the navigation property and the foreign key are set, so the two
                        // hold the same profile.
                        device.ConfigProfile = profile;
                        device.ConfigProfilePKID = profile.ID;
                        lstDevices.Add(device);
                    }

                    // Profiles are saved before devices, so the new default profile is persisted
                    // before the devices are pointed at it.
                    da.SaveChanges(lstProfiles);
                    da.SaveChanges(lstDevices);

                    //Save Audit Trail
                    List<DetailInfoDTO> details = new List<DetailInfoDTO>();
                    IAuditTrailMgr auditMgr = new AuditTrailMgr();
                    // The audit detail records old and new default names; when no previous default
                    // existed, the old value is string.Empty.
                    details.Add(auditMgr.ConstructDetailDTO(DeviceConfigLabel.OrganizationDefaultProfile, (oldOrgDefaultProfile == null) ? string.Empty : CommonDS.ConvertString(oldOrgDefaultProfile.Name, oldOrgDefaultProfile.localize), CommonDS.ConvertString(profile.Name, profile.localize)));
                    auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceConfig, AuditTrailEventName.MakeOrganizationDefaultProfile,
                                    false, userId, PKID.ToString(), string.Empty, details);
                }

                //Reload data grid after update
                this.LoadGridData(request, page, profile.DeviceModel.ID);
            }

            //dispose
            da.Dispose();
            return page;
        }

        /// <summary>
        /// Creates a new profile for the model from the submitted ProfileDTO, taking each
        /// category's selected header from CategoryMasterDTO.ID. A name already used for the same
        /// model returns an alert page and creates nothing.
        /// </summary>
        public ProfileMgmtPageDTO AddFromExistingProfile(RequestDO request, ResponseDO response)
        {
            string userId;
            //get new item info
            ProfileDTO newprofile = new ProfileDTO();
            this._PersistUIRequest(request, out userId, out newprofile);

            //validate 
            DataAccessor da = new DataAccessor();
            // DeviceModel.ID arrives as a string and must parse as a long, or long.Parse throws
            // before anything is saved.
            long modelPKID = long.Parse(newprofile.DeviceModel.ID);

            //check to see if new entry exsits
            ConfigProfileDO copy = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => (c.Name == newprofile.Name) && c.DeviceModel.ID == modelPKID).FirstOrDefault();
            if (copy != null)
            {
                return _GetAddEditExistingProfielResponse(newprofile.Name); 
            }

            //if not, persist
            ConfigProfileDO newConfigProfile = new ConfigProfileDO();
            newConfigProfile.SetState(DOState.Created, true);
            newConfigProfile.Name = newprofile.Name;
            newConfigProfile.Comment = newprofile.LastUpdateComment;
            newConfigProfile.UpdateTime = DateTimeOffset.Now;
            newConfigProfile.User = userId;
            // A user-created profile starts as neither factory nor organization default,
            // unlocalized, at version 1. EditProfile increments the version from here.
            newConfigProfile.IsFactoryDefault = false;
            newConfigProfile.IsOrganizationDefault = false;
            newConfigProfile.localize = false;
            newConfigProfile.DeviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == modelPKID).FirstOrDefault();
            newConfigProfile.Version = 1;
            newConfigProfile.ConfigProfileCategories = new List<ConfigProfileCategoryDO>();
            // Each CategoryMasterDTO.ID is treated as a ConfigCategoryHeaderDO PKID. Entries whose
            // header no longer exists are dropped silently, so the saved profile can have fewer
            // categories than the request.
            foreach (CategoryMasterDTO master in newprofile.CategoryList)
            {
                ConfigCategoryHeaderDO ch = da.LoadQuery<ConfigCategoryHeaderDO>(MergeOption.OverwriteChanges).Where(c => c.ID == master.ID).FirstOrDefault();
                if (ch != null)
                {
                    ConfigProfileCategoryDO category = new ConfigProfileCategoryDO();
                    category.ConfigCategoryHeader = ch;
                    category.CreateTime = DateTimeOffset.Now;
                    newConfigProfile.ConfigProfileCategories.Add(category);
                }
            }
            da.SaveChanges(newConfigProfile);
            
            //Save Audit Trail
            IAuditTrailMgr auditMgr = new AuditTrailMgr();
            // The audit entry reads newConfigProfile.ID after SaveChanges, so it records whatever
            // ID the save left on the object.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceConfig, AuditTrailEventName.AddProfile, false, userId, newConfigProfile.ID.ToString(), newConfigProfile.Name, LabelMgr.GetParameterizedLabel("AddNewProfile_1", new string[] { newConfigProfile.Name}));

            //Reload the Data Grid, whether success or fail
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            // The grid is rebuilt for the model of the new profile, not for whatever model the
            // page showed before.
            LoadGridData(request, page, modelPKID);
            //Dispose
            da.Dispose();
            return page;
        }
        
        /// <summary>
        /// Updates the name, the comment and the category selections of an existing profile and
        /// collects a before-and-after audit line for each change. It returns null for a blank
        /// name, an alert page for a duplicate name, and an empty page (no grid reload) for a
        /// factory-default or unknown profile.
        /// </summary>
        public ProfileMgmtPageDTO EditProfile(RequestDO request, ResponseDO response)
        {
            string userId;
            //get new item info
            ProfileDTO profile = new ProfileDTO();
            this._PersistUIRequest(request, out userId, out profile);

            DataAccessor da = new DataAccessor();

            //save audit trail
            IAuditTrailMgr auditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> details = new List<DetailInfoDTO>();

            // A null, empty or whitespace name ends the call with a null result before any query
            // runs.
            if (string.IsNullOrWhiteSpace(profile.Name))
            {
                return null;
            }

            long devicemodelID = long.Parse(profile.DeviceModel.ID);
            
            // The profile's own ID is excluded, so saving it under its unchanged name does not
            // count as a duplicate. Only another profile of the same model with that name blocks
            // the edit.
            ConfigProfileDO copy = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges)
                                                 .Where(c => c.ID != profile.ID && c.Name == profile.Name && c.DeviceModel.ID == devicemodelID).FirstOrDefault();
            if (copy != null)
            {
                return _GetAddEditExistingProfielResponse(profile.Name);
            }

            //Load the config first
            ConfigProfileDO config = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges)
                                              .Where(c => c.ID == profile.ID).FirstOrDefault();
            //response
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();

            // Factory-default profiles are never modified here. A null IsFactoryDefault passes
            // this check and is treated as editable.
            if (config!=null && config.IsFactoryDefault != true)
            {
                
                //updat the meta data
                config.SetState(DOState.Updated, true);
                // Old values are read before they are overwritten, which is why each audit detail
                // is added ahead of its assignment.
                if (config.Name != profile.Name) //Save Name Changes
                {
                    details.Add(auditMgr.ConstructDetailDTO(DeviceLabelConst.Name, config.Name, profile.Name));
                }
                config.Name = profile.Name;
                if (config.Comment != profile.LastUpdateComment) // SaveComments
                {
                    details.Add(auditMgr.ConstructDetailDTO(DeviceLabelConst.Comment, config.Comment, profile.LastUpdateComment));
                }
                config.Comment = profile.LastUpdateComment;
                config.UpdateTime = DateTimeOffset.Now;
                // Each successful edit raises the version by one, for example from 3 to 4, whether
                // or not any field actually changed.
                config.Version = config.Version + 1;
                config.User = userId;
                // Only categories already on the profile are updated. A category type in the
                // request that the profile does not have is ignored, and no new
                // ConfigProfileCategoryDO is created.
                foreach (ConfigProfileCategoryDO item in config.ConfigProfileCategories)
                {
                  
                    string categorytypeid = Constants.CategorySelectID_Prefix + item.ConfigCategoryHeader.ConfigCategoryItem.ID.ToString();
                    // Matching uses the prefixed category-type ID from
                    // LoadCategoryListPerDeviceModel and _LoadCategoryInfo; master.ID then carries
                    // the newly chosen header PKID.
                    CategoryMasterDTO master = profile.CategoryList.Where(c => c.CategoryType.ID == categorytypeid).FirstOrDefault();
                    if (master != null)  //Don't do anything if the Category List cannot be found.
                    {
                        ConfigCategoryHeaderDO ch = da.LoadQuery<ConfigCategoryHeaderDO>(MergeOption.OverwriteChanges).Where(c => c.ID == master.ID).FirstOrDefault();
                        if (ch != null)
                        {
                            if (item.ConfigCategoryHeader.ID != ch.ID) // save this change to audit trail
                            {
                                // A null Localize counts as not localized. A localized name is
                                // shown through its runtime label, so the audit shows readable
                                // text for both the old and the new header.
                                bool isOldHeaderNameLocalized = item.ConfigCategoryHeader.Localize ?? false;
                                bool isNewHeaderNameLocalized = ch.Localize ?? false;
                                string oldHeaderName = isOldHeaderNameLocalized ? LabelMgr.GetRuntimeLabel(item.ConfigCategoryHeader.Name) : item.ConfigCategoryHeader.Name;
                                string newHeaderName = isNewHeaderNameLocalized ? LabelMgr.GetRuntimeLabel(ch.Name) : ch.Name;
                                details.Add(auditMgr.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(ch.ConfigCategoryItem.Description), oldHeaderName, newHeaderName));
                            }
                            item.ConfigCategoryHeader = ch;

                        }

                    
                    }
                }
                // An audit entry is written only when something was recorded. A version-only save
                // produces no audit trail, and the audit is written before the profile itself is
                // saved.
                if (details.Count > 0)
                    auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceConfig, AuditTrailEventName.EditProfile, false, userId, config.ID.ToString(), config.Name, details);
                da.SaveChanges(config);
                
                //Reload data grid after update
                LoadGridData(request, page, devicemodelID);
            } // end of factory default check
          
            
            //dispose
            da.Dispose();
            //return 
            return page;
        }

        /// <summary>
        /// Deletes a profile only if it is not factory default and no device references it.
        /// Otherwise one of the alert pages is returned. An unknown ID yields an empty page.
        /// </summary>
        public ProfileMgmtPageDTO DeleteProfile(RequestDO request, ResponseDO response)
        {
            string userId;
            long PKID = 0;
            this._PersistUIRequest(request, out userId, out PKID);

            DataAccessor da = new DataAccessor();
            ConfigProfileDO device = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PKID).FirstOrDefault();
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            if (device != null)
            {
                long modelPKID = device.DeviceModel.ID;
                //Check to see if factory default 
                if (device.IsFactoryDefault==true)
                {
                    return _GetDeleteFactoryDefaultProfileResponse();
                }

                //check to see if in use
                int inUse = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ConfigProfile.ID == device.ID).Count();
                if (inUse > 0)
                {
                    return _GetDeleteInUseProfileResponse();
                }

                IAuditTrailMgr auditMgr = new AuditTrailMgr();
                string detail = LabelMgr.GetParameterizedLabel("DeleteProfile_1", new string[] { device.Name });
                List<BaseDO> list = new List<BaseDO>();
                // The profile's category rows are marked Deleted and saved before the profile
                // itself, so the children go first.
                foreach (ConfigProfileCategoryDO cat in device.ConfigProfileCategories)
                {
                    cat.SetState(DOState.Deleted);
                    list.Add(cat);
                }
                da.SaveChanges(list);
                device.SetState(DOState.Deleted);
                da.SaveChanges(device);
                // The audit entry carries no record ID or name fields; the deleted profile's name
                // exists only inside the parameterized detail text.
                auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceConfig, AuditTrailEventName.DeleteProfile, false, userId, string.Empty, string.Empty, detail);

                _GetDeleteProfileSuccessMsg(page);
                page.ReloadPage = true;
                // The success message and ReloadPage are set before the grid is filled, so the
                // returned page carries both the message and the model's remaining profiles.
                LoadGridData(request, page, modelPKID);
            }
           
            da.Dispose();
            return page;
        }
        #endregion

        #region handler
        /// <summary>Provide filter configuration for UI</summary>
        /// <param name="request">Request dataObject from UI, containing user information</param>
        /// <param name="response">Response dataObject</param>
        /// <returns></returns>
        public object LoadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            // Returns the user's ProfileMgmt filter config together with their saved view headers,
            // wrapped in one object, as response.Data.
            ProfileMgmtFilterViewConfigDO ConfigDO = new ProfileMgmtFilterViewConfigDO();
            // This handler reads the lower-case user ID parameter, unlike the other handlers. The
            // parameter must be present, because .Value is read straight from FirstOrDefault().
            string userId = request.Parameters.Where(c => c.Name == Constants.request_userID_LowerCase).FirstOrDefault().Value;
            IFilterMgr filterMgr = new FilterMgr();
            ConfigDO.FilterConfigDO = filterMgr.LoadFilterConfig<ProfileMgmtFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString(), false);
            ConfigDO.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString());
            response.Data = ConfigDO;
            return response;
        }

        /// <summary>Service the UI requesting a combo filter for the data grid</summary>
        /// <param name="request">Request dataObject from UI, containing filter information</param>
        /// <param name="response">Response dataObject containing data grid information and filter information</param>
        /// <returns></returns>
        public object ApplyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            // Runs a filter from the request's JSON without saving it. The same deserialized
            // config is returned with the results, so the page keeps the filter state that was
            // applied.
            ProfileMgmtPageDTO dataContainer = new ProfileMgmtPageDTO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            string filterValue = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;
            JavaScriptSerializer ser = new JavaScriptSerializer();
            // The filter parameter must hold JSON that JavaScriptSerializer can map onto
            // ProfileMgmtFilterConfigDO.
            ProfileMgmtFilterConfigDO currentConfig = ser.Deserialize<ProfileMgmtFilterConfigDO>(filterValue);
            dataContainer.filterConfigDO = currentConfig;

            dataContainer.testRecordDTOList = _GetFilteredResults(currentConfig, userId);
            response.Data = dataContainer;
            return response;
        }

        /// <summary>Confirm apply custom filter request and return the filtered results</summary>
        /// <param name="request">Request dataObject from UI, containing filter configuration to save</param>
        /// <param name="response">Response dataObject containing filtered data results</param>
        /// <returns></returns>
        public object SaveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ProfileMgmtFilterConfigDO currentConfig = new ProfileMgmtFilterConfigDO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            string filterValue = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;
            // The view name and the default flag are read by position, so the request must list
            // them at indexes 4 and 5. Convert.ToBoolean on a string accepts only "true" or
            // "false" (any case), maps null to false and throws FormatException for anything else.
            string myviewName = request.Parameters[4].Value;
            bool default_checked = Convert.ToBoolean(request.Parameters[5].Value);
            JavaScriptSerializer ser = new JavaScriptSerializer();
            currentConfig = ser.Deserialize<ProfileMgmtFilterConfigDO>(filterValue);

            IFilterMgr filterMgr = new FilterMgr();
            // The view is saved under this user and the ProfileMgmt type, and the refreshed header
            // list is returned so the UI can show the new view.
            filterMgr.SaveMyView(myviewName, userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString(), currentConfig, default_checked);
            MyViewHeader[] lstHeaders = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString());
            response.Data = lstHeaders;
            return response;
        }

        /// <summary>
        /// Loads a saved view by name for the user and re-runs its filters. Only filters marked
        /// Display are passed to the search, and the loaded config is returned with the rows.
        /// </summary>
        public object ApplySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ProfileMgmtPageDTO dataContainer = new ProfileMgmtPageDTO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The view name is read from parameter index 2, so callers must put it in that
            // position.
            string myviewName = request.Parameters[2].Value;

            IFilterMgr filterMgr = new FilterMgr();
            //Prepare DataRequest
            DataAccessor da = new DataAccessor();
            DataRequest<ConfigProfileUIDDO> dataRequest = new DataRequest<ConfigProfileUIDDO>();
            MyViewHeader header = new MyViewHeader();
            header.Name = myviewName;
            header.Type = FilterMgr.FilterFunctonType.ProfileMgmt.ToString();
            header.UserID = userId;
            ProfileMgmtFilterConfigDO config = filterMgr.LoadMyViewConfigDO<ProfileMgmtFilterConfigDO>(header);
            // The call receives a copy of the list, but the list holds the same FilterDO objects
            // as config.CombFilters, so any change the call makes to the filters is seen by the
            // loop below.
            filterMgr.LoadFilterOutboundData(config.CombFilters.ToList());
            foreach (FilterDO filter in config.CombFilters)
            {
                if (filter.Display) //Pass this filter setting to backend data obj.
                {
                    dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                }
            }
            dataRequest.LoginName = userId;
            // The search result is narrowed in memory to rows whose Assigner is this user or
            // "System". The same rule is applied in _GetFilteredResults and _LoadProfileList.
            List<ConfigProfileUIDDO> profileDOList = da.Search<ConfigProfileUIDDO>(dataRequest).Where(c => c.Assigner == userId || c.Assigner == "System").ToList();
            List<ProfileMasterDTO> profileDTOList = new List<ProfileMasterDTO>();
            if (profileDOList != null && profileDOList.Count > 0)
            {
                // Rows are converted newest first by UpdateTime, which is the grid order used
                // throughout this class.
                foreach (ConfigProfileUIDDO item in profileDOList.OrderByDescending(c => c.UpdateTime))
                {
                    profileDTOList.Add(_DDO2DTO(item));
                }
            }

            dataContainer.filterConfigDO = config;
            dataContainer.testRecordDTOList = profileDTOList;
            response.Data = dataContainer;
            return response;
        }

        public object DeleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The view name is positional at index 2, as in ApplySavedComboFilterHandler. The
            // user's remaining headers are returned after the delete.
            string myviewName = request.Parameters[2].Value;
            IFilterMgr filterMgr = new FilterMgr();
            string functionType = FilterMgr.FilterFunctonType.ProfileMgmt.ToString();
            filterMgr.DeleteMyView(myviewName, userId, functionType);
            MyViewHeader[] lstHeaders = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString());
            response.Data = lstHeaders;
            return response;
        }
        
        #endregion

        #region Private Methods
        /// <summary>
        /// Every combined filter is passed on, with no check of Display or ItemValues. This differs
        /// from the saved-view and grid-load paths, which do filter the list first.
        /// </summary>
        private List<ProfileMasterDTO> _GetFilteredResults(ProfileMgmtFilterConfigDO config, string userId)
        {
            DataAccessor da = new DataAccessor();
            //Prepare DataRequest
            DataRequest<ConfigProfileUIDDO> dataReq = new DataRequest<ConfigProfileUIDDO>();
            foreach (FilterDO comboFilter in config.CombFilters)
            {
                dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });
            }

            List<ConfigProfileUIDDO> profileDOList = da.Search<ConfigProfileUIDDO>(dataReq).Where(c => c.Assigner == userId || c.Assigner == "System").ToList(); ;
            List<ProfileMasterDTO> profileDTOList = new List<ProfileMasterDTO>();
            
            if (profileDOList != null && profileDOList.Count > 0)
            {
                foreach (ConfigProfileUIDDO item in profileDOList.OrderByDescending(c => c.UpdateTime))
                {
                    profileDTOList.Add(_DDO2DTO(item));
                }
            }
            return profileDTOList;
        }

   

        /// <summary>
        /// Reads the user and a JSON ProfileDTO from the request. A missing user gives
        /// string.Empty.
        /// </summary>
        private void _PersistUIRequest(RequestDO request, out string user, out ProfileDTO profile)
        {
            CommandParameterDO commandParameterDO = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            user = (commandParameterDO != null) ? commandParameterDO.Value : string.Empty;
            CommandParameterDO commandParameterDO2 = request.Parameters.Where(c => c.Name == Constants.request_ProfileDTO).FirstOrDefault();
            string dto = (commandParameterDO2 == null) ? string.Empty : commandParameterDO2.Value;
            JavaScriptSerializer jss = new JavaScriptSerializer();
            profile = jss.Deserialize<ProfileDTO>(dto);
        }

        /// <summary>
        /// A missing or non-numeric ID leaves id at 0 because TryParse fails. Callers using
        /// FirstOrDefault then find no profile and return an empty page, while UpdateProfileStatus,
        /// which uses First, throws.
        /// </summary>
        private void _PersistUIRequest(RequestDO request, out string user, out long id)
        {
            CommandParameterDO commandParameterDO = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            string PKID = (commandParameterDO == null) ? string.Empty : commandParameterDO.Value;
            id = 0;
            long.TryParse(PKID, out id);
            CommandParameterDO commandParameterDO2 = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            user = (commandParameterDO2 == null) ? string.Empty : commandParameterDO2.Value;
        }

        /// <summary>
        /// Builds the detail view plus one DeviceAssignmentDTO per device carrying this profile's
        /// PKID, found through ProfileAssignmentFilterDef. It returns null when the profile is
        /// null.
        /// </summary>
        private ProfilePageDetailDTO _LoadAssignedDevicesWithDetail(DataAccessor da, ConfigProfileDO profile)
        {
            if (profile != null)
            {
                ProfilePageDetailDTO page = new ProfilePageDetailDTO();
                DataRequest<DeviceConfigProfileDDO> dataRequest = new DataRequest<DeviceConfigProfileDDO>();
                ProfileAssignmentFilterDef devicefilter = new ProfileAssignmentFilterDef();
                FilterDO configProfilePKID = devicefilter.ConfigProfilePKID;
                configProfilePKID.ItemValues = profile.ID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { configProfilePKID });
                List<DeviceConfigProfileDDO> configProfileDOList = da.Search<DeviceConfigProfileDDO>(dataRequest);
                page.FullDetail = _DO2DTO(da, profile, true);

                page.AssignedDeviceList = new List<DeviceAssignmentDTO>();
                foreach (DeviceConfigProfileDDO item in configProfileDOList)
                {
                    DeviceAssignmentDTO device = new DeviceAssignmentDTO();
                    device.DeviceName = item.Name;
                    LocationIDSet locSet = LocationMgr.GetLocationIDSet(item.LocationPKID);
                    // A PKID of -1 means that level of the location is absent. The path is built
                    // from facility, department and area, with HierarchySeparator placed before
                    // the department and area names. With facility F, department D and no area,
                    // the result is OutputLocationDisplay(F) followed by the separator and D. A
                    // PKID that is not -1 must exist as a LocationDO, since .Name is read straight
                    // from FirstOrDefault().
                    device.DeviceLocation = (locSet.FacilityuPKID == -1) ? "" : CommonLabelConstants.OutputLocationDisplay(da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locSet.FacilityuPKID).FirstOrDefault().Name);
                    device.DeviceLocation += (locSet.DeptPKID == -1) ? "" : CommonLabelConstants.HierarchySeparator + da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locSet.DeptPKID).FirstOrDefault().Name;
                    device.DeviceLocation += (locSet.AreaLocPKID == -1) ? "" : CommonLabelConstants.HierarchySeparator + da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locSet.AreaLocPKID).FirstOrDefault().Name;
                    device.SerialNum = item.SerialID;
                    device.AssignedBy = item.Assigner;
                    device.AssignedTime = item.UpdateTime.ConvertToDateTimeString();
                    page.AssignedDeviceList.Add(device);
                }
                return page;
            }
            return null;
        }

        /// <summary>
        /// Builds one page of grid rows. It combines the user's persisted filters with either the
        /// filter JSON from the request or a device-model filter, applies the Assigner rule in
        /// memory and converts the rows newest first.
        /// </summary>
        private List<ProfileMasterDTO> _LoadProfileList(DataAccessor da, RequestDO request,
                                                          out List<ConfigProfileUIDDO> ddorecord, long modelPKID)
        {
            #region Persist UIRequest

            int index = 1;
            int perpage = 500;
            string userId, filter, filterDefault, filterMyView, filterApply;

            // The defaults given to index and perpage are replaced, because
            // CommonDS.PersistUIRequest assigns them as out parameters.
            CommonDS.PersistUIRequest(request, out filter, out index, out perpage, out userId, out filterDefault, out filterMyView, out filterApply);
            #endregion
            //Load the filter value
            DataRequest<ConfigProfileUIDDO> dataRequest = new DataRequest<ConfigProfileUIDDO>();

            IFilterMgr filterMgr = new FilterMgr();
            ProfileMgmtFilterConfigDO config = filterMgr.LoadFilterConfig<ProfileMgmtFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileMgmt.ToString(), false);
            foreach (FilterDO item in config.CombFilters)
            {
                // Persisted filters with no ItemValues are left out, so only filters holding a
                // value narrow the search.
                if (item.ItemValues != null)
                {
                    dataRequest.FilterList.Add(new List<BaseDO>() { item });
                }
            }

            //Consturct filter
            ProfileMgmtFilterDef filterDef = new ProfileMgmtFilterDef();
            // When the request carries filter JSON, its filters are used and the modelPKID
            // argument is ignored. Otherwise the grid is limited to a single device model.
            if (filterApply!=null)
            {
                //Get from the results from service
                //Note: Filter setting have been applied in service
                JavaScriptSerializer jss = new JavaScriptSerializer();
                ProfileMgmtFilterConfigDO filterconfig = jss.Deserialize<ProfileMgmtFilterConfigDO>(filterApply);
                foreach (FilterDO item in filterconfig.CombFilters)
                {
                    dataRequest.FilterList.Add(new List<BaseDO>() { item });
                }
            }
            else //Check to see if deviceModel Exists, else it will be the default in the smart filter
            {
                //If this is a new config, need, need to look for the first Active Model
                if (modelPKID == 0)
                {
                    // For modelPKID 0, the first active model that supports config, ordered by
                    // Description, is chosen. At least one such model must exist, because .ID is
                    // read directly from FirstOrDefault().
                    modelPKID = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                                        .Where(c => c.Active==true && c.SupportConfig == true)
                                                        .OrderBy(c => c.Description).FirstOrDefault().ID;
                }
                FilterDO modelFilter = filterDef.DeviceModelPKID;
                modelFilter.ItemValues = modelPKID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { modelFilter });
            }

            //data paging
            dataRequest.RequestedStartRowNum = 0;
            // The page number is 1-based. With index 3 and perpage 500 the start row is (3 - 1) *
            // 500 = 1000. An index of 0 or less keeps the start at row 0.
            if (index > 0)
            {
                dataRequest.RequestedStartRowNum = (index - 1) * perpage;
            }
            dataRequest.LoginName = request.LoginName;
            ddorecord = da.Search<ConfigProfileUIDDO>(dataRequest).Where(c => c.Assigner == userId || c.Assigner == "System").ToList();

            //DDO2DTO
            List<ProfileMasterDTO> dtorecord = new List<ProfileMasterDTO>();
            if (ddorecord != null && ddorecord.Count > 0)
            {
                foreach (ConfigProfileUIDDO item in ddorecord.OrderByDescending(c => c.UpdateTime))
                {
                    dtorecord.Add(_DDO2DTO(item));
                }
            }
            return dtorecord;
        }

        /// <summary>
        /// Converts one search row to a grid DTO and returns null for a null row. Each call opens
        /// and disposes its own DataAccessor to count the devices that use the profile.
        /// </summary>
        private ProfileMasterDTO _DDO2DTO(ConfigProfileUIDDO ddo)
        {
            if (ddo != null)
            {
                ProfileMasterDTO device = new ProfileMasterDTO();
                device.ID = ddo.ID;
                device.Name = CommonDS.ConvertString(ddo.Name, ddo.localize);
                device.DeviceModel = new DataElement() { ID = ddo.DeviceModelPKID.ToString(), Label = ddo.DeviceModelName };
                device.LastUpdatedBy = ddo.Assigner;
                device.LastUpdateTime = ddo.UpdateTime.ConvertToDateTimeString();
                device.Version = ddo.Version.ToString();
                DataAccessor dataAccessor = new DataAccessor();
                // Status is Yes when at least one DeviceDO references the profile, and No
                // otherwise.
                device.Status = (dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ConfigProfile.ID == ddo.ID).Count() > 0) ? CommonLabelConstants.Yes : CommonLabelConstants.No;
                // Convert.ToBoolean turns a null IsFactoryDefault into false, so a null counts as
                // not factory default in both the label and IsDefault.
                device.IsFactoryDefault = new DataElement() { Label = (ddo.IsFactoryDefault==true) ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = Convert.ToBoolean(ddo.IsFactoryDefault) };
                device.IsOrganizationDefault = new DataElement() { Label = ddo.IsOrganizationDefault ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = ddo.IsOrganizationDefault };


                dataAccessor.Dispose();
                return device;
            }
            return null;
        }

        /// <summary>
        /// Builds the detail DTO using the caller's accessor. Category details are filled only when
        /// includeItemDetail is true; otherwise CategoryList is left as an empty list, not null.
        /// </summary>
        private ProfileDTO _DO2DTO(DataAccessor da, ConfigProfileDO profile, bool includeItemDetail = false)
        {
            if (profile != null)
            {
                ProfileDTO master = new ProfileDTO();
                master.ID = profile.ID;
                master.Name = CommonDS.ConvertString(profile.Name, profile.localize);
                master.DeviceModel = new DataElement() { ID = profile.DeviceModel.ID.ToString(), Label = profile.DeviceModel.Description };
                // LastUpdatedBy goes through ConvertString using the profile's localize flag, the
                // same flag applied to the name.
                master.LastUpdatedBy = CommonDS.ConvertString(profile.User, profile.localize);  
                master.LastUpdateTime = profile.UpdateTime.ConvertToDateTimeString();
                master.LastUpdateComment = profile.Comment;
              

                //device is assigned or not?
                if (da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ConfigProfile.ID == profile.ID).Count() > 0)
                {
                    master.Status = CommonLabelConstants.Yes;
                    master.HasAssignedDevices = true;
                }
                else
                {
                    master.Status = CommonLabelConstants.No;
                    master.HasAssignedDevices = false;
                }

                master.Version = profile.Version.ToString();
                master.IsFactoryDefault = new DataElement() { Label = (profile.IsFactoryDefault==true) ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = Convert.ToBoolean(profile.IsFactoryDefault) };

                master.IsOrganizationDefault = new DataElement() { Label = profile.IsOrganizationDefault ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = profile.IsOrganizationDefault };

                master.CategoryList = new List<CategoryMasterDTO>();
                if (includeItemDetail)
                {
                    _LoadCategoryInfo(da, profile, master.CategoryList);
                }
                return master;
            }
            return null;
        }

        /// <summary>
        /// Adds one CategoryMasterDTO per profile category, ordered by the runtime label of the
        /// category item's description. Each one carries the selected header as ID and Name and
        /// lists every header of that category type for the profile's model as options.
        /// </summary>
        private void _LoadCategoryInfo(DataAccessor da, ConfigProfileDO profile, List<CategoryMasterDTO> categoryList)
        {
            if (profile != null)
            {
                foreach (ConfigProfileCategoryDO c in profile.ConfigProfileCategories.OrderBy(c => LabelMgr.GetRuntimeLabel(c.ConfigCategoryHeader.ConfigCategoryItem.Description)))
                {
                    ConfigCategoryHeaderDO cc = c.ConfigCategoryHeader;
                    // A category row without a header is skipped. The header's ConfigCategoryItem
                    // is assumed present, because the ordering above already reads its
                    // Description.
                    if (cc != null)
                    {
                        CategoryMasterDTO master = new CategoryMasterDTO();
                        master.ID = cc.ID;
                        master.Name = CommonDS.ConvertString(cc.Name, cc.Localize);
                        ConfigCategoryItemDO type = cc.ConfigCategoryItem ;
                        master.DisplayOrder = type.DisplayOrder.ToString();
                        master.CategoryType = new DataElement() { ID = Constants.CategorySelectID_Prefix + type.ID.ToString(), Label = LabelMgr.GetRuntimeLabel(type.Description) };
                        //Load Option List Under this category
                        List<DataElement> list = new List<DataElement>();
                        // Options are limited to headers of the same category item and the same
                        // device model as the profile, then sorted by display label.
                        foreach (ConfigCategoryHeaderDO o in da.LoadQuery<ConfigCategoryHeaderDO>(MergeOption.OverwriteChanges).Where(h => h.ConfigCategoryItem.ID == type.ID && h.DeviceModel.ID == profile.DeviceModel.ID))
                        {
                            list.Add(new DataElement() { ID = o.ID.ToString(), Label = CommonDS.ConvertString(o.Name,o.Localize) });
                        }
                        master.OptionList = list.OrderBy(e => e.Label).ToList();
                        categoryList.Add(master);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a page with ReloadPage false and a single Alert line saying factory-default
        /// profiles cannot be deleted; no grid data is loaded.
        /// </summary>
        private ProfileMgmtPageDTO _GetDeleteFactoryDefaultProfileResponse()
        {
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            page.ReloadPage = false;
            page.MsgResult = new UIMessageDTO();
            page.MsgResult.DisplayMessage = true;
            page.MsgResult.MsgType = "Alert";
            page.MsgResult.MessageList = new List<MessageObj>();
            page.MsgResult.MessageList.Add(new MessageObj { HTMLElement = "Line", ClassName = "", MsgString = new List<string>{DeviceConfigLabel.Msg_FactoryDefaultProfileCannotDelete} });
            
            return page;
        }
        
        /// <summary>
        /// Returns the refusal for a profile that devices still use: ReloadPage false and two Alert
        /// lines, the in-use message followed by the pointer to on-screen help.
        /// </summary>
        private ProfileMgmtPageDTO _GetDeleteInUseProfileResponse()
        {
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            page.MsgResult = new UIMessageDTO();
            page.ReloadPage = false;
            page.MsgResult.DisplayMessage = true;
            page.MsgResult.MsgType = "Alert";
            page.MsgResult.MessageList = new List<MessageObj>
                                         {new MessageObj
                                              {
                                                  HTMLElement = "Line", ClassName = "", MsgString = new List<string>{DeviceConfigLabel.Msg_InUseProfileCannotDelete}
                                              },
                                          new MessageObj
                                              {
                                                  HTMLElement = "Line", ClassName = "", MsgString = new List<string>{DeviceConfigLabel.Msg_ReferOnScreenHelpForMoreInformation}
                                              }
                                          };
            return page;
        }

        /// <summary>
        /// Returns the shared duplicate-name alert for add and edit, with the rejected name
        /// inserted into the parameterized "Msg_AlreadyExists_1" label.
        /// </summary>
        private ProfileMgmtPageDTO _GetAddEditExistingProfielResponse(string newItemName)
        {
            
            ProfileMgmtPageDTO page = new ProfileMgmtPageDTO();
            page.MsgResult = new UIMessageDTO();
            page.ReloadPage = false;
            page.MsgResult.DisplayMessage = true;
            page.MsgResult.MsgType = "Alert";
            page.MsgResult.MessageList = new List<MessageObj>();
            page.MsgResult.MessageList.Add(new MessageObj { HTMLElement = "Line", ClassName = "", MsgString = new List<string>{LabelMgr.GetParameterizedLabel("Msg_AlreadyExists_1", new string[]{newItemName})} });
            return page;
        }

        /// <summary>
        /// Writes the success alert into the caller's page, not a new one, and sets ReloadPage
        /// true, so DeleteProfile can go on to fill the grid on the same object.
        /// </summary>
        private void _GetDeleteProfileSuccessMsg(ProfileMgmtPageDTO dataContainer)
        {
            dataContainer.MsgResult = new UIMessageDTO();
            dataContainer.ReloadPage = true;
            dataContainer.MsgResult.DisplayMessage = true;
            dataContainer.MsgResult.MsgType = "Alert";
            dataContainer.MsgResult.MessageList = new List<MessageObj>();
            dataContainer.MsgResult.MessageList.Add(new MessageObj { HTMLElement = "Line", ClassName = "", MsgString = new List<string> { DeviceConfigLabel.Msg_ProfileSuccessfullyDeleted } });
        }
          
     
        #endregion
    }
}
