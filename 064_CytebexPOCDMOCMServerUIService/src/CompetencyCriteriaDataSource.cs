/*
 * Serves the competency criteria screens: it pages and filters criteria for the grid, creates,
 * updates and deletes criteria, and saves, loads and deletes named filter views. Grid and filter
 * requests all take one path: filters go into a DataRequest, DataAccessor.Search runs it against
 * OCMCriteriaDDO, and CompetencyCriteriaConverter maps the rows to DTOs. Writes first run a
 * CriteriaValidator check and return its ValidationResult unchanged when invalid. Valid writes
 * change the stored rows and then record an audit entry. Nearly every method opens its own
 * DataAccessor and reads with MergeOption.OverwriteChanges, so reads get the stored values rather
 * than objects already held by a context.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Collections;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// Holds no fields, so each call is independent. Every method builds the accessors and filter
    /// managers it needs.
    /// </summary>
    public class CompetencyCriteriaDataSource
    {
        #region grid control

        /// <summary>
        /// Load grid data.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IList<CompetencyCriteriaDTO> LoadGridData(RequestDO request)
        {
            // create a dataRequest for data controllers.
            DataRequest<OCMCriteriaDDO> dataRequest = new DataRequest<OCMCriteriaDDO>();

            // The page number defaults to 1 when the request has no CurrentPage parameter. A value
            // that is not an integer makes int.Parse throw a FormatException.
            int currentPage = 1;
            CommandParameterDO currPageCmdParam = request.Parameters.Where(n => n.Name == CommomPageParameters.CurrentPage).FirstOrDefault();
            if (currPageCmdParam != null)
            {
                currentPage = int.Parse(currPageCmdParam.Value);
            }

            // The page size defaults to 500 rows when NumberPerPage is absent.
            int numberPerPage = 500;
            CommandParameterDO numberPerPageCmdParam = request.Parameters.Where(n => n.Name == CommomPageParameters.NumberPerPage).FirstOrDefault();
            if (numberPerPageCmdParam != null)
            {
                numberPerPage = int.Parse(numberPerPageCmdParam.Value);
            }

            string sortString = string.Empty;

            string userID = null;
            CommandParameterDO userIdParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdParam != null)
            {
                userID = userIdParam.Value;
            }

            //QC filter criteria
            string filterDO = null;
            // FilterDO carries the client's combo filter configuration as JSON text.
            CommandParameterDO filterDOParam = request.Parameters.Where(c => c.Name == CommomPageParameters.FilterDO).FirstOrDefault();
            if (filterDOParam != null)
            {
                filterDO = filterDOParam.Value;
            }

            //build filter DTO
            if (filterDO != null)
            {
                JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                // The JSON must deserialize to CompetencyCriteriaFilterConfigDO. Its CombFilters
                // list is iterated directly below.
                CompetencyCriteriaFilterConfigDO config = jsonSerializer.Deserialize<CompetencyCriteriaFilterConfigDO>(filterDO);

                foreach (FilterDO filter in config.CombFilters)
                {
                    // A filter is sent only when it has item values and is flagged for display.
                    // Each one goes into FilterList as its own single-item group.
                    if (filter.ItemValues != null && filter.Display)
                        dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                }
            }
            else
            {
                // With no filter JSON, the grid is limited to the default device model. The filter
                // matches DeviceModelPKID against OCMCommonMgr.DefaultDeviceModelId.
                long defaultDeviceModelId = OCMCommonMgr.DefaultDeviceModelId;
                FilterDO modelFilter = new FilterDO
                {
                    Name = "DeviceModelPKID",
                    Description = "DeviceModelPKID",
                    ItemValues = defaultDeviceModelId.ToString()
                };
                dataRequest.FilterList.Add(new List<BaseDO>() { modelFilter });
            }

            dataRequest.RequestedStartRowNum = 0;
            // Converts the page to a zero-based start row. For example, page 3 with 500 rows per
            // page gives (3 - 1) * 500 = 1000. A page of 0 or less keeps the start at row 0.
            if (currentPage > 0)
            {
                dataRequest.RequestedStartRowNum = (currentPage - 1) * numberPerPage;
            }

            dataRequest.LoginName = request.LoginName;

            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // Search applies the filter groups and start row. The results are converted to
                // grid DTOs in one batch.
                IList<OCMCriteriaDDO> dos = dataAccessor.Search<OCMCriteriaDDO>(dataRequest);
                List<CompetencyCriteriaDTO> dtos = CompetencyCriteriaConverter.DDOstoDTOs(dos);
                return dtos;
            }
        }

        /// <summary>
        /// Loads the saved view identified by user, function type and name, then runs only its
        /// displayed filters. The loaded configuration is handed back through dataContainer. No
        /// paging is applied here.
        /// </summary>
        public IList<CompetencyCriteriaDTO> LoadUserDefinedGridData(
            string userId, string FuncType, string Name, CriteriaContentData dataContainer)
        {

            //code to return already load filterd data for the selected myview
            IFilterMgr _filterMgr = new FilterMgr();
            DataRequest<OCMCriteriaDDO> classFilterDataRequest = new DataRequest<OCMCriteriaDDO>();
            MyViewHeader myView = new MyViewHeader();
            myView.Name = Name;
            myView.Type = FuncType;
            myView.UserID = userId;
            CompetencyCriteriaFilterConfigDO config = _filterMgr.LoadMyViewConfigDO<CompetencyCriteriaFilterConfigDO>(myView);

            // LoadFilterOutboundData is given the view's filters before they are added to the
            // request.
            _filterMgr.LoadFilterOutboundData(config.CombFilters.ToList<FilterDO>());

            foreach (FilterDO filter in config.CombFilters)
            {
                if (filter.Display)
                    classFilterDataRequest.FilterList.Add(new List<BaseDO>() { filter });
            }

            // The user ID is used as the login name for the search.
            classFilterDataRequest.LoginName = userId;

            using (DataAccessor dataAccessor = new DataAccessor())
            {
                IList<OCMCriteriaDDO> dos = dataAccessor.Search<OCMCriteriaDDO>(classFilterDataRequest);
                List<CompetencyCriteriaDTO> dtos = CompetencyCriteriaConverter.DDOstoDTOs(dos);

                // The caller receives the configuration that produced these rows, so it can show
                // the saved filter state alongside them.
                dataContainer.SavedFilterConfigDO = config;

                return dtos;
            }
        }

        /// <summary>
        /// Save new criteria.
        /// </summary>
        /// <param name="inCompetencyCriteria"></param>
        /// <returns></returns>
        public ValidationResult SaveCompetencyCriteria(string userId, CompetencyCriteriaDetailDTO inCompetencyCriteria)
        {
            // The incoming DTO is converted and marked New before validation, so the duplication
            // check sees the object in the form it would be saved.
            OCMCriteriaDO ocmCriteriaDo = CompetencyCriteriaConverter.DTOtoDO(inCompetencyCriteria);
            ocmCriteriaDo.SetState(DOState.New, true);
            ValidationResult validationResult = new ValidationResult();
            // When the check marks the result invalid, nothing is written and the caller gets the
            // result with its messages.
            CriteriaValidator.CheckCriteriaDuplication(ocmCriteriaDo, validationResult);
            if (validationResult.Invalid)
            {
                return validationResult;
            }
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // Saving and re-reading use separate accessors, so the reload comes from the
                // stored row and not from the object just saved. The lookup by ID depends on the
                // save having set ocmCriteriaDo.ID.
                dataAccessor.SaveChanges(ocmCriteriaDo);
            }
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                ocmCriteriaDo = dataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == ocmCriteriaDo.ID).FirstOrDefault();
                CompetencyCriteriaDTO newDetailsDTO = CompetencyCriteriaConverter.DOtoDTO(ocmCriteriaDo);
                // The audit entry for a new criterion is built from the reloaded DTO, so it
                // records the stored values.
                this.SaveAuditTrail(userId, AuditTrailEventName.Criteria_New, newDetailsDTO);
            }

            return validationResult;
        }

        /// <summary>
        /// Writes one audit entry for a criterion event. The key is taken from the DTO. If userId
        /// is null, the current login user from UserRoleMgr is recorded instead.
        /// </summary>
        private void SaveAuditTrail(string userId, AuditTrailEventName eventName,
            CompetencyCriteriaDTO inCompetencyCriteria)
        {
            AuditTrailMgr audiTrailMgr = new AuditTrailMgr();

            // The key is Name(Version) unless DisplayName is the not-applicable label. For
            // example, name "Level" with version 2 gives "Level(2)". In the not-applicable case
            // the key is the category and subcategory display names joined by the slash delimiter
            // label.
            string strKey = inCompetencyCriteria.DisplayName != CommonBusinessLabel.Not_Appilcable ?
                inCompetencyCriteria.Name + "(" + inCompetencyCriteria.Version + ")" :
                inCompetencyCriteria.Category.DisplayName + CommonBusinessLabel.Delimiter_Slash + inCompetencyCriteria.SubCategory.DisplayName;
            // The description joins name, version, category, subcategory and description with "/",
            // in that order.
            string strDesc = string.Format("{0}/{1}/{2}/{3}/{4}", inCompetencyCriteria.Name, inCompetencyCriteria.Version,
                inCompetencyCriteria.Category.DisplayName, inCompetencyCriteria.SubCategory.DisplayName, inCompetencyCriteria.Description);

            audiTrailMgr.SaveAuditTrail(
                AuditTrailFunctionType.Criteria,
                eventName,
                false,
                userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId,
                inCompetencyCriteria.ID.ToString(),
                strKey,
                strDesc);
        }

        /// <summary>
        /// Save existing criteria.
        /// </summary>
        /// <param name="newCriteriaDTO"></param>
        /// <returns></returns>
        public ValidationResult UpdateCompetencyCriteria(string userId, CompetencyCriteriaDetailDTO newCriteriaDTO)
        {
            // The update is done in a fixed order inside one accessor. It captures the old state,
            // validates, deletes the old attribute values, saves the criterion, re-inserts the
            // attribute values, and then audits.
            ValidationResult validationResult = new ValidationResult();


            //First delete the attributes in database, very important
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // The current stored criterion is loaded first. Its detail DTO is the "before"
                // side of the update audit, so it must be captured before any rows change.
                OCMCriteriaDO oldCriteriaDo = dataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == newCriteriaDTO.ID).FirstOrDefault();
                CompetencyCriteriaDetailDTO oldCriteriaDTO = CompetencyCriteriaConverter.DOtoDTODetail(oldCriteriaDo);

                //Update existing record to reference new category/subcategory
                OCMCriteriaDO newCriteriaDo = CompetencyCriteriaConverter.DTOtoDO(newCriteriaDTO);

                // The duplication check runs before the old attribute rows are deleted, so an
                // invalid result returns with the stored criteria and its values unchanged.
                CriteriaValidator.CheckCriteriaDuplication(newCriteriaDo, validationResult);
                if (validationResult.Invalid)
                {
                    return validationResult;
                }

                // The attribute values are copied into a list before any is marked deleted, so the
                // loop does not walk a collection that the deletes may change. Each value is saved
                // on its own, and null entries are skipped.
                List<OCMCriteriaAttributeValueDO> attributes = oldCriteriaDo.OCMCriteriaAttributeValues.ToList();
                for (int i = 0; i < attributes.Count; i++)
                {
                    OCMCriteriaAttributeValueDO att = attributes[i];
                    if (att != null)
                    {
                        att.SetState(DOState.Deleted);
                        dataAccessor.SaveChanges(att);
                    }
                }

                // The criterion row is saved as Modified after the old values are gone. Its
                // incoming attribute values are then inserted as new rows.
                newCriteriaDo.SetState(DOState.Modified, true);
                dataAccessor.SaveChanges(newCriteriaDo);
                // save all children
                foreach (OCMCriteriaAttributeValueDO att in newCriteriaDo.OCMCriteriaAttributeValues)
                {
                    //newly added attribute dos need to reference to the DOs new added above
                    att.OCMCriteria = null;
                    // Clearing the OCMCriteria reference and setting CriteriaPKID ties each
                    // re-inserted value to the saved criterion by key alone. Each value is then
                    // saved as a new row.
                    att.CriteriaPKID = newCriteriaDo.ID;
                    att.SetState(DOState.New);
                    dataAccessor.SaveChanges(att);
                }

                long criteriaId = newCriteriaDo.ID;

                // The audit step reloads the criterion in its own accessor and compares it with
                // the old detail DTO captured above.
                SaveAuditTrailForUpdate(userId, oldCriteriaDTO);
            }
            return validationResult;
        }

        /// <summary>
        /// Fills the editor's reference data for one device model: the model itself, its active
        /// categories and the fluid level options. The device model must exist, because its
        /// properties are read straight away.
        /// </summary>
        public void GetEditorContent(CriteriaEditorContentData contentData, long deviceModePKID)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                //Load selected device model
                var deviceModel = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(n => n.ID == deviceModePKID).FirstOrDefault();

                contentData.DeviceModel = new ReferenceDataDTO()
                {
                    ID = deviceModel.ID,
                    DisplayName = deviceModel.Description,
                    Name = deviceModel.Name
                };

                //Load all active criteria categories
                var categories = dataAccessor.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges)
                    .Where(n => (n.DeviceModel.ID == deviceModel.ID) && (n.Active == true));
                // Only categories that belong to this device model and are marked active are
                // offered.
                contentData.Categories = CompetencyCriteriaConverter.CatDOstoDTOs(categories).ToList();

                //Load control types for fluid levels
                var ControlTypes = dataAccessor.LoadQuery<ControlTypeByCartridgeTypeDO>(MergeOption.OverwriteChanges);
                // AsEnumerable moves the projection into memory, because GlobalMgr.Localize cannot
                // be translated by the query provider. Each option is keyed by the cartridge type
                // code, named after the control type, and sorted by its localized name.
                contentData.FluidLevels = ControlTypes.AsEnumerable().Select(n => new FluidLevelRef()
                {
                    ID = n.CartridgeType.Code,
                    Name = n.ControlType.Name,
                    DisplayName = GlobalMgr.Localize(n.ControlType.RSKey)
                }).OrderBy(c => c.DisplayName).ToList();
            }
        }

        #endregion

        #region data container ops

        /// <summary>
        /// Builds the dropdown options for a type name. Each known type gets a default "select"
        /// entry with ID 0. Any other type name returns null.
        /// </summary>
        internal IList<ReferenceDataDTO> GetOptionsByType(string optionDOType, long? deviceModelId)
        {
            IList<ReferenceDataDTO> results = null;
            using (DataAccessor accessor = new DataAccessor())
            {
                switch (optionDOType)
                {
                    case "CartridgeTypeDO":
                        // Offers active cartridge types of one fixed device type, excluding the
                        // one named "Simulator". Name is used both for display and for ordering,
                        // and the code is carried in Name.
                        results = (accessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).
                            Where(c => c.DeviceModel.DeviceType.Name == "iSTAT" && c.Active == true && c.Name != "Simulator").
                            Select(n => new ReferenceDataDTO
                            {
                                ID = n.ID,
                                DisplayName = n.Name,
                                Name = n.Code,
                                OrderString = n.Name
                            })).ToList();

                        // The default entry has an empty OrderString, so the ordinal ascending
                        // sort below always puts it first.
                        results.Add(new ReferenceDataDTO() { ID = 0, DisplayName = CommonBusinessLabel.DefaultSelectOpt, Name = "", OrderString = string.Empty });
                        results = results.OrderBy(n => n.OrderString).ToList();
                        break;

                    case "QCLevelDO":
                        // QC levels come back as the default entry only, with no stored rows.
                        results = new List<ReferenceDataDTO>();

                        results.Add(new ReferenceDataDTO() { ID = 0, DisplayName = CommonBusinessLabel.DefaultSelectOpt, Name = "", OrderString = string.Empty });
                        results = results.OrderBy(n => n.OrderString).ToList();
                        break;
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the detail DTO of one criterion, converted straight from the stored row.
        /// </summary>
        internal CompetencyCriteriaDetailDTO LoadCriteriaDetailsByID(long criteriaId)
        {
            using (DataAccessor accessor = new DataAccessor())
            {
                OCMCriteriaDO details = accessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == criteriaId).FirstOrDefault();

                CompetencyCriteriaDetailDTO dto = CompetencyCriteriaConverter.DOtoDTODetail(details);
                return dto;
            }
        }

        /// <summary>
        /// Finds the profiles that use a criterion through its criteria-by-profile link rows. The
        /// criterion must exist, because its link collection is read directly.
        /// </summary>
        internal IList<CompetencyProfileDTO> LoadProfileByCriteriaID(long Id)
        {
            IList<CompetencyProfileDTO> profileDTOs = null;
            using (DataAccessor accessor = new DataAccessor())
            {
                OCMCriteriaDO criteriaDO = accessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == Id).FirstOrDefault();
                List<OCMCriteriaByProfileDO> criteriaByProfileDOs = criteriaDO.OCMCriteriaByProfiles.ToList();
                List<OCMProfileDO> ocmProfileDOs = criteriaByProfileDOs.Select(n => n.OCMProfile).ToList();
                profileDTOs = CompetencyProfileConverter.DOstoDTOs(ocmProfileDOs);
            }
            return profileDTOs;
        }

        /// <summary>
        /// Deleting is refused while CriteriaValidator reports the criterion in use. The DTO for
        /// the audit entry is built before anything is deleted, so it still holds the stored
        /// values.
        /// </summary>
        internal ValidationResult DeleteCompetencyCriteria(string userId, long Id)
        {
            ValidationResult validationResult = new ValidationResult();
            using (DataAccessor accessor = new DataAccessor())
            {
                OCMCriteriaDO ocmCriteriaDO = accessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == Id).FirstOrDefault();
                CompetencyCriteriaDTO criteria = CompetencyCriteriaConverter.DOtoDTO(ocmCriteriaDO);
                CriteriaValidator.CheckCriteriaInuse(ocmCriteriaDO, validationResult);
                if (validationResult.Invalid)
                {
                    return validationResult;
                }

                // All attribute values are marked deleted and saved as one batch. The criterion
                // itself is deleted after them, so no value row is left pointing at a removed
                // criterion.
                List<BaseDO> attributeValues = new List<BaseDO>();
                foreach (BaseDO ocmCriteriaAttributeValueDO in ocmCriteriaDO.OCMCriteriaAttributeValues)
                {
                    ocmCriteriaAttributeValueDO.SetState(DOState.Deleted);
                    attributeValues.Add(ocmCriteriaAttributeValueDO);
                }
                accessor.SaveChanges(attributeValues);
                BaseDO ocmCriteriaDO2 = ocmCriteriaDO;
                ocmCriteriaDO2.SetState(DOState.Deleted, true);
                accessor.SaveChanges(ocmCriteriaDO2);
                // The audit entry is written only after both deletes have been saved.
                this.SaveAuditTrail(userId, AuditTrailEventName.Criteria_Deleted, criteria);
            }
            return validationResult;
        }

        /// <summary>
        /// Returns the attribute definitions of a subcategory. GetDetailsById uses them to lay out
        /// the editable elements.
        /// </summary>
        internal List<OCMCriteriaSubCatAttributeDO> GetSubCatAttributesBySubCatID(long subCatID)
        {
            List<OCMCriteriaSubCatAttributeDO> subCatAttrs = null;
            using (DataAccessor accessor = new DataAccessor())
            {
                subCatAttrs = accessor.LoadQuery<OCMCriteriaSubCatAttributeDO>(MergeOption.OverwriteChanges).Where
                    (n => n.OCMCriteriaSubCategory.ID == subCatID).ToList();
            }
            return subCatAttrs;
        }

        /// <summary>
        /// Writes the "updated" audit entry. It reloads the criterion after the update and compares
        /// it with the state captured before. Each changed or added attribute becomes a detail
        /// line.
        /// </summary>
        internal void SaveAuditTrailForUpdate(string userId, CompetencyCriteriaDetailDTO oldCriteriaDTO)
        {
            AuditTrailMgr audiTrailMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailInfos = new List<DetailInfoDTO>();

            CompetencyCriteriaDetailDTO newCriteriaDTO = null;

            using (DataAccessor accessor = new DataAccessor())
            {
                var newCriteriaDO =
                    accessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.ID == oldCriteriaDTO.ID).FirstOrDefault();
                newCriteriaDTO = CompetencyCriteriaConverter.DOtoDTODetail(newCriteriaDO);
            }

            // Elements are matched by AttributeID. An attribute with no old counterpart is logged
            // with an empty old value. A matched attribute is logged only when HasUpdateOldToNew
            // reports a change. Attributes that exist only in the old state produce no line.
            foreach (var att in newCriteriaDTO.Elements)
            {
                var oldAtt = oldCriteriaDTO.Elements.FirstOrDefault(n => n.AttributeID == att.AttributeID);
                if (oldAtt == null)
                {
                    detailInfos.Add(audiTrailMgr.ConstructDetailDTO(att.DisplayName, string.Empty, att.Value));
                    continue;
                }
                if (audiTrailMgr.HasUpdateOldToNew(oldAtt.Value, att.Value))
                    detailInfos.Add(audiTrailMgr.ConstructDetailDTO(att.DisplayName, oldAtt.Value, att.Value));
            }
            // The description is compared the same way and logged under the Description label.
            if (audiTrailMgr.HasUpdateOldToNew(oldCriteriaDTO.Description, newCriteriaDTO.Description))
                detailInfos.Add(audiTrailMgr.ConstructDetailDTO(CommonBusinessLabel.Description, oldCriteriaDTO.Description, newCriteriaDTO.Description));

            // The entry's description joins display name, version, category and subcategory with
            // "/".
            string strDesc = string.Format("{0}/{1}/{2}/{3}", newCriteriaDTO.DisplayName, newCriteriaDTO.Version,
                newCriteriaDTO.Category.DisplayName, newCriteriaDTO.SubCategory.DisplayName);

            audiTrailMgr.SaveAuditTrail(
            AuditTrailFunctionType.Criteria,
            AuditTrailEventName.Criteria_Updated,
            false,
            userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId,
            newCriteriaDTO.ID.ToString(),
            strDesc,
            detailInfos
            );

        }

        /// <summary>
        /// Loads a saved view and runs its displayed filters, in the same way as
        /// LoadUserDefinedGridData. The rows are converted one at a time. A null or empty search
        /// result gives an empty list, never null.
        /// </summary>
        internal List<CompetencyCriteriaDTO> GetUserDefinedGridData(string userId, string FuncType,
            string Name, CriteriaContentData contentData)
        {

            //code to return already load filtered data for the selected myview
            MyViewHeader myView = new MyViewHeader();
            IFilterMgr _filterMgr = new FilterMgr();
            DataRequest<OCMCriteriaDDO> classFilterDataRequest = new DataRequest<OCMCriteriaDDO>();


            using (DataAccessor dataAccessor = new DataAccessor())
            {
                myView.Name = Name;
                myView.Type = FuncType;
                myView.UserID = userId;
                // The saved view is read as DeviceRecordFilterConfigDO, and only its CombFilters
                // are used below.
                DeviceRecordFilterConfigDO config = _filterMgr.LoadMyViewConfigDO<DeviceRecordFilterConfigDO>(myView);

                _filterMgr.LoadFilterOutboundData(config.CombFilters.ToList<FilterDO>());

                foreach (FilterDO filter in config.CombFilters)
                {
                    if (filter.Display)
                        classFilterDataRequest.FilterList.Add(new List<BaseDO>() { filter });
                }

                classFilterDataRequest.LoginName = userId;

                // The search and the conversion both run before contentData receives the
                // configuration, so the container is set only when the search succeeds.
                List<OCMCriteriaDDO> ddos = dataAccessor.Search<OCMCriteriaDDO>(classFilterDataRequest);

                List<CompetencyCriteriaDTO> dtos = new List<CompetencyCriteriaDTO>();

                if (ddos != null && ddos.Count > 0)
                {
                    foreach (OCMCriteriaDDO ddo in ddos)
                    {
                        dtos.Add(CompetencyCriteriaConverter.DDOtoDTO(ddo));
                    }
                }

                contentData.SavedFilterConfigDO = config;

                return dtos;
            }
        }

        /// <summary>
        /// Builds the editor view of one criterion. Its elements come from the subcategory's
        /// attribute definitions, so every defined attribute appears. Stored values are then filled
        /// in by UpdateElementsWithValue.
        /// </summary>
        internal CompetencyCriteriaDetailDTO GetDetailsById(long criteriaId)
        {
            CompetencyCriteriaDetailDTO dto = new CompetencyCriteriaDetailDTO();
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                OCMCriteriaDO criteriaDO = dataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).
                    Where(n => n.ID == criteriaId).FirstOrDefault();
                dto = CompetencyCriteriaConverter.DOtoDTODetail(criteriaDO);

                // The conversion replaces the element list produced by DOtoDTODetail. It is built
                // from the subcategory's attributes and the criterion's device model key.
                List<CompetencyCriteriaAttributeDTO> attrDTOs = CompetencyCriteriaConverter.SubCatAttsToCriteriaAtts
                    (GetSubCatAttributesBySubCatID(criteriaDO.OCMCriteriaSubCategory.ID), criteriaDO.DeviceModelPKID);
                dto.Elements = attrDTOs;
                UpdateElementsWithValue(criteriaDO, dto);
            }
            return dto;
        }

        /// <summary>
        /// Copies each stored attribute value onto the element with the same attribute ID.
        /// ValueInternal keeps the raw stored value. Value gets the display form from
        /// OCMCommonMgr.GetAttributeDisplayName. Stored values with no matching element are
        /// ignored, and a null value collection leaves the DTO as it is.
        /// </summary>
        internal void UpdateElementsWithValue(OCMCriteriaDO doitem, CompetencyCriteriaDetailDTO dtoItem)
        {
            if (doitem.OCMCriteriaAttributeValues == null)
            {
                return;
            }

            foreach (OCMCriteriaAttributeValueDO criAtt in doitem.OCMCriteriaAttributeValues)
            {
                var att = dtoItem.Elements
                    .FirstOrDefault(n => n.AttributeID == criAtt.OCMCriteriaSubCatAttribute.ID);
                if (att != null)
                {
                    att.ValueInternal = criAtt.Value;
                    att.Value = OCMCommonMgr.GetAttributeDisplayName(att, criAtt.Value);
                }
            }

        }

        /// <summary>
        /// Returns the name of a subcategory by ID. The subcategory must exist, because Name is
        /// read from the lookup result.
        /// </summary>
        internal string GetSubCategoryName(long subCategoryId)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                var oCMCriteriaSubCategory = dataAccessor
                    .LoadQuery<OCMCriteriaSubCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.ID == subCategoryId).FirstOrDefault();
                return oCMCriteriaSubCategory.Name;
            }
        }

        #endregion

        #region save/load combo filter handlers

        /// <summary>
        /// Deserializes the client's filter JSON and runs it through the same search path that
        /// saved views use.
        /// </summary>
        internal FilterCriteriaResultDTO ApplyComboFilterConfig(string userId, string filterDO)
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            var config = jsonSerializer.Deserialize<CompetencyCriteriaFilterConfigDO>(filterDO);
            return this._GetFilterResult(userId, config);
        }

        /// <summary>
        /// Sends each displayed combo filter as its own group. The optional global location filter
        /// is added after them. The returned config is the one passed in, including any change made
        /// to the location filter.
        /// </summary>
        private FilterCriteriaResultDTO _GetFilterResult(string userId, CompetencyCriteriaFilterConfigDO config)
        {
            DataAccessor da = new DataAccessor();

            //build filter DTO
            DataRequest<OCMCriteriaDDO> filterDataRequest = new DataRequest<OCMCriteriaDDO>();
            foreach (FilterDO filter in config.CombFilters)
            {
                if (filter.Display)
                    filterDataRequest.FilterList.Add(new List<BaseDO>() { filter });
            }

            //we need to fake one filter to keep the purity of using criteria DDO
            if (config.GlobalLocation != null)
            {
                // The location filter's ItemValues must hold a single numeric ID. Convert.ToInt64
                // throws a FormatException on non-numeric text.
                long locID = Convert.ToInt64(config.GlobalLocation.ItemValues);
                var loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (loc != null)
                {
                    // The location's SequenceNum is copied onto the filter before searching. If
                    // the location is not found, the filter is still sent with its current
                    // SequenceNum.
                    config.GlobalLocation.SequenceNum = loc.SequenceNum;
                }
                filterDataRequest.FilterList.Add(new List<BaseDO>() { config.GlobalLocation });
            }

            filterDataRequest.LoginName = userId;

            List<OCMCriteriaDDO> ddos = da.Search<OCMCriteriaDDO>(filterDataRequest);
            return new FilterCriteriaResultDTO
            {
                filterConfigDO = config,
                testRecordDTOList = CompetencyCriteriaConverter.DDOstoDTOs(ddos)
            };
        }

        /// <summary>
        /// Returns the default filter configuration and the user's saved view headers. Both are
        /// loaded under the PredefinedCriteriaDetails function type.
        /// </summary>
        internal CompetencyCriteriaFilterViewConfigDO GetComboFilterConfig(string userId)
        {
            IFilterMgr filterMgr = new FilterMgr();
            CompetencyCriteriaFilterViewConfigDO result = new CompetencyCriteriaFilterViewConfigDO
            {
                FilterConfigDO = filterMgr.LoadFilterConfig<CompetencyCriteriaFilterConfigDO>(userId,
                    FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString(), false),
                FilterViewConfigDO = filterMgr.LoadViewHeaders(userId,
                    FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString())
            };
            return result;

        }

        /// <summary>
        /// Saves the deserialized configuration as a named view and then reloads the header list,
        /// so the caller gets the list that includes the saved view.
        /// </summary>
        public MyViewHeader[] SaveComboFilterConfigHandler(string userID, string viewName, string filterDO, bool AddtoAlert)
        {
            IFilterMgr filterMgr = new FilterMgr();

            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            var config = jsonSerializer.Deserialize<CompetencyCriteriaFilterConfigDO>(filterDO);

            filterMgr.SaveMyView<CompetencyCriteriaFilterConfigDO>(viewName, userID,
                FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString(), config, AddtoAlert);

            MyViewHeader[] viewNames = filterMgr.LoadViewHeaders(userID,
                FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString());

            return viewNames;
        }

        /// <summary>
        /// Loads a saved view by name under the PredefinedCriteriaDetails type and fills in the
        /// filters' outbound data. It then searches the same way as ApplyComboFilterConfig.
        /// </summary>
        public FilterCriteriaResultDTO GetFilterViewList(string userId, string filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();

            DataAccessor dataAccessor = new DataAccessor();

            MyViewHeader myView = new MyViewHeader();
            myView.Name = filterViewName;
            myView.Type = FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString();
            myView.UserID = userId;
            CompetencyCriteriaFilterConfigDO config = filterMgr.LoadMyViewConfigDO<CompetencyCriteriaFilterConfigDO>(myView);

            filterMgr.LoadFilterOutboundData(config.CombFilters.ToList<FilterDO>());

            return this._GetFilterResult(userId, config);
        }

        /// <summary>
        /// Deletes the named view and returns the user's remaining view headers under the same
        /// function type.
        /// </summary>
        public MyViewHeader[] DeleteSavedComboFilter(string userId, string filterViewName)
        {
            IFilterMgr filterMgr = new FilterMgr();

            string viewType = FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString();
            filterMgr.DeleteMyView(filterViewName, userId, viewType);

            MyViewHeader[] viewNames = filterMgr.LoadViewHeaders(userId,
                FilterMgr.FilterFunctonType.PredefinedCriteriaDetails.ToString());

            return viewNames;
        }


        #endregion

        #region validator logics

        /// <summary>
        /// Looks up the validation rule for an object, column and row key, and takes the first
        /// match. The result is passed to ValidationConverter even when no rule is found.
        /// </summary>
        internal ValidationJSONDTO GetValidationRule(string objectName, string colName, string rowKey)
        {
            ValidationJSONDTO ret = null;
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                ValidatorRuleMapDO ruleDO = dataAccessor.LoadQuery<ValidatorRuleMapDO>(MergeOption.OverwriteChanges).Where
                    (n => n.ObjectName == objectName && n.ColName == colName && n.RowKey == rowKey).FirstOrDefault();
                ret = Cytebex.POC.DM.Framework.ValidationConverter.ValidationDOtoDTO(ruleDO);
            }
            return ret;
        }

        #endregion

    }
}
