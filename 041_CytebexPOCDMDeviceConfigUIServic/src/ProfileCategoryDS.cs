/*
 * Serves the profile category screen: it builds grid pages of configuration categories for a
 * device model, loads one category's attribute values and the profiles that use it, and creates,
 * edits, deletes or changes the status of categories, writing an audit trail entry for each
 * change. Requests arrive as RequestDO objects whose named parameters are read by the
 * _PersistUIRequest overloads or by position. Results are returned as page or detail DTOs, or
 * placed in ResponseDO.Data. Each public data method opens its own DataAccessor, and after a write
 * the grid is rebuilt through LoadGridData so the caller gets the refreshed list. Saved per-user
 * filter views are stored and read through FilterMgr under the ProfileCategory filter type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    /// <summary>
    /// Data Service for Profile/Category.
    /// </summary>
    public class ProfileCategoryDS
    {
        #region Helpers

        /// <summary>
        /// Prepares the page load with filters columns.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="dataContainer">The data container.</param>
        /// <param name="userId">The user identifier.</param>
        public void PreparePageLoadWithFiltersColumns(RequestDO request, CategoryPageDTO dataContainer, out string userId)
        {
            // The user ID is optional here. A missing parameter yields a null userId, which is
            // passed unchanged to the filter and column loaders and also handed back to the caller
            // through the out parameter.
            CommandParameterDO param = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            userId = param != null ? param.Value : null;

            // Both filter calls below use the same ProfileCategory function type string. The
            // filter configuration and the saved view headers therefore belong to the same
            // per-user set that SaveComboFilterHandler and DeleteSavedComboFilterHandler write.
            IFilterMgr fileMgr = new FilterMgr();

            dataContainer.filterConfigDO = fileMgr.LoadFilterConfig<ProfileCategoryFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            dataContainer.FilterViewConfigDO = fileMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());

            // Column layout is looked up by this fixed control name together with the user, so
            // per-user grid column settings are read from that key.
            string controlname = "ProfileCategoryControlConfig";
            dataContainer.ConfigData = ProfileCategoryColumnConfig.LoadControlConfig(controlname, userId);
        }

        /// <summary>
        /// Must run after the grid list has been filled by LoadGridData, because it reads
        /// testRecordDTOList. That list is ordered by update time descending, so the detail shown
        /// is the most recently updated category. With a null or empty list, DetailItem is left
        /// untouched.
        /// </summary>
        public void PreparePageLoadWithFirstRecord(ResponseDO response, CategoryPageDTO dataContainer)
        {
            if (dataContainer.testRecordDTOList != null && dataContainer.testRecordDTOList.Count > 0)
            {
                long firstItemId = dataContainer.testRecordDTOList.First().ID;
                response.DetailItem = LoadCategoryDetail(firstItemId);
            }
        }

        /// <summary>
        /// Loads the grid data.Nested dataContainer
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="dataContainer">The data container.</param>
        public void LoadGridData(RequestDO request, CategoryPageDTO dataContainer, long devicemodelid)
        {
            DataAccessor da = new DataAccessor();
            List<ConfigCategoryDDO> ddorecord = new List<ConfigCategoryDDO>();
            // Only active models that support configuration are candidates, ordered by
            // description, so the default model is the alphabetically first one. Example: with
            // active models "B-200" and "A-100", the ID of A-100 is used when the caller passes 0.
            List<DeviceModelDO> devicemodelList = da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true && c.SupportConfig == true).OrderBy(c => c.Description).ToList();
            // A devicemodelid of 0 means no model was chosen. If no candidate model exists, it
            // stays 0.
            if (devicemodelid == 0 && devicemodelList.Count() > 0)
            {
                devicemodelid = devicemodelList.FirstOrDefault().ID;
            }
            // _LoadCategoryList also returns the raw search rows through ddorecord. Only the
            // converted DTO list is kept on the container.
            dataContainer.testRecordDTOList = _LoadCategoryList(da, request, out ddorecord, devicemodelid);         
            // Category types come from the same model's factory-default profiles, so the type list
            // matches the model the grid was built for.
            dataContainer.CategoryTypeList = LoadCategoryTypeListPerDeviceModel(devicemodelid);
            da.Dispose();
        }

       /// <summary>
       /// Collects the category types used by the factory-default profiles of one model. Each
       /// profile-category link is followed to its category header and then to that header's
       /// category item, whose description becomes a runtime label.
       /// </summary>
       public List<CategoryMasterDTO> LoadCategoryTypeListPerDeviceModel(long modelID)
        {
            DataAccessor da = new DataAccessor();
            List<CategoryMasterDTO> categoryMasterList = new List<CategoryMasterDTO>();

            var configProfileCategoryQuery = da.LoadQuery<ConfigProfileCategoryDO>()
                    .Where(c => c.ConfigProfile.DeviceModel.ID == modelID && c.ConfigProfile.IsFactoryDefault == true);
            // The loop runs once per profile-category link and does no de-duplication. A category
            // item reached through several factory-default profiles therefore appears once per
            // link.
            foreach (var configProfileCategoryObj in configProfileCategoryQuery)
            {
                var configCategoryItemObj = configProfileCategoryObj.ConfigCategoryHeader.ConfigCategoryItem;
                // Links whose header has no category item are skipped rather than added with empty
                // values.
                if (configCategoryItemObj != null)
                {
                    categoryMasterList.Add(new CategoryMasterDTO
                    {
                        Name = LabelMgr.GetRuntimeLabel(configCategoryItemObj.Description),
                        ID = configCategoryItemObj.ID,
                        DisplayOrder = configCategoryItemObj.DisplayOrder.ToString()
                    });
                }
            }
            da.Dispose();

            // Sorting is by the translated label, not by DisplayOrder; DisplayOrder is only passed
            // through as a string.
            return categoryMasterList.OrderBy(c => c.Name).ToList();
        }
        /// <summary>
        /// Loads the category detail.
        /// </summary>
        /// <param name="categoryPKID">The category pkid.</param>
        /// <returns></returns>
        public CategoryPageDetailDTO LoadCategoryDetail(long categoryPKID)
        {
            // Loads a category header by primary key and builds its detail DTO with full attribute
            // data and its assigned profiles. When no header matches, category is null and the
            // helpers return an empty CategoryDTO and an empty profile list rather than throwing.
            DataAccessor da = new DataAccessor();
            ConfigCategoryHeaderDO category = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.ID == categoryPKID).FirstOrDefault();
            // The same DataAccessor is handed down so the attribute and profile lookups share it.
            // It is disposed only after both helpers have finished with it.
            CategoryPageDetailDTO retValue = _LoadAssignedProfilesWithDetail(da, category);
            da.Dispose();
            return retValue;
        }

        /// <summary>
        /// Returns exactly the same result as LoadCategoryDetail, including the attribute list, not
        /// only the profiles.
        /// </summary>
        public CategoryPageDetailDTO LoadAssignedProfiles(long categoryPKID)
        {
            return LoadCategoryDetail(categoryPKID);
        }

        /// <summary>
        /// Sets the status of the category whose ID the request names, and returns its detail.
        /// </summary>
        public CategoryPageDetailDTO UpdateCategoryStatus(RequestDO request, string status)
        {
            long id;
            string userId;
            // The ID comes from the request's ID parameter. A missing or non-numeric value leaves
            // id at 0.
            _PersistUIRequest(request, out userId, out id);
            DataAccessor da = new DataAccessor();
            // First() throws InvalidOperationException when no header has this ID, so an unknown
            // or zero ID ends the call before anything is written.
            ConfigCategoryHeaderDO category = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.ID == id).First();
            // The status is matched by name against the ConfigStatus rows. First() throws if that
            // status name does not exist, again before any save.
            category.ConfigStatus = da.LoadQuery<ConfigStatusDO>().Where(c => c.Name == status).First();
            // The state is set before SaveChanges, the same flag-then-save order used for creates,
            // edits and deletes elsewhere in this class.
            category.SetState(DOState.Updated);
            da.SaveChanges(category);
            da.Dispose();
            // The detail is reloaded through a fresh DataAccessor after the first one is disposed,
            // so it is read after the status change has been saved.
            return LoadCategoryDetail(id);
        }

        /// <summary>
        /// Builds the attribute form for a new category from the model's default config items. For
        /// each group it emits a header row with a null Value, then that group's items, each
        /// carrying its default InstCode as Value, its options, its enable state and its resolved
        /// validation rule.
        /// </summary>
        public List<ConfigItemDetailDTO> LoadAttributeListPerCategoryType(RequestDO request)
        {
            #region Parameters
            // Both the category type ID and the device model ID are required. If either parameter
            // is missing its value is null and long.Parse throws ArgumentNullException; a
            // non-numeric value throws FormatException.
            CommandParameterDO paramCategoryTypeID = request.Parameters.Where(c => c.Name == Constants.request_CategoryTypeID).FirstOrDefault();
            string categoryTypeIDValue = paramCategoryTypeID != null ? paramCategoryTypeID.Value : null;
            long categoryTypeID = long.Parse(categoryTypeIDValue);
            CommandParameterDO paramDeviceModelID = request.Parameters.Where(c => c.Name == Constants.request_DeviceModelID).FirstOrDefault();
            string deviceModelIDValue = paramDeviceModelID != null ? paramDeviceModelID.Value : null;
            long deviceModelID = long.Parse(deviceModelIDValue);
            #endregion

            DataAccessor da = new DataAccessor();
            DataRequest<DeviceModelConfigItemDefaultDDO> drconfigItem = new DataRequest<DeviceModelConfigItemDefaultDDO>();
            // The filter definitions come from a new ProfileCategoryFilterDef. Each FilterDO is
            // given a value and added to FilterList as its own inner list.
            ProfileCategoryFilterDef configItemFilterConfig = new ProfileCategoryFilterDef();
            FilterDO filterCategoryTypePKID = configItemFilterConfig.CategoryTypePKID;
            filterCategoryTypePKID.ItemValues = categoryTypeID.ToString();
            drconfigItem.FilterList.Add(new List<BaseDO> { filterCategoryTypePKID });
            FilterDO filterDeviceModelPKID = configItemFilterConfig.DeviceModelPKID;
            filterDeviceModelPKID.ItemValues = deviceModelID.ToString();
            drconfigItem.FilterList.Add(new List<BaseDO> { filterDeviceModelPKID });

            // The search returns the default config item rows matching both filters, that is, this
            // category type and this device model.
            List<DeviceModelConfigItemDefaultDDO> ddorecord = da.Search<DeviceModelConfigItemDefaultDDO>(drconfigItem);
            List<ConfigItemDetailDTO> retValue = new List<ConfigItemDetailDTO>();
            // Rows are ordered by GroupDisplayOrder before grouping. GroupBy keeps the order in
            // which each group name first appears, so groups come out in display order. Example:
            // group Network with order 1 and group Display with order 2 yield Network's header and
            // items first, then Display's.
            foreach (var configItemGroup in ddorecord.OrderBy(d => d.GroupDisplayOrder).GroupBy(c => c.GroupName))
            {
                // A group produced by GroupBy always has at least one row, so groupItem supplies
                // the group-level layout fields for the header row.
                DeviceModelConfigItemDefaultDDO groupItem = configItemGroup.FirstOrDefault();
                if (groupItem != null)
                {
                    ConfigItemDetailDTO tempGroup = new ConfigItemDetailDTO();
                    tempGroup.DisplayOrder = groupItem.GroupDisplayOrder.ToString();
                    tempGroup.Name = LabelMgr.GetRuntimeLabel(groupItem.GroupName);
                    tempGroup.Colspan = groupItem.GroupLayoutGrid;
                    tempGroup.Markupstyle = groupItem.GroupMarkupStyle;
                    // A null Value marks this entry as a group header in the flat list the UI
                    // receives. Its item rows follow it directly.
                    tempGroup.Value = null;
                    retValue.Add(tempGroup);

                    foreach (var item in configItemGroup.OrderBy(c => c.ItemDisplayOrder))
                    {
                        ConfigItemDetailDTO temp = new ConfigItemDetailDTO();
                        // No ID is set on these rows because nothing has been saved yet.
                        // AddCategory matches submitted values by Constants.AttributeNamePrefix
                        // plus the model config item ID.
                        temp.DeviceModelConfigItemID = item.DeviceModelConfigItemPKID;

                        temp.DeviceTypeConfigItemID = item.DeviceTypeConfigItemPKID;
                        temp.SetName = item.SetName;
                        temp.Value = item.InstCode;
                        temp.Name = LabelMgr.GetRuntimeLabel(item.ItemDescription);
                        temp.DisplayOrder = item.ItemDisplayOrder.ToString();
                        temp.PlaceHolder = LabelMgr.GetRuntimeLabel(item.StakeholderText);
                        temp.Colspan = item.ColSpan.ToString();
                        temp.SameUnitIdentifier = item.LayoutPosition;
                        temp.UIType = item.UIType;
                        temp.KeyValueType = item.KeyValueType;
                        temp.Min = item.Min.ToString();
                        temp.Max = item.Max.ToString();
                        temp.IsRequired = item.IsRequired;
                        temp.SpecialInstruction = item.SpecialInstruction;
                        // Options are filtered from the shared list held by DeviceConfigCmdHandler
                        // by comparing each entry's Key with the device type config item ID as a
                        // string.
                        temp.OptionList = DeviceConfigCmdHandler.ConfigItemOptionDEs.Where(c => c.Key == item.DeviceTypeConfigItemPKID.ToString()).ToList();
                        string internalName;
                        List<ChildInformation> DisableCollection;
                        bool isEnable;
                        // Fills in the internal name, the children this item disables and whether
                        // it starts enabled. The model-default overload is used because no
                        // category exists yet.
                        _LoadInternalNameAndDisabledChildren(da, item, out internalName, out DisableCollection, out isEnable);
                        temp.InternalName = internalName;
                        temp.DisableCollection = DisableCollection;
                        temp.Enabled = isEnable;
                        // The raw ConfigCode is rewritten so that its target name becomes the
                        // target item's model config item ID within this category type and model.
                        temp.ValidateAgaistRule = _GetValidationRule(da, item.ConfigCode, categoryTypeID, deviceModelID);
                        retValue.Add(temp);
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Adds the Category.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public CategoryPageDTO AddCategory(RequestDO request, ResponseDO response)
        {
            #region Get Data From UI
            string userId = null;
            CategoryDTO categoryDetail = new CategoryDTO();
            // The category fields and attribute values arrive as one JSON string in the request's
            // CategoryDTO parameter, together with the user ID.
            _PersistUIRequest(request, out userId, out categoryDetail);
            #endregion

            #region Validation for Uniqueness
            DataAccessor da = new DataAccessor();
            // DeviceModel.ID arrives as a string and must be numeric; long.Parse throws otherwise.
            long modelPKID = long.Parse(categoryDetail.DeviceModel.ID);
            // Names must be unique per device model. An existing header with the same name and
            // model stops the add and returns an alert DTO without saving anything.
            ConfigCategoryHeaderDO temp = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.Name == categoryDetail.Name && c.DeviceModel.ID == modelPKID).FirstOrDefault();
            if (temp != null)
            {
                return _GetAddEditExistingCategoryResponse(categoryDetail.Name);
            }
            #endregion

            #region Get Detail Values
            ConfigCategoryHeaderDO detailInfo = new ConfigCategoryHeaderDO();
            // The header is flagged for creation before it is filled. Its values reach SaveChanges
            // only through the header's ConfigCategoryValues list.
            detailInfo.SetState(DOState.Create_Assigned, true);
            detailInfo.Name = categoryDetail.Name;
            detailInfo.Comment = categoryDetail.LastUpdateComment;
            detailInfo.User = userId;
            // Categories created here are never factory defaults, are never localized, and start
            // at version 1. EditCategory increments the version on each save.
            detailInfo.UpdateTime = DateTimeOffset.Now;
            detailInfo.IsFactoryDefault = false;
            detailInfo.Localize = false;
            detailInfo.DeviceModel = da.LoadQuery<DeviceModelDO>().Where(c => c.ID == modelPKID).FirstOrDefault();
            detailInfo.Version = 1;
            detailInfo.ConfigCategoryValues = new List<ConfigCategoryValueDO>();
            long typePKID = long.Parse(categoryDetail.CategoryType.ID);
            detailInfo.ConfigCategoryItem = da.LoadQuery<ConfigCategoryItemDO>().Where(c => c.ID == typePKID).FirstOrDefault();
            // One value is created for each config item of the chosen category type that belongs
            // to this model. The new category therefore gets a full value set, even for attributes
            // the UI did not send.
            foreach (var deviceModelConfigItem in detailInfo.ConfigCategoryItem.DeviceModelConfigItems.Where(c => c.DeviceModel.ID == modelPKID))
            {
                // Submitted attributes are matched by a UIControlID built from
                // Constants.AttributeNamePrefix and the model config item ID. EditCategory uses
                // the category value's own ID instead, because values already exist by then.
                string pkidstring = Constants.AttributeNamePrefix + deviceModelConfigItem.ID.ToString();
                var obj = categoryDetail.AttributeList.Where(c => c.UIControlID == pkidstring).FirstOrDefault();
                ConfigCategoryValueDO detailValue = new ConfigCategoryValueDO()
                {
                    DeviceModelConfigItem = deviceModelConfigItem,
                    CreateTime = DateTimeOffset.Now
                };
                if (obj != null)
                {
                    detailValue.InstCode = obj.Value;
                    // For select-type items, the option whose InstCode matches the submitted value
                    // is linked and its display name stored. A code with no matching option keeps
                    // the InstCode but leaves DisplayValue and ConfigItemOption unset.
                    if (deviceModelConfigItem.DeviceTypeConfigItem.UIType == Constants.uitype_Select)
                    {
                        var option = deviceModelConfigItem.DeviceTypeConfigItem.ConfigItemOptions.Where(c => c.InstCode == obj.Value).FirstOrDefault();
                        if (option != null)
                        {
                            detailValue.DisplayValue = option.DisplayName;
                            detailValue.ConfigItemOption = option;
                        }
                    }
                }
                else
                {
                    // Attributes absent from the request are saved with an empty InstCode rather
                    // than skipped.
                    detailValue.InstCode = string.Empty;
                }
                detailInfo.ConfigCategoryValues.Add(detailValue);
            }
            #endregion

            #region Save to DB
            // The audit trail below is written only after this save.
            da.SaveChanges(detailInfo);
            #endregion

            #region Audit Trail
            IAuditTrailMgr auditTrail = new AuditTrailMgr();
            // The command name selects the audit text. A plain AddCategory logs only the new name;
            // any other command logs the category as created from the existing category named in
            // the DTO.
            string auditTrailString = (request.Command == "AddCategory")
                ? LabelMgr.GetParameterizedLabel("AddNewCategory_1", new[] { detailInfo.Name })
                : LabelMgr.GetParameterizedLabel("AddNewCategoryFromExistingCategory_2", new[] { detailInfo.Name, categoryDetail.ExistingCategoryName });

            auditTrail.SaveAuditTrail(AuditTrailFunctionType.UI_ConfigProfile_CategoryItemManage, AuditTrailEventName.CategoryItemConfig_ChangeCategoryItem_Create, false, userId, detailInfo.ID.ToString(), detailInfo.Name, auditTrailString);
            #endregion

            CategoryPageDTO retValue = new CategoryPageDTO();
            // The page is rebuilt for the new category's model so the grid shows the list it was
            // added to.
            LoadGridData(request, retValue, modelPKID);
            da.Dispose();
            return retValue;
        }

        /// <summary>
        /// Edits the Category.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public CategoryPageDTO EditCategory(RequestDO request, ResponseDO response)
        {
            #region Get Data From UI
            string userId = null;
            CategoryDTO categoryDetail = new CategoryDTO();
            _PersistUIRequest(request, out userId, out categoryDetail);
            #endregion
            // Audit details accumulate in auditDetailInfoList across the header and value
            // comparisons and are written as a single entry after the save.
            AuditTrailMgr auditTrail = new AuditTrailMgr();
            List<DetailInfoDTO> auditDetailInfoList = new List<DetailInfoDTO>();
            #region Validation for Uniqueness
            DataAccessor da = new DataAccessor();
            // A blank or whitespace name returns null straight away, before any lookup, so the
            // caller gets no page DTO in that case.
            if (String.IsNullOrWhiteSpace(categoryDetail.Name))
            {
                return null;
            }
            long deviceModelID = long.Parse(categoryDetail.DeviceModel.ID);
            // The uniqueness check excludes the category itself. Saving with an unchanged name
            // passes, while taking another category's name within the same model returns the
            // alert.
            ConfigCategoryHeaderDO temp = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.ID != categoryDetail.ID && c.Name == categoryDetail.Name && c.DeviceModel.ID == deviceModelID).FirstOrDefault();
            if (temp != null)
            {
                return _GetAddEditExistingCategoryResponse(categoryDetail.Name);
            }
            #endregion
            CategoryPageDTO retValue = new CategoryPageDTO();
            #region Update to DB
            ConfigCategoryHeaderDO category = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.ID == categoryDetail.ID).FirstOrDefault();
            // Factory-default categories and unknown IDs skip the whole update, and the method
            // returns an empty page DTO with no reloaded grid.
            if (category != null && !category.IsFactoryDefault)
            {
                category.SetState(DOState.Edit_Changed, true);
                // Each audit detail compares the old value with the new one before the field is
                // overwritten. Doing these steps the other way round would log no change.
                if (category.Comment != categoryDetail.LastUpdateComment)
                {
                    auditDetailInfoList.Add(auditTrail.ConstructDetailDTO(DeviceLabelConst.Comments, category.Comment, categoryDetail.LastUpdateComment));
                }
                   
                if (!category.IsFactoryDefault)
                {
                    if (category.Name != categoryDetail.Name)
                    {
                        auditDetailInfoList.Add(auditTrail.ConstructDetailDTO(DeviceLabelConst.Name, category.Name, categoryDetail.Name));
                    }
                    category.Name = categoryDetail.Name;
                    
                }
                // Version, comment, time and user are updated on every successful save, even when
                // no field or value changed.
                category.Version += 1;
                category.Comment = categoryDetail.LastUpdateComment;
                category.UpdateTime = DateTimeOffset.Now;
                category.User = userId;

                // Existing values are matched by Constants.AttributeNamePrefix plus the value's
                // own ID. Values not present in the request keep their stored InstCode.
                foreach (var value in category.ConfigCategoryValues)
                {
                    string pkidstring = Constants.AttributeNamePrefix + value.ID.ToString();
                    var obj = categoryDetail.AttributeList.Where(c => c.UIControlID == pkidstring).FirstOrDefault();
                    if (obj != null)
                    {
                        // An audit line is added only for a changed InstCode. The old text is the
                        // raw code, replaced by Enabled or Disabled for check items (by comparing
                        // DisplayValue with Constants.checkbox_Enabled) and by the stored display
                        // name for select items. The new text is the submitted SetName.
                        if (value.InstCode != obj.Value)
                        {
                            string messageCurrent = value.InstCode;
                            if (value.DeviceModelConfigItem.DeviceTypeConfigItem.UIType == Constants.uitype_Check)
                                messageCurrent = (value.DisplayValue == Constants.checkbox_Enabled ? DeviceLabelConst.Enabled : DeviceLabelConst.Disabled);
                            if (value.DeviceModelConfigItem.DeviceTypeConfigItem.UIType == Constants.uitype_Select)
                                messageCurrent = value.DisplayValue;
                            auditDetailInfoList.Add(auditTrail.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(value.DeviceModelConfigItem.DeviceTypeConfigItem.Description), messageCurrent, obj.SetName));                           
                        }
                        value.InstCode = obj.Value;
                        // As in AddCategory, a select value also takes the matching option and its
                        // display name. A code with no matching option keeps the previous
                        // DisplayValue and option.
                        if (value.DeviceModelConfigItem.DeviceTypeConfigItem.UIType == Constants.uitype_Select)
                        {
                            var option = value.DeviceModelConfigItem.DeviceTypeConfigItem.ConfigItemOptions.Where(c => c.InstCode == obj.Value).FirstOrDefault();
                            if (option != null)
                            {
                                value.DisplayValue = option.DisplayName;
                                value.ConfigItemOption = option;
                            }
                        }
                    }
                }
                da.SaveChanges(category);
                // The audit trail is written only when at least one field or value changed.
                if(auditDetailInfoList.Count > 0)
                {
                    auditTrail.SaveAuditTrail(AuditTrailFunctionType.UI_ConfigProfile_CategoryItemManage, AuditTrailEventName.CategoryItemConfig_ChangeCategoryItem_Save, false, userId, category.ID.ToString(), category.Name, auditDetailInfoList, null);
                }
                // The grid is reloaded only after a successful update, for the model sent in the
                // request.
                LoadGridData(request, retValue, deviceModelID);
            }
            #endregion
            da.Dispose();
            return retValue;
        }

        /// <summary>
        /// Deletes the Category.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public CategoryPageDTO DeleteCategory(RequestDO request, ResponseDO response)
        {
            #region Get Data From UI
            long id = 0;
            string userId = string.Empty;
            // A missing or non-numeric ID gives 0, which matches no header, so the method then
            // returns an empty page DTO.
            _PersistUIRequest(request, out userId, out id);
            #endregion

            DataAccessor da = new DataAccessor();
            ConfigCategoryHeaderDO category = da.LoadQuery<ConfigCategoryHeaderDO>().Where(c => c.ID == id).FirstOrDefault();
            long modelPKID = 0;
            CategoryPageDTO retValue = new CategoryPageDTO();
            if (category != null)
            {
                // The model ID is read before any checks so the grid can be reloaded for the same
                // model after deletion.
                modelPKID = category.DeviceModel.ID;
                // Factory defaults and categories linked to any profile are refused with an alert,
                // and nothing is deleted.
                if (category.IsFactoryDefault)
                {
                    return _GetDeleteFactoryDefaultCategoryResponse();
                }
                if (category.ConfigProfileCategories.Count() > 0)
                {
                    return _GetDeleteInUseCategoryResponse();
                }
                #region Audit Trail
                IAuditTrailMgr auditTrail = new AuditTrailMgr();
                // The audit text is built while the header and its name are still loaded, before
                // anything is deleted.
                string auditString = LabelMgr.GetParameterizedLabel("DeleteCategory_1", new[] { category.Name });               
                #endregion

                List<BaseDO> dolist = new List<BaseDO>();
                // Values are flagged and saved for deletion first and the header afterwards, so no
                // value is left pointing to a header that has already been removed.
                foreach (var value in category.ConfigCategoryValues)
                {
                    value.SetState(DOState.Delete_Assigned);
                    dolist.Add(value);
                }
                da.SaveChanges(dolist);
                category.SetState(DOState.Delete_Assigned);
                da.SaveChanges(category);

                #region AuditTrail
                // The entry carries the category name only in its text; the item ID and name
                // arguments are passed empty.
                auditTrail.SaveAuditTrail(AuditTrailFunctionType.UI_ConfigProfile_CategoryItemManage, AuditTrailEventName.CategoryItemConfig_ChangeCategoryItem_Delete, false, userId, string.Empty, string.Empty, auditString);
                #endregion

                // ReloadPage is also set by _GetDeleteCategorySuccessMsg, and both set it to true.
                retValue.ReloadPage = true;
                _GetDeleteCategorySuccessMsg(retValue);
                LoadGridData(request, retValue, modelPKID);
            }
            da.Dispose();
            return retValue;
        }

        /// <summary>
        /// Loads the combo filter config handler.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public object LoadComboFilterConfigHandler(RequestDO request, ResponseDO response)
        {
            ProfileCategoryFilterViewConfigDO retValue = new ProfileCategoryFilterViewConfigDO();
            // This handler reads the lower-case user ID parameter name, unlike the other handlers.
            // The parameter must be present, because .Value is read directly from FirstOrDefault's
            // result.
            string userId = request.Parameters.Where(c => c.Name == Constants.request_userID_LowerCase).FirstOrDefault().Value;

            IFilterMgr fileMgr = new FilterMgr();
            retValue.FilterConfigDO = fileMgr.LoadFilterConfig<ProfileCategoryFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            retValue.FilterViewConfigDO = fileMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            // The response object itself is returned, with the filter configuration and the
            // saved-view headers in Data.
            response.Data = retValue;
            return response;
        }

        /// <summary>
        /// Applies he combo filter handler.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public object ApplyComboFilterHandler(RequestDO request, ResponseDO response)
        {
            CategoryDTOandFilterConfigDTO retValue = new CategoryDTOandFilterConfigDTO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The filter arrives as JSON and is deserialized into the same config type that
            // FilterMgr stores. It is echoed back with the results so the UI keeps its filter
            // state.
            string stringConfig = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            ProfileCategoryFilterConfigDO configDO = jsSerializer.Deserialize<ProfileCategoryFilterConfigDO>(stringConfig);
            retValue.filterConfigDO = configDO;
            // Only the submitted filters apply here. The stored per-user filters and the default
            // model filter that _LoadCategoryList adds are not used.
            retValue.testRecordDTOList = _GetFilteredResults(configDO, userId);

            response.Data = retValue;
            return response;
        }

        /// <summary>
        /// Gets the filtered results.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="userId">The user identifier.</param>
        /// <returns></returns>
        private List<CategoryMasterDTO> _GetFilteredResults(ProfileCategoryFilterConfigDO config, string userId)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<ConfigCategoryDDO> request = new DataRequest<ConfigCategoryDDO>();
            ProfileCategoryFilterDef filterDef = new ProfileCategoryFilterDef();
            // Every combined filter is added, including ones with no ItemValues.
            // _LoadCategoryList, by contrast, skips those.
            foreach (var filter in config.CombFilters)
            {
                request.FilterList.Add(new List<BaseDO> { filter });
            }
            // Results are limited to categories last updated by the requesting user or by
            // "System", then ordered newest first.
            List<ConfigCategoryDDO> ddorecord = da.Search<ConfigCategoryDDO>(request).Where(c=>c.Updater == userId || c.Updater == "System").ToList();
            List<CategoryMasterDTO> retValue = new List<CategoryMasterDTO>();
            if (ddorecord != null && ddorecord.Count > 0)
            {
                foreach (var c in ddorecord.OrderByDescending(c => c.UpdateTime))
                {
                    retValue.Add(_DDO2DTO(c));
                }
            }
            return retValue;
        }

        /// <summary>
        /// Saves the comb filter handler.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public object SaveComboFilterHandler(RequestDO request, ResponseDO response)
        {
            ProfileCategoryFilterConfigDO configDO = new ProfileCategoryFilterConfigDO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            string jsonstring = request.Parameters.Where(c => c.Name == Constants.request_FilterDO).FirstOrDefault().Value;
            // The view name and override flag are read by position, as the fifth and sixth
            // parameters, so the client must send parameters in that fixed order.
            // Convert.ToBoolean returns false for null, accepts "True" or "False" in any case, and
            // throws FormatException otherwise.
            string name = request.Parameters[4].Value;
            bool saveOverride = Convert.ToBoolean(request.Parameters[5].Value);
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            configDO = jsSerializer.Deserialize<ProfileCategoryFilterConfigDO>(jsonstring);

            IFilterMgr fileMgr = new FilterMgr();
            // After saving, the header list is reloaded so the response holds the user's current
            // saved views.
            fileMgr.SaveMyView<ProfileCategoryFilterConfigDO>(name, userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString(), configDO, saveOverride);
            MyViewHeader[] retValue = fileMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            response.Data = retValue;
            return response;
        }

        /// <summary>
        /// Applies the saved combo filter handler.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public object ApplySavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            CategoryDTOandFilterConfigDTO retValue = new CategoryDTOandFilterConfigDTO();
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The saved view name is the third parameter, read by position.
            string filterName = request.Parameters[2].Value;

            IFilterMgr fileMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();
            DataRequest<ConfigCategoryDDO> request2 = new DataRequest<ConfigCategoryDDO>();
            // A saved view is identified by its name, function type and user together.
            MyViewHeader header = new MyViewHeader
            {
                Name = filterName,
                Type = FilterMgr.FilterFunctonType.ProfileCategory.ToString(),
                UserID = userId
            };

            ProfileCategoryFilterConfigDO configDO = fileMgr.LoadMyViewConfigDO<ProfileCategoryFilterConfigDO>(header);
            fileMgr.LoadFilterOutboundData(configDO.CombFilters.ToList());
            foreach (var filter in configDO.CombFilters)
            {
                // Only filters marked Display are sent to the search. Filters without that flag
                // stay in the configuration returned to the UI.
                if (filter.Display)
                {
                    request2.FilterList.Add(new List<BaseDO> { filter });
                }
            }
            // The same user restriction and newest-first ordering as in _GetFilteredResults
            // follow.
            request2.LoginName = userId;
            List<ConfigCategoryDDO> ddorecord = da.Search<ConfigCategoryDDO>(request2).Where(c => c.Updater == userId || c.Updater == "System").ToList();
            List<CategoryMasterDTO> retValueList = new List<CategoryMasterDTO>();
            if (ddorecord != null && ddorecord.Count > 0)
            {
                foreach (var c in ddorecord.OrderByDescending(c => c.UpdateTime))
                {
                    retValueList.Add(_DDO2DTO(c));
                }
            }
            retValue.filterConfigDO = configDO;
            retValue.testRecordDTOList = retValueList;
            response.Data = retValue;
            return response;
        }

        /// <summary>
        /// Deletes the saved combo filter handler.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public object DeleteSavedComboFilterHandler(RequestDO request, ResponseDO response)
        {
            string userId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault().Value;
            // The view to delete is named by the third parameter. The remaining headers are
            // returned after the deletion.
            string filterName = request.Parameters[2].Value;
            IFilterMgr fileMgr = new FilterMgr();
            string type = FilterMgr.FilterFunctonType.ProfileCategory.ToString();
            fileMgr.DeleteMyView(filterName, userId, type);
            MyViewHeader[] retValue = fileMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            response.Data = retValue;
            return response;
        }
        #endregion

        #region Private
        /// <summary>
        /// Loads the category detail with its assigned profiles.
        /// </summary>
        /// <param name="da">The da.</param>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        private CategoryPageDetailDTO _LoadAssignedProfilesWithDetail(DataAccessor da, ConfigCategoryHeaderDO category)
        {
            // includeItemDetail is true here, so the DTO carries the grouped attribute list as
            // well as the header fields.
            CategoryPageDetailDTO retValue = new CategoryPageDetailDTO();
            CategoryDTO categoryDTO = _DO2DTO(da, category, true);
            retValue.FullDetail = categoryDTO;

            retValue.AssignedProfileList = _ConstructAssignedProfiles(category, da);

            return retValue;
        }

        /// <summary>
        /// Requests the UI request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="categoryDetail">The category detail.</param>
        private void _PersistUIRequest(RequestDO request, out string userId, out CategoryDTO categoryDetail)
        {
            // A missing user ID gives null here, whereas the ID overload below gives string.Empty.
            CommandParameterDO param = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            userId = param != null ? param.Value : null;

            CommandParameterDO param2 = request.Parameters.Where(c => c.Name == Constants.request_CategoryDTO).FirstOrDefault();
            string requestjson = param2 == null ? string.Empty : param2.Value;
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            categoryDetail = jsSerializer.Deserialize<CategoryDTO>(requestjson);
        }

        /// <summary>
        /// Requests the UI request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="user">The user.</param>
        /// <param name="id">The identifier.</param>
        private void _PersistUIRequest(RequestDO request, out string user, out long id)
        {
            CommandParameterDO param = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            string idstr = param != null ? param.Value : string.Empty;
            id = 0;
            // TryParse sets id to 0 on failure, and callers treat 0 as matching no category.
            Int64.TryParse(idstr, out id);

            CommandParameterDO param2 = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            user = param2 != null ? param2.Value : string.Empty;
        }

        /// <summary>
        /// Constructs the assigned profiles.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        private List<ProfileMasterDTO> _ConstructAssignedProfiles(ConfigCategoryHeaderDO category, DataAccessor da)
        {
            List<ProfileMasterDTO> retValue = new List<ProfileMasterDTO>();
            if (category != null && category.ConfigProfileCategories != null)
            {
                // Each link to a profile becomes one row; links with no profile are skipped.
                foreach (var fieldo in category.ConfigProfileCategories)
                {
                    var configProfile = fieldo.ConfigProfile;
                    if (configProfile != null)
                    {
                        ProfileMasterDTO t = new ProfileMasterDTO();
                        t.ID = configProfile.ID;
                        // The profile name and updater pass through CommonDS.ConvertString with
                        // the profile's localize flag.
                        t.Name = CommonDS.ConvertString(configProfile.Name, configProfile.localize);
                        t.NameWithStatus = t.Name;
                        // One query per profile checks whether any device uses it. If one does,
                        // the Assigned suffix is appended to the name shown with status.
                        var devices = da.LoadQuery<DeviceDO>().Where(c => c.ConfigProfilePKID == configProfile.ID);
                        if (devices.Count() > 0)
                        {
                            t.NameWithStatus = t.NameWithStatus + DeviceConfigLabel.Assigned_SpaceParenthesis;
                        }
                        t.LastUpdatedBy = CommonDS.ConvertString(configProfile.User, configProfile.localize);
                        t.LastUpdateTime = DateUtilities.ConvertToDateTimeString(configProfile.UpdateTime);
                        t.Version = configProfile.Version.ToString();
                        retValue.Add(t);
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Loads the category type list.
        /// </summary>
        /// <param name="ddorecord">The ddorecord.</param>
        /// <returns></returns>
        private List<CategoryMasterDTO> _LoadCategoryTypeList(List<ConfigCategoryDDO> ddorecord, DataAccessor da)
        {
            // Builds one entry per distinct category item ID in the search rows, loading each item
            // by ID for its label and display order, then sorts the entries by label.
            List<CategoryMasterDTO> CategoryMasterList = new List<CategoryMasterDTO>();
            foreach (var categoryTypeList in ddorecord.GroupBy(c => c.ConfigCategoryItemPKID))
            {
                long pkid = categoryTypeList.FirstOrDefault().ConfigCategoryItemPKID;
                CategoryMasterDTO t = new CategoryMasterDTO();

                var configCategoryItemObj = da.LoadQuery<ConfigCategoryItemDO>().Where(c => c.ID == pkid).FirstOrDefault();
                t.ID = configCategoryItemObj.ID;
                t.Name = LabelMgr.GetRuntimeLabel(configCategoryItemObj.Description);
                t.DisplayOrder = configCategoryItemObj.DisplayOrder.ToString();
                CategoryMasterList.Add(t);
            }
            return CategoryMasterList.OrderBy(c=>c.Name).ToList();
        }

        /// <summary>
        /// Loads the category list.
        /// </summary>
        /// <param name="da">The da.</param>
        /// <param name="request">The request.</param>
        ///  <param name="ddorecord">The ddorecord.</param>
        ///  <param name="modelPKID">The device model pkid.</param>
        /// <returns></returns>
        private List<CategoryDTO> _LoadCategoryList(DataAccessor da, RequestDO request, out List<ConfigCategoryDDO> ddorecord, long modelPKID)
        {
            #region Read Parameters
            // CommonDS.PersistUIRequest assigns every one of these out values from the request,
            // replacing the initial values set here.
            string userId = null;
            int requestPage = 1;
            int numItemsPerPage = 500;
            string controlname = null, sortfield = null, sortorder = null, filtervalue = null;
            CommonDS.PersistUIRequest(request, out controlname, out requestPage, out numItemsPerPage, out userId, out sortfield, out sortorder, out filtervalue);
            #endregion

            DataRequest<ConfigCategoryDDO> drequest = new DataRequest<ConfigCategoryDDO>();
            ProfileCategoryFilterDef filterDef = new ProfileCategoryFilterDef();
            IFilterMgr fileMgr = new FilterMgr();
            // Stored per-user filters that have a value are always applied first; filters with
            // null ItemValues are skipped.
            var config = fileMgr.LoadFilterConfig<ProfileCategoryFilterConfigDO>(userId, FilterMgr.FilterFunctonType.ProfileCategory.ToString());
            foreach (var filter in config.CombFilters)
            {
                if (filter.ItemValues != null)
                {
                    drequest.FilterList.Add(new List<BaseDO> { filter });
                }
            }
            // A JSON filter from the request adds its filters on top of the stored ones, and in
            // that case no device model filter is added. Without it, the grid is narrowed to one
            // model, defaulting to the first active configurable model by description.
            if (filtervalue != null)
            {
                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                ProfileCategoryFilterConfigDO configDO = jsSerializer.Deserialize<ProfileCategoryFilterConfigDO>(filtervalue);
                foreach (var filter in configDO.CombFilters)
                {
                    drequest.FilterList.Add(new List<BaseDO> { filter });
                }
            }
            else
            {
                if (modelPKID == 0)
                {
                    DeviceModelDO devicemodel = da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true && c.SupportConfig == true).OrderBy(c => c.Description).FirstOrDefault();
                    modelPKID = devicemodel.ID;
                }
                FilterDO filterDeviceModelPKID = filterDef.DeviceModelPKID;
                filterDeviceModelPKID.ItemValues = modelPKID.ToString();
                drequest.FilterList.Add(new List<BaseDO> { filterDeviceModelPKID });
            }

            // startRowNum = (requestPage - 1) × numItemsPerPage. For page 3 with 50 rows per page,
            // the search starts at row 100. A page of 0 or below starts at row 0.
            int startRowNum = 0;
            if (requestPage > 0)
            {
                startRowNum = (requestPage - 1) * numItemsPerPage;
            }
            drequest.RequestedStartRowNum = startRowNum;
            // LoginName is passed to the search itself, while the narrowing below uses the userId
            // read from the request parameters.
            drequest.LoginName = request.LoginName;
            ddorecord = da.Search<ConfigCategoryDDO>(drequest).Where(c=>c.Updater == userId || c.Updater == "System").ToList();
            List<CategoryDTO> retValue = new List<CategoryDTO>();
            if (ddorecord != null && ddorecord.Count > 0)
            {
                // The newest updates come first, which is why PreparePageLoadWithFirstRecord shows
                // the most recently updated category.
                foreach (var c in ddorecord.OrderByDescending(c => c.UpdateTime))
                {
                    retValue.Add(_DDO2DTO(c));
                }
            }
            return retValue;
        }

        /// <summary>
        /// Converts one search row into a grid DTO. The name and updater pass through
        /// CommonDS.ConvertString with the row's Localize flag, and the category type label goes
        /// through LabelMgr.
        /// </summary>
        private CategoryDTO _DDO2DTO(ConfigCategoryDDO ddo)
        {
            CategoryDTO retValue = new CategoryDTO();
            if (ddo != null)
            {
                retValue.ID = ddo.ID;
                retValue.Name = CommonDS.ConvertString(ddo.CategoryHeaderName, ddo.Localize);
                retValue.CategoryType = new DataElement { ID = ddo.ConfigCategoryItemPKID.ToString(), Label = LabelMgr.GetRuntimeLabel(ddo.CategoryTypeName) };
                retValue.DeviceModel = new DataElement { ID = ddo.DeviceModelPKID.ToString(), Label = ddo.DeviceModelName };
                retValue.LastUpdatedBy = CommonDS.ConvertString(ddo.Updater, ddo.Localize);
                retValue.LastUpdateTime = DateUtilities.ConvertToDateTimeString(ddo.UpdateTime);
                // A separate DataAccessor is opened for each row to count its profile links, so a
                // grid of N rows makes N extra queries. Status is Yes when the category is linked
                // to at least one profile.
                DataAccessor da = new DataAccessor();
                retValue.Status = da.LoadQuery<ConfigProfileCategoryDO>().Where(c => c.ConfigCategoryHeader.ID == ddo.ID).Count() > 0
                    ? CommonLabelConstants.Yes :
                    CommonLabelConstants.No;
                retValue.Version = ddo.Version.ToString();
                retValue.IsFactoryDefault = new DataElement { Label = ddo.IsFactoryDefault ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = ddo.IsFactoryDefault };
                da.Dispose();
            }            
            return retValue;
        }

        /// <summary>
        /// Converts the category to DTO.
        /// </summary>
        /// <param name="da">The da.</param>
        /// <param name="category">The category.</param>
        /// <param name="includeItemDetail">Whether to load the attribute detail.</param>
        /// <returns></returns>
        private CategoryDTO _DO2DTO(DataAccessor da, ConfigCategoryHeaderDO category, bool includeItemDetail = false)
        {
            // Header fields are read through navigation properties, so category must have its
            // ConfigCategoryItem and DeviceModel set. A null category returns an empty DTO with no
            // AttributeList.
            CategoryDTO retValue = new CategoryDTO();
            if (category != null)
            {
                retValue.ID = category.ID;
                retValue.Name = CommonDS.ConvertString(category.Name, category.Localize);
                retValue.CategoryType = new DataElement { ID = category.ConfigCategoryItem.ID.ToString(), Label = LabelMgr.GetRuntimeLabel(category.ConfigCategoryItem.Description) };
                retValue.DeviceModel = new DataElement { ID = category.DeviceModel.ID.ToString(), Label = category.DeviceModel.Description };
                retValue.LastUpdatedBy = CommonDS.ConvertString(category.User, category.Localize);
                retValue.LastUpdateTime = DateUtilities.ConvertToDateTimeString(category.UpdateTime);
                retValue.LastUpdateComment = category.Comment;
                // Status and HasAssignedProfiles both reflect whether any profile links to this
                // category, the same condition that makes DeleteCategory refuse.
                if (category.ConfigProfileCategories.Count() > 0)
                {
                    retValue.Status = CommonLabelConstants.Yes;
                    retValue.HasAssignedProfiles = true;
                }
                else
                {
                    retValue.Status = CommonLabelConstants.No;
                    retValue.HasAssignedProfiles = false;
                }
                retValue.Version = category.Version.ToString();
                retValue.IsFactoryDefault = new DataElement { Label = category.IsFactoryDefault ? CommonLabelConstants.Yes : CommonLabelConstants.No, IsDefault = category.IsFactoryDefault };
                // AttributeList is always created for a non-null category and stays empty unless
                // item detail is requested.
                retValue.AttributeList = new List<ConfigItemDetailDTO>();
                if (includeItemDetail)
                {                
                    _LoadAttributeInfo(da, category.ID, retValue.AttributeList);
                }
            }
            return retValue;
        }
        /// <summary>
        /// Loads the detail infomation.
        /// </summary>
        /// <param name="da">The da.</param>
        /// <param name="configCategoryHeaderPKID">The configCategoryHeaderPKID.</param>
        /// <param name="attributeList">The attributeList.</param>
        private void _LoadAttributeInfo(DataAccessor da, long configCategoryHeaderPKID, List<ConfigItemDetailDTO> attributeList)
        {
            // Searches all stored values of one category and orders them by group display order.
            // Each group is handed to _ConvertAttributeInfo, which appends a header row and the
            // group's items to the shared list.
            DataRequest<ConfigCategoryValueDDO> drequest = new DataRequest<ConfigCategoryValueDDO>();
            ProfileCategoryFilterDef filterDef = new ProfileCategoryFilterDef();
            FilterDO filterCategoryPKID = filterDef.CategoryPKID;
            filterCategoryPKID.ItemValues = configCategoryHeaderPKID.ToString();
            drequest.FilterList.Add(new List<BaseDO> { filterCategoryPKID });
            List<ConfigCategoryValueDDO> ddoOriginals = da.Search<ConfigCategoryValueDDO>(drequest);
            foreach (var items in ddoOriginals.OrderBy(d => d.GroupDisplayOrder).GroupBy(c => c.GroupName))
            {
                _ConvertAttributeInfo(da, items, attributeList);
            }
        }

        /// <summary>
        /// Converts the attribute info of a group.
        /// </summary>
        /// <param name="da">The da.</param>
        /// <param name="items">The grouped items.</param>
        /// <param name="attributeList">The attributeList.</param>
        private void _ConvertAttributeInfo(DataAccessor da, IGrouping<string,ConfigCategoryValueDDO> items, List<ConfigItemDetailDTO> attributeList)
        {
            var groupItem = items.FirstOrDefault();
            if (groupItem != null)
            {
                // The group header row keeps Value null, matching the layout
                // LoadAttributeListPerCategoryType produces for new categories.
                ConfigItemDetailDTO tempGroup = new ConfigItemDetailDTO();
                tempGroup.DisplayOrder = groupItem.GroupDisplayOrder.ToString();
                tempGroup.Name = LabelMgr.GetRuntimeLabel(groupItem.GroupName);
                tempGroup.Colspan = groupItem.GroupLayoutGrid;
                tempGroup.Markupstyle = groupItem.GroupMarkupStyle;
                tempGroup.Value = null;
                attributeList.Add(tempGroup);
                // Items within a group follow in ItemDisplayOrder.
                foreach (var item in items.OrderBy(c => c.ItemDisplayOrder))
                {
                    attributeList.Add(_ConvertConfigCategoryValueDDO(da, item));
                }
            }

        }

        /// <summary>
        /// Maps one stored category value to a form row. Unlike the default-item mapping, it sets
        /// ID to the value's own ID, which EditCategory uses to match submitted attributes, and it
        /// decides when a row is Hidden.
        /// </summary>
        private ConfigItemDetailDTO _ConvertConfigCategoryValueDDO(DataAccessor da, ConfigCategoryValueDDO item)
        {
            ConfigItemDetailDTO retValue = new ConfigItemDetailDTO();
            if (item != null)
            {
             retValue.DeviceModelConfigItemID = item.DeviceModelConfigItemPKID;
             retValue.ID = item.ID;
             retValue.DeviceTypeConfigItemID = item.DeviceTypeConfigItemPKID;
             retValue.SetName = item.SetName;
             retValue.Value = item.InstCode;
             retValue.Name = LabelMgr.GetRuntimeLabel(item.ItemDescription);
             retValue.DisplayOrder = item.ItemDisplayOrder.ToString();
             retValue.PlaceHolder = LabelMgr.GetRuntimeLabel(item.StakeholderText);
             retValue.Colspan = item.ColSpan.ToString();
             retValue.SameUnitIdentifier = item.LayoutPosition;
             retValue.UIType = item.UIType;
             retValue.KeyValueType = item.KeyValueType;
             retValue.Min = item.Min.ToString();
             retValue.Max = item.Max.ToString();
             retValue.IsRequired = item.IsRequired;
             retValue.SpecialInstruction = item.SpecialInstruction;
             retValue.OptionList = DeviceConfigCmdHandler.ConfigItemOptionDEs.Where(c => c.Key == item.DeviceTypeConfigItemPKID.ToString()).ToList();
             // A row is hidden when the value of its controlling attribute in the same category
             // equals DisabledByAttribValue. Example: if the controlling item's InstCode is "0"
             // and this row's DisabledByAttribValue is "0", the row is hidden.
             if (item.DisabledByAttrib != null)
             {
                 var dispAttrValue = da.LoadQuery<ConfigCategoryValueDO>().Where(c => c.DeviceModelConfigItem.DeviceTypeConfigItem.ID == item.DisabledByAttrib && c.ConfigCategoryHeader.ID == item.ConfigCategoryHeaderPKID).FirstOrDefault();
                     if (dispAttrValue != null && dispAttrValue.InstCode == item.DisabledByAttribValue)
                         retValue.Hidden = true;
                 }
             string internalName;
             List<ChildInformation> DisableCollection;
             bool isEnable = true;
             // isEnable comes from the device type item's own DisabledByAttrib rule, and a row
             // that is not enabled is hidden as well.
             _LoadInternalNameAndDisabledChildren(da, item, out internalName, out DisableCollection, out isEnable);
             retValue.InternalName = internalName;
             retValue.DisableCollection = DisableCollection;
             retValue.Enabled = isEnable;
             if (!isEnable)
                 retValue.Hidden = true;
             // Input rows with a blank or whitespace InstCode are also hidden.
             if ((item.UIType == Constants.uitype_Input) && string.IsNullOrWhiteSpace(item.InstCode))
                 retValue.Hidden = true;
             // The category overload resolves the rule against this category's own values and
             // appends the target's model config item ID.
             retValue.ValidateAgaistRule = _GetValidationRule(da, item.ConfigCode, item.ConfigCategoryHeaderPKID);
            }
            return retValue;
        }

        /// <summary>
        /// Reads the device type config item behind a stored value to get its internal name, then
        /// applies two rules: whether this item is disabled by another attribute's value in the
        /// same category, and which child items it disables. A missing device type item leaves an
        /// empty name, no children and an enabled state.
        /// </summary>
        private void _LoadInternalNameAndDisabledChildren(DataAccessor da, ConfigCategoryValueDDO category, out string internalName, out List<ChildInformation> childrenCollection, out bool IsEnabled)
        {
            DeviceTypeConfigItemDO temp = da.LoadQuery<DeviceTypeConfigItemDO>().Where(c => c.ID == category.DeviceTypeConfigItemPKID).FirstOrDefault();
            internalName = string.Empty;
            childrenCollection = new List<ChildInformation>();
            IsEnabled = true;
            if (temp != null)
            {
                internalName = temp.Name;
                // The controlling attribute is found by its device type item ID within the same
                // category header, and only the first matching row is compared.
                if (temp.DisabledByAttrib != null)
                {
                    FilterDO filterDeviceTypeConfigItemPKID;
                    FilterDO filterCategoryPKID;
                    DataRequest<ConfigCategoryValueDDO> request = new DataRequest<ConfigCategoryValueDDO>();
                    ProfileCategoryFilterDef configItemFilterConfig = new ProfileCategoryFilterDef();
                    filterDeviceTypeConfigItemPKID = configItemFilterConfig.DeviceTypeConfigItemPKID;
                    filterDeviceTypeConfigItemPKID.ItemValues = temp.DisabledByAttrib.ToString();
                    request.FilterList.Add(new List<BaseDO> { filterDeviceTypeConfigItemPKID });
                    filterCategoryPKID = configItemFilterConfig.CategoryPKID;
                    filterCategoryPKID.ItemValues = category.ConfigCategoryHeaderPKID.ToString();
                    request.FilterList.Add(new List<BaseDO> { filterCategoryPKID });

                    List<ConfigCategoryValueDDO> ddoOriginals = da.Search<ConfigCategoryValueDDO>(request);
                    if (ddoOriginals != null && ddoOriginals.Count > 0)
                    {
                        var value = ddoOriginals.FirstOrDefault<ConfigCategoryValueDDO>();
                        // The item is disabled only on an exact string match between the
                        // controlling value's InstCode and DisabledByAttribValue.
                        if (temp.DisabledByAttribValue == value.InstCode)
                            IsEnabled = false;
                    }
                }
                // For each child to disable, the child's value in the same category is looked up;
                // children with no value in this category are skipped.
                if (temp.Children2Disable != null && temp.Children2Disable.Count > 0)
                    foreach (var children in temp.Children2Disable)
                    {
                        var childcategory = da.LoadQuery<ConfigCategoryValueDO>().Where(c => c.DeviceModelConfigItem.DeviceTypeConfigItem.ID == children.ID && c.ConfigCategoryHeader.ID == category.ConfigCategoryHeaderPKID).FirstOrDefault();
                        if (childcategory == null)
                            continue;
                        // ParentID is this value's category item ID. The CreateFromExisting fields
                        // carry model config item IDs for the parent and the child.
                        childrenCollection.Add(new ChildInformation
                        {
                            ChildID = childcategory.ID,
                            ParentID = category.ConfigCategoryItemPKID,
                            DisabledByValue = children.DisabledByAttribValue,
                            ParentID_CreateFromExisting = category.DeviceModelConfigItemPKID,
                            ChildID_CreateFromExisting = childcategory.DeviceModelConfigItem.ID
                        });
                    }
            }
        }

        /// <summary>
        /// Same as the overload above, but for a category not yet created. The controlling value
        /// and the children are looked up among the device model's defaults instead of a category's
        /// stored values, and the CreateFromExisting fields are not set.
        /// </summary>
        private void _LoadInternalNameAndDisabledChildren(DataAccessor da, DeviceModelConfigItemDefaultDDO defaultCategory, out string internalName, out List<ChildInformation> childrenCollection, out bool IsEnabled)
        {
            DeviceTypeConfigItemDO temp = da.LoadQuery<DeviceTypeConfigItemDO>().Where(c => c.ID == defaultCategory.DeviceTypeConfigItemPKID).FirstOrDefault();
            internalName = string.Empty;
            childrenCollection = new List<ChildInformation>();
            IsEnabled = true;
            if (temp != null)
            {
                internalName = temp.Name;
                if (temp.DisabledByAttrib != null)
                {
                    FilterDO filterDeviceTypeConfigItemPKID;
                    FilterDO filterDeviceModelPKID;
                    DataRequest<DeviceModelConfigItemDefaultDDO> request = new DataRequest<DeviceModelConfigItemDefaultDDO>();
                    ProfileCategoryFilterDef configItemFilterConfig = new ProfileCategoryFilterDef();
                    filterDeviceTypeConfigItemPKID = configItemFilterConfig.DeviceTypeConfigItemPKID;
                    filterDeviceTypeConfigItemPKID.ItemValues = temp.DisabledByAttrib.ToString();
                    request.FilterList.Add(new List<BaseDO> { filterDeviceTypeConfigItemPKID });
                    filterDeviceModelPKID = configItemFilterConfig.DeviceModelPKID;
                    filterDeviceModelPKID.ItemValues = defaultCategory.DeviceModelPKID.ToString();
                    request.FilterList.Add(new List<BaseDO> { filterDeviceModelPKID });

                    List<DeviceModelConfigItemDefaultDDO> ddoOriginals = da.Search<DeviceModelConfigItemDefaultDDO>(request);
                    if (ddoOriginals != null && ddoOriginals.Count > 0)
                    {
                        var value = ddoOriginals.FirstOrDefault<DeviceModelConfigItemDefaultDDO>();
                        if (temp.DisabledByAttribValue == value.InstCode)
                            IsEnabled = false;
                    }
                }
                if (temp.Children2Disable != null && temp.Children2Disable.Count > 0)
                    foreach (var children in temp.Children2Disable)
                    {
                        // Children are matched to the model config item for the same device type
                        // item and model, and ParentID here is the parent's model config item ID.
                        var childcategory = da.LoadQuery<DeviceModelConfigItemDO>().Where(c => c.DeviceTypeConfigItem.ID == children.ID && c.DeviceModel.ID == defaultCategory.DeviceModelPKID).FirstOrDefault();
                        if (childcategory == null)
                            continue;
                        childrenCollection.Add(new ChildInformation
                        {
                            ChildID = childcategory.ID,
                            ParentID = defaultCategory.DeviceModelConfigItemPKID,
                            DisabledByValue = children.DisabledByAttribValue
                        });
                    }
            }
        }

        /// <summary>
        /// Rewrites a rule made of a prefix, an underscore and a target item name. Split with count
        /// 2 cuts only at the first underscore, so "Max_Port_A" gives prefix "Max" and target
        /// "Port_A". The target name is then replaced by the model config item ID of the item with
        /// that name in the given category type and model, so "Max_Port_A" becomes "Max_57" for ID
        /// 57. Replace acts on every occurrence, and an unknown target is replaced by an empty
        /// string.
        /// </summary>
        private string _GetValidationRule(DataAccessor da, string rawRule, long categoryTypeID, long deviceModelID)
        {
            // Null, empty or whitespace rules are returned unchanged.
            if (string.IsNullOrWhiteSpace(rawRule))
            {
                return rawRule; ;
            }
            string[] temp = rawRule.Split(new char[] { '_' }, 2);
            string targetName = temp[1];
            var deviceModelConfigItem = da.LoadQuery<DeviceModelConfigItemDO>().Where(c => c.DeviceModel.ID == deviceModelID && c.ConfigCategoryItem.ID == categoryTypeID && c.DeviceTypeConfigItem.Name == targetName).FirstOrDefault();
            string targetID = deviceModelConfigItem != null ? deviceModelConfigItem.ID.ToString() : string.Empty;
            string newrule = rawRule.Replace(targetName, targetID);
            return newrule;
        }

        /// <summary>
        /// Variant for a stored category. The target name is replaced by the ID of this category's
        /// value for that item, and then Constants.UnderScore and the value's model config item ID
        /// are appended. For "Max_Port_A" with value ID 900 and model item ID 57, the result is
        /// "Max_900", the separator, and "57". If the item has no value in the category, both IDs
        /// become empty strings.
        /// </summary>
        private string _GetValidationRule(DataAccessor da, string rawRule, long categoryID)
        {
            // Null or blank rules pass through unchanged, without the appended suffix.
            if (string.IsNullOrWhiteSpace(rawRule))
            {
                return rawRule; ;
            }
            string[] splitArray = rawRule.Split(new char[] { '_' }, 2);
            string targetName = splitArray[1];
            var config = da.LoadQuery<ConfigCategoryValueDO>().Where(c => c.ConfigCategoryHeader.ID == categoryID && c.DeviceModelConfigItem.DeviceTypeConfigItem.Name == targetName).FirstOrDefault();
            string targetID = config != null ? config.ID.ToString() : string.Empty;
            string newrule = rawRule.Replace(targetName, targetID);
            string newrule2 = newrule + Constants.UnderScore + (config != null ? config.DeviceModelConfigItem.ID.ToString() : string.Empty);
            return newrule2;
        }

        /// <summary>
        /// Alert returned when deletion of a factory-default category is refused. ReloadPage is
        /// false, so the current page stays as it is.
        /// </summary>
        private CategoryPageDTO _GetDeleteFactoryDefaultCategoryResponse()
        {
            CategoryPageDTO retValue = new CategoryPageDTO();
            retValue.ReloadPage = false;
            retValue.MsgResult = new UIMessageDTO();
            retValue.MsgResult.DisplayMessage = true;
            retValue.MsgResult.MsgType = "Alert";
            retValue.MsgResult.MessageList = new List<MessageObj>();
            retValue.MsgResult.MessageList.Add(new MessageObj
            {
                HTMLElement = "Line",
                ClassName = "",
                MsgString = new List<string> { Cytebex.POC.DM.TemplateService.DeviceConfigLabel.Msg_FactoryDefaultCategoryCannotDelete }
            });
            return retValue;
        }

        /// <summary>
        /// Alert for a category still linked to profiles, with two lines: the refusal and a pointer
        /// to on-screen help.
        /// </summary>
        private CategoryPageDTO _GetDeleteInUseCategoryResponse()
        {
            CategoryPageDTO retValue = new CategoryPageDTO();
            retValue.MsgResult = new UIMessageDTO();
            retValue.ReloadPage = false;
            retValue.MsgResult.DisplayMessage = true;
            retValue.MsgResult.MsgType = "Alert";
            retValue.MsgResult.MessageList = new List<MessageObj>
            {                
                new MessageObj
                {
                    HTMLElement = "Line",
                    ClassName = "",
                    MsgString = new List<string> {Cytebex.POC.DM.TemplateService.DeviceConfigLabel.Msg_InUseCategoryCannotDelete }
                },                
                 new MessageObj
                {
                    HTMLElement = "Line",
                    ClassName = "",
                    MsgString = new List<string> { Cytebex.POC.DM.TemplateService.DeviceConfigLabel.Msg_ReferOnScreenHelpForMoreInformation }
                }
            };
            return retValue;
        }

        /// <summary>
        /// Alert for a duplicate name, with the name inserted into the parameterized label. Both
        /// AddCategory and EditCategory use it.
        /// </summary>
        private CategoryPageDTO _GetAddEditExistingCategoryResponse(string newItemName)
        {
            CategoryPageDTO retValue = new CategoryPageDTO();
            retValue.MsgResult = new UIMessageDTO();
            retValue.ReloadPage = false;
            retValue.MsgResult.DisplayMessage = true;
            retValue.MsgResult.MsgType = "Alert";
            retValue.MsgResult.MessageList = new List<MessageObj>();
            retValue.MsgResult.MessageList.Add(new MessageObj
            {
                HTMLElement = "Line",
                ClassName = "",
                MsgString = new List<string> { LabelMgr.GetParameterizedLabel("Msg_AlreadyExists_1", new[] { newItemName }) } 
            });
            return retValue;
        }
        /// <summary>
        /// Unlike the other message helpers, this fills an existing container, so DeleteCategory
        /// can add the grid data to the same DTO afterwards.
        /// </summary>
        private void _GetDeleteCategorySuccessMsg( CategoryPageDTO dataContainer)
        {
            dataContainer.MsgResult = new UIMessageDTO();
            dataContainer.ReloadPage = true;
            dataContainer.MsgResult.DisplayMessage = true;
            dataContainer.MsgResult.MsgType = "Alert";
            dataContainer.MsgResult.MessageList = new List<MessageObj>();
            dataContainer.MsgResult.MessageList.Add(new MessageObj
            {
                HTMLElement = "Line",
                ClassName = "",
                MsgString = new List<string> { DeviceConfigLabel.Msg_CategorySuccessfullyDeleted }
            });
        }
        #endregion
    }
}
