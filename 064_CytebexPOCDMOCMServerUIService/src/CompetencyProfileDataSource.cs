/*
 * Serves the competency profile screens. It reads paging, user and filter values from requests,
 * builds filtered searches over profile rows and converts the results to DTOs. It also loads,
 * creates, updates and deletes profiles together with their criteria links. The class holds no
 * fields, and most database steps open their own DataAccessor in a using block, so calls share no
 * state. Create, update and delete first run ProfileValidator checks into a ValidationResult and
 * stop if it is invalid; after the write they record an audit trail entry. Filter handling goes
 * through the FilterMgr view store under the OCM_Profile function type, and filter configurations
 * arrive as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.Utils;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using System.Web.Script.Serialization;
using System.Data.Objects;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class CompetencyProfileDataSource
    {
        /// <summary>
        /// Reads the paging, user and filter parameters from the request, then searches profile
        /// rows. A JSON filter sent with the request replaces the default device model filter,
        /// while the user's stored combo filters that have values are added in both cases.
        /// </summary>
        public List<CompetencyProfileDTO> LoadGridData(RequestDO request)
        {
            int currentPage = 1;
            CommandParameterDO currentPageParameter = request.Parameters.Where(n => n.Name == CommomPageParameters.CurrentPage).FirstOrDefault();
            if (currentPageParameter != null)
            {
                // int.Parse throws on a value that is not a whole number, so a malformed
                // CurrentPage parameter fails the whole call rather than falling back to page 1.
                currentPage = int.Parse(currentPageParameter.Value);
            }

            // The default of 500 applies only when no NumberPerPage parameter is sent; the value
            // feeds the start-row calculation below.
            int numberPerPage = 500;
            CommandParameterDO numberPerPageParameter = request.Parameters.Where(n => n.Name == CommomPageParameters.NumberPerPage).FirstOrDefault();
            if (numberPerPageParameter != null)
            {
                numberPerPage = int.Parse(numberPerPageParameter.Value);
            }

            // When the request carries no user ID, an empty string is passed on to
            // LoadFilterConfig.
            string userId = string.Empty;
            CommandParameterDO userIdParameter = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdParameter != null)
            {
                userId = userIdParameter.Value;
            }

            // Null here means no ad-hoc filter was sent, which selects the default device model
            // branch further down.
            string filter = null;
            var filterParameter = request.Parameters.FirstOrDefault(c => c.Name == CommomPageParameters.FilterDO);
            if (filterParameter != null)
            {
                filter = filterParameter.Value;
            }

            using (DataAccessor da = new DataAccessor())
            {

            DataRequest<OCMProfileDDO> dr = new DataRequest<OCMProfileDDO>();

            // filters from filter configuration
            FilterMgr filterMgr = new FilterMgr();
            // Stored filters whose ItemValues is null are skipped, so only filters holding a value
            // narrow the search.
            CompetencyProfileFilterConfigDO filterConfig = filterMgr.LoadFilterConfig<CompetencyProfileFilterConfigDO>(userId, FilterMgr.FilterFunctonType.OCM_Profile.ToString(),false);
            foreach (FilterDO item in filterConfig.CombFilters)
            {
                if (item.ItemValues != null)
                {
                    // Each filter is wrapped in its own one-element list, so every filter forms a
                    // separate group in FilterList.
                    dr.FilterList.Add(new List<BaseDO> { item });
                }

            }

            if (filter != null)
            {
                var jsSerializer = new JavaScriptSerializer();
                // The JSON must match the shape of CompetencyProfileFilterConfigDO, and
                // JavaScriptSerializer throws on malformed text. All of its CombFilters are added,
                // with no Display or ItemValues check.
                CompetencyProfileFilterConfigDO filDO = jsSerializer.Deserialize<CompetencyProfileFilterConfigDO>(filter);

                foreach (FilterDO fil in filDO.CombFilters)
                {
                    dr.FilterList.Add(new List<BaseDO> { fil });
                }
            }
            else
            {
                // Without a request filter, results are limited to the default device model, whose
                // ID is sent as text in ItemValues.
                long devmodpkid = OCMCommonMgr.DefaultDeviceModelId;
                FilterDO devfil = new FilterDO { Name = "DeviceModelPKID", Description = "DeviceModelPKID", ItemValues = devmodpkid.ToString() };
                dr.FilterList.Add(new List<BaseDO> { devfil });
            }

            // Worked example: page 3 with 500 per page gives start row (3 - 1) * 500 = 1000. A
            // page of 0 or less keeps the start row at 0.
            dr.RequestedStartRowNum = 0;
            if (currentPage > 0)
            {
                dr.RequestedStartRowNum = (currentPage - 1) * numberPerPage;
            }

            // The search runs under the request's login name, not under the userId parameter.
            dr.LoginName = request.LoginName;

            List<OCMProfileDDO> profileDOList = da.Search<OCMProfileDDO>(dr).ToList();
            // ToList materializes the results before conversion, so the query runs while the
            // DataAccessor is still open.
            List<CompetencyProfileDTO> outDTO = CompetencyProfileConverter.DDOstoDTOs(profileDOList);
            return outDTO; 
            }
        }

        /// <summary>
        /// Runs the search defined by a saved view, looked up by user, function type and name,
        /// instead of by request parameters. The loaded configuration goes back to the caller
        /// through dataContainer, and no paging is applied.
        /// </summary>
        public List<CompetencyProfileDTO> LoadUserDefinedGridData(string userId, string FuncType, string Name, ProfileContentData dataContainer)
        {
            FilterMgr filterMgr = new FilterMgr();
            using (DataAccessor da = new DataAccessor())
            {

            DataRequest<OCMProfileDDO> dr = new DataRequest<OCMProfileDDO>();

            MyViewHeader viewHeader = new MyViewHeader
            {
                Name = Name,
                Type = FuncType,
                UserID = userId
            };
            CompetencyProfileFilterConfigDO fcDO = filterMgr.LoadMyViewConfigDO<CompetencyProfileFilterConfigDO>(viewHeader);
            // ToList makes a new list that holds the same FilterDO objects, so any changes
            // LoadFilterOutboundData makes to those filters stay visible through fcDO.
            filterMgr.LoadFilterOutboundData(fcDO.CombFilters.ToList());

            foreach (FilterDO item in fcDO.CombFilters)
            {
                // Unlike LoadGridData, this path selects filters by their Display flag, not by
                // ItemValues.
                if (item.Display)
                {
                    dr.FilterList.Add(new List<BaseDO> { item });
                }

            }

            // Here the user ID also serves as the login name for the search.
            dr.LoginName = userId;
            
            List<OCMProfileDDO> profileDOList = da.Search<OCMProfileDDO>(dr).ToList();
            List<CompetencyProfileDTO> outDTO = CompetencyProfileConverter.DDOstoDTOs(profileDOList);
            // This is set only after the search returns, so dataContainer stays unchanged if the
            // search throws.
            dataContainer.SavedFilterConfigDO = fcDO;
            return outDTO; 
            }
        }

        /// <summary>
        /// Loads one profile by primary key and converts it to the detail DTO. When no row matches,
        /// FirstOrDefault returns null and that null is what the converter receives.
        /// </summary>
        internal CompetencyProfileDetailDTO LoadDetailsByID(long Id)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // MergeOption.OverwriteChanges makes the query take the stored values even when
                // the context already tracks the entity.
                var profile = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.ID == Id).FirstOrDefault();
                CompetencyProfileDetailDTO outDTO = CompetencyProfileConverter.DOtoDTODetails(profile);

                return outDTO;
            }
        }

        /// <summary>
        /// Rejects a duplicate name before any database write. It then converts the DTO, assigns a
        /// version, inserts the profile and copies the resulting ID back into cpDTO, so both the
        /// audit entry and the caller see it.
        /// </summary>
        internal ValidationResult SaveCompetencyProfile(string userId, CompetencyProfileDetailDTO cpDTO)
        {
            ValidationResult rd = new ValidationResult();
            // IsDuplicate gets the profile's own ID along with the name and reports through rd,
            // which is checked next.
            ProfileValidator.IsDuplicate(cpDTO.ID, cpDTO.Name, rd);
          
            if (rd.Invalid)
            {
                return rd;
            }

            OCMProfileDO ocmDo = CompetencyProfileConverter.DTODetaisltoDO(cpDTO);

            using (DataAccessor da = new DataAccessor())
            {
               
                // The version must be assigned before SaveChanges, because the insert stores
                // whatever Version the object holds at that point.
                _SetProfileVersion(da, ocmDo);

                ocmDo.SetState(DOState.Created, true);

                da.SaveChanges(ocmDo);

                // The ID is read from ocmDo after SaveChanges, so cpDTO carries the value held
                // after the insert.
                cpDTO.ID = ocmDo.ID;
            }

            // The audit runs after the accessor is disposed, so it is not part of the profile
            // save.
            SaveAuditTrail(userId, AuditTrailEventName.CPRO_Add, cpDTO);

            return rd;
        }

        /// <summary>
        /// Takes the highest stored Version among rows with the same ID and adds one; with no such
        /// row the version starts at 1. Example: a stored Version of 3 gives 4.
        /// </summary>
        private void _SetProfileVersion(DataAccessor ds, OCMProfileDO ocmDo)
        {
            var previousOCM = ds.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges)
                .Where(n => n.ID == ocmDo.ID)
                .OrderByDescending(k=>k.Version)
                .FirstOrDefault();

            if (previousOCM != null)
            {
                ocmDo.Version = previousOCM.Version + 1;
                return;
            }

            ocmDo.Version = 1;
        }

        /// <summary>
        /// Writes one audit entry for an add or delete, and nothing when the profile is null. The
        /// description is "Name (Description)", or just the name when Description is null or empty:
        /// for example "Basic (Level one)" or "Basic".
        /// </summary>
        private void SaveAuditTrail(string userId, AuditTrailEventName eventName, CompetencyProfileDTO inProfile)
        {
            if (inProfile == null)
            {
                return;
            }
            AuditTrailMgr atMgr = new AuditTrailMgr();
            string auditTrailEventName = inProfile.Name;
            string auditTrailEventDesc = string.IsNullOrEmpty(inProfile.Description) ? 
                string.Format("{0}", inProfile.Name) : string.Format("{0} ({1})", inProfile.Name, inProfile.Description);

            // A null userId falls back to the current login user's ID, and the profile ID is
            // recorded as text.
            atMgr.SaveAuditTrail(AuditTrailFunctionType.OCM_Profile, eventName, false, userId ?? UserRoleMgr.GetCurrentLoginUserID(),
                inProfile.ID.ToString(),
                auditTrailEventName,
                auditTrailEventDesc, null);
        }

        /// <summary>
        /// Same lookup as LoadDetailsByID; the converter's result always replaces the DTO created
        /// first.
        /// </summary>
        internal CompetencyProfileDetailDTO GetDetailsById(long Id)
        {
            CompetencyProfileDetailDTO outDTO = new CompetencyProfileDetailDTO();
            using (DataAccessor da = new DataAccessor())
            {
                var profile = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.ID == Id).FirstOrDefault();
                outDTO = CompetencyProfileConverter.DOtoDTODetails(profile);
            }
            return outDTO;
        }

        /// <summary>
        /// Checks for a duplicate name, then snapshots the stored profile as oldDTO and deletes
        /// every existing criteria link. Next it saves the profile as modified with a new version
        /// and inserts one link per criterion. Finally it audits the field-level differences.
        /// </summary>
        internal ValidationResult UpdateCompetencyProfile(string userId, CompetencyProfileDetailDTO cpDTO)
        {
            ValidationResult rd = new ValidationResult();

            CompetencyProfileDetailDTO oldDTO = null;
            ProfileValidator.IsDuplicate(cpDTO.ID, cpDTO.Name, rd);

            if (rd.Invalid)
            {
                return rd;
            }

            using (DataAccessor da = new DataAccessor())
            {
                OCMProfileDO oldDO = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.ID == cpDTO.ID).FirstOrDefault();

                // oldDTO is built before any change, so the audit can compare against the stored
                // state.
                oldDTO = CompetencyProfileConverter.DOtoDTODetails(oldDO);

                // ToList takes a fixed copy of the link references before their states are
                // changed.
                var profileOCMRefs = oldDO.OCMCriteriaByProfiles.ToList();

                List<BaseDO> deleteList = new List<BaseDO>();

                for (int i = 0; i < profileOCMRefs.Count; i++)
                {
                    var item = profileOCMRefs[i];
                    if (item != null)
                    {
                        item.SetState(DOState.Deleted);
                        deleteList.Add(item);
                    }
                }

                // The existing links are removed in one SaveChanges before the profile is saved,
                // so the links re-created below do not sit beside the old ones.
                da.SaveChanges(deleteList);

                // The profile is rebuilt from the DTO rather than edited in place on oldDO.
                OCMProfileDO ocmDo = CompetencyProfileConverter.DTODetaisltoDO(cpDTO);

                _SetProfileVersion(da, ocmDo);

                ocmDo.SetState(DOState.Modified);
                da.SaveChanges(ocmDo);

                // Each link is saved on its own as a new row, tied to the profile only through
                // ProfilePKID, with OCMProfile cleared. Example: if ocmDo holds two links, two
                // rows are inserted for this profile ID.
                foreach (var item in ocmDo.OCMCriteriaByProfiles)
                {
                    item.OCMProfile = null;
                    item.ProfilePKID = ocmDo.ID;
                    item.SetState(DOState.Created);

                    da.SaveChanges(item);
                }
            }

            // SaveAuditTrailForUpdate skips the audit when oldDTO is null.
            SaveAuditTrailForUpdate(userId, oldDTO); // update audit trail

            return rd;
        }

        /// <summary>
        /// Reloads the profile after the update and compares it field by field with the snapshot
        /// taken before, adding one detail entry per changed field. Criteria are matched by ID.
        /// </summary>
        private void SaveAuditTrailForUpdate(string userId, CompetencyProfileDetailDTO oldDTO)
        {
            if (oldDTO == null)
            {
                return;
            }

            OCMProfileDO oldDO = null;
            CompetencyProfileDetailDTO userNewDTO = null;
            using (DataAccessor da = new DataAccessor())
            {
                // SingleOrDefault throws if more than one row has this ID, unlike the
                // FirstOrDefault lookups elsewhere.
                oldDO = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.ID == oldDTO.ID).SingleOrDefault();
                userNewDTO = CompetencyProfileConverter.DOtoDTODetails(oldDO);
            }

            AuditTrailMgr atMgr = new AuditTrailMgr();

            // To construct auditTrailParameters.
            List<DetailInfoDTO> auditTrailParameters = new List<DetailInfoDTO>();

            // Each HasUpdateOldToNew check adds a detail only when its field differs. A save with
            // no changes therefore still writes an edit entry, but with an empty parameter list.
            if (atMgr.HasUpdateOldToNew(oldDTO.Name, userNewDTO.Name))
            {
                auditTrailParameters.Add(atMgr.ConstructDetailDTO(CommonBusinessLabel.Name, oldDTO.Name, userNewDTO.Name));
            }
            if (atMgr.HasUpdateOldToNew(oldDTO.Description, userNewDTO.Description))
            {
                auditTrailParameters.Add(atMgr.ConstructDetailDTO(CommonBusinessLabel.Description, oldDTO.Description, userNewDTO.Description));
            }
            // CertificationInterval is compared as text, through ToString on both sides.
            if (atMgr.HasUpdateOldToNew(oldDTO.CertificationInterval.ToString(), userNewDTO.CertificationInterval.ToString()))
            {
                auditTrailParameters.Add(atMgr.ConstructDetailDTO(OCMLabel.OCM.CertificationInterval, oldDTO.CertificationInterval.ToString(), userNewDTO.CertificationInterval.ToString()));
            }
            if (atMgr.HasUpdateOldToNew(oldDTO.Comment, userNewDTO.Comment))
            {
                auditTrailParameters.Add(atMgr.ConstructDetailDTO(CommonBusinessLabel.Comment, oldDTO.Comment, userNewDTO.Comment));
            }
            // A method change is detected by Name but logged with the DisplayName values.
            if (atMgr.HasUpdateOldToNew(oldDTO.CertificationMethod.Name, userNewDTO.CertificationMethod.Name))
            {
                auditTrailParameters.Add(atMgr.ConstructDetailDTO(OCMLabel.OCM.CertificationMethod, oldDTO.CertificationMethod.DisplayName, userNewDTO.CertificationMethod.DisplayName));
            }

            //CriteriaList
            foreach (var item in userNewDTO.CriteriaList)
            {
                // Criteria present after the update but absent before are logged as Added, and
                // those in both with a changed name as Modified. Example: old {1 "A", 2 "B"} and
                // new {2 "B2", 3 "C"} give Modified B to B2 and Added C here, then Removed A in
                // the next loop.
                var crit = oldDTO.CriteriaList.FirstOrDefault(n => n.ID == item.ID);
                if (crit == null || crit.ID != item.ID)
                {
                    auditTrailParameters.Add(atMgr.ConstructDetailDTO(string.Format("{0} {1}",
                        CommonLabelConstants.Added, OCMLabel.OCM.OCM_CompetencyCriteria),
                        string.Empty, item.Name));
                }
                else
                {
                    if (atMgr.HasUpdateOldToNew(crit.Name, item.Name))
                    {
                        auditTrailParameters.Add(atMgr.ConstructDetailDTO(string.Format("{0} {1}",
                            CommonLabelConstants.Modified, OCMLabel.OCM.OCM_CompetencyCriteria),
                            crit.Name, item.Name));
                    }
                }
            }

            // Second pass: criteria in the snapshot that are no longer present are logged as
            // Removed, with the old name and an empty new value.
            foreach (var item in oldDTO.CriteriaList)
            {
                var crit = userNewDTO.CriteriaList.FirstOrDefault(n => n.ID == item.ID);
                if (crit == null || crit.ID != item.ID)
                {
                    auditTrailParameters.Add(atMgr.ConstructDetailDTO(string.Format("{0} {1}",
                            CommonLabelConstants.Removed, OCMLabel.OCM.OCM_CompetencyCriteria),
                            item.Name, string.Empty));
                }
            }

            // The entry uses the reloaded row's ID and name, so a renamed profile is recorded
            // under its new name.
            atMgr.SaveAuditTrail(AuditTrailFunctionType.OCM_Profile, AuditTrailEventName.CPRO_Edit, false, userId ?? UserRoleMgr.GetCurrentLoginUserID(),
                oldDO.ID.ToString(), oldDO.Name, auditTrailParameters, null);
        }

        /// <summary>
        /// Builds the fixed pick lists for the editor from the CertificationPhase and
        /// CertificationMethod enums. For each entry, ID is the enum's integer value, Name its
        /// identifier and DisplayName the localized text for that identifier.
        /// </summary>
        internal ProfileEditorStaticContent GetEditorStaticContent()
        {
            ProfileEditorStaticContent outDTO = new ProfileEditorStaticContent();
            outDTO.CertificationPhases = new List<ReferenceDataDTO>();
            var certPhaseCollection = EnumUtil.GetValues<CertificationPhase>();
            foreach (var item in certPhaseCollection)
            {
                outDTO.CertificationPhases.Add(new ReferenceDataDTO()
                {
                    ID = (int)item,
                    Name = item.ToString(),
                    DisplayName = GlobalMgr.Localize(item.ToString())
                });
            }


            outDTO.CertificationMethods = new List<ReferenceDataDTO>();
            var certMethodCollection = EnumUtil.GetValues<CertificationMethod>();
            foreach (var item in certMethodCollection)
            {
                outDTO.CertificationMethods.Add(new ReferenceDataDTO()
                {
                    ID = (int)item,
                    Name = item.ToString(),
                    DisplayName = GlobalMgr.Localize(item.ToString())
                });
            }

            return outDTO;
        }

        /// <summary>
        /// A non-zero profileId loads that profile and replaces deviceModelId with that profile's
        /// model. Otherwise a deviceModelId of 0 selects the model found by the default name. The
        /// result lists the model, every profile on it and every criterion on it.
        /// </summary>
        public ProfileEditorDynamicContent GetEditorDynamicContent(long deviceModelId, long profileId)
        {
            ProfileEditorDynamicContent outDTO = new ProfileEditorDynamicContent();

            CompetencyProfileDetailDTO currentProfile = null;
            if (profileId != 0)
            {
                currentProfile = LoadDetailsByID(profileId);
                deviceModelId = currentProfile.DeviceModel.ID;
            }

            using (DataAccessor da = new DataAccessor())
            {
               // The default model is found by name, while any other model is found by ID.
               var dmDo = deviceModelId == 0 ?  da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(n => n.Name == OCMDefaultConfig.DEFAULT_DEVICEMODEL_NAME).FirstOrDefault():
                 da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(n => n.ID == deviceModelId).FirstOrDefault();  

                outDTO.DeviceModel = new ReferenceDataDTO() { ID = dmDo.ID,  DisplayName = dmDo.Description, Name = dmDo.Name };

                var profileList = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.DeviceModel.ID == dmDo.ID).ToList();
              
                // Name also serves as DisplayName for linked profiles.
                outDTO.LinkedProfiles = profileList.Select(n => new ReferenceDataDTO() { ID = n.ID, Name = n.Name, DisplayName = n.Name}).ToList();

                var criteriaDOList = da.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).Where(n => n.DeviceModel.ID == dmDo.ID).ToList();
                var criteriaSummaryDTOList = CompetencyCriteriaConverter.DOstoDTODetails(criteriaDOList);
                // The credit window is always the configured default here, not a value taken from
                // the current profile.
                outDTO.CriteriaCreditWindow = OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_WINDOW;
                outDTO.Criterias = criteriaSummaryDTOList;
            }

            outDTO.CurrentProfile = currentProfile;
            return outDTO;
        }

        /// <summary>
        /// Uses TrackerMgr rather than a DataAccessor. An unknown profile returns the validator's
        /// result, and a profile that is already the organization default returns without any
        /// change.
        /// </summary>
        public ValidationResult SetOrganizationDefault(string userId, long profileId)
        {
            ValidationResult vr = new ValidationResult();
            OCMProfileDO currentProfileDO = null;
            TrackerMgr mgr = new TrackerMgr();
            currentProfileDO = mgr.GetOcmProfileById(profileId);

            ProfileValidator.IsExisting(currentProfileDO, vr);

            List<DetailInfoDTO> additionalInformation = new List<DetailInfoDTO>();

            if (vr.Invalid)
            {
                return vr;
            }

            // IsOrganizationDefault is nullable; null counts as false, so such a profile is
            // promoted.
            if (currentProfileDO.IsOrganizationDefault ?? false)
            {
                return vr;
            }

            // TrackerMgr performs the promotion, using the caller's user ID.
            mgr.SetProfileToBeOrganizationDefault(userId, currentProfileDO);

            CompetencyProfileDTO outDTO = CompetencyProfileConverter.DOtoDTO(currentProfileDO);

            mgr.CloseDb();
            
            return vr;
        }

        /// <summary>
        /// All three checks run before the result is tested, so one call reports every reason
        /// found: being the organization default, being in use, and being in use by location.
        /// </summary>
        internal ValidationResult DeleteProfile(string userId, long ProfileId)
        {
            ValidationResult vr = new ValidationResult();

            CompetencyProfileDTO profileDTO = null;

            using (DataAccessor da = new DataAccessor())
            {
                var profileDO = da.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).Where(n => n.ID == ProfileId).FirstOrDefault();

                ProfileValidator.CheckIfOrganizationDefaultForDelete(profileDO, vr);
                ProfileValidator.CheckProfileInuse(profileDO, vr);
                ProfileValidator.CheckProfileInuseByLocation(profileDO, vr);

                if (vr.Invalid) return vr;

                // The DTO is captured before deletion so the audit entry can still name the
                // profile.
                profileDTO = CompetencyProfileConverter.DOtoDTO(profileDO);

                List<BaseDO> deleteList = new List<BaseDO>();

                foreach (BaseDO item in profileDO.OCMCriteriaByProfiles)
                {
                    item.SetState(DOState.Deleted);
                    deleteList.Add(item);
                }

                // Links are deleted first in their own SaveChanges and the profile after them, so
                // no link row is left pointing at a removed profile.
                da.SaveChanges(deleteList);

                BaseDO intendedDeleteDO = profileDO;
                intendedDeleteDO.SetState(DOState.Deleted, true);
                da.SaveChanges(intendedDeleteDO);
            }

            SaveAuditTrail(userId, AuditTrailEventName.CPRO_Delete, profileDTO); // add audit trail

            return vr;
        }


        /// <summary>
        /// Maps a detail DTO onto a new profile object linked both ways to its device model,
        /// without saving it. A CertificationMethod ID of 2 sets AutoCertEnabled to true and any
        /// other ID sets it false. CertificationPhase.ID is cast to the enum and stored by name; an
        /// ID with no enum member is stored as its number in text.
        /// </summary>
        internal OCMProfileDO CreateDO(DataAccessor ds, CompetencyProfileDetailDTO inDto)
        {
            OCMProfileDO newProfile = new OCMProfileDO();
            newProfile.ID = inDto.ID;
            newProfile.Name = inDto.Name;
            newProfile.Description = inDto.Description;

            var deviceModel = ds.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(n => n.ID == inDto.DeviceModel.ID).FirstOrDefault();

            // Adding the profile to deviceModel.OCMProfiles and also setting DeviceModel keeps
            // both ends of the relation in step on the loaded objects.
            deviceModel.OCMProfiles.Add(newProfile);
            newProfile.DeviceModel = deviceModel;

            newProfile.IsOrganizationDefault = inDto.IsOrganizationDefault;
            newProfile.AutoCertEnabled = inDto.CertificationMethod.ID == 2 ? true : false;
            newProfile.CreditWindow = inDto.CriteriaCreditWindow;
            newProfile.Version = inDto.Version;
            var phase = (CertificationPhase)inDto.CertificationPhase.ID;
            newProfile.CertPhase = phase.ToString();
            newProfile.CertInterval = inDto.CertificationInterval;
            newProfile.Comment = inDto.Comment;
            // Update time and create time are each set from the current local time, in two
            // separate reads of DateTime.Now.
            newProfile.UpdateTime = DateTime.Now;
            newProfile.CreateTime = DateTime.Now;
            newProfile.Updater = inDto.Updater;

            // Creates one link per DTO criterion, keyed by CriteriaPKID and pointing back at
            // newProfile.
            newProfile.OCMCriteriaByProfiles = inDto.CriteriaList.Select(n => new OCMCriteriaByProfileDO()
            {
                CriteriaPKID = n.ID,
                OCMProfile = newProfile,
                CreateTime = DateTime.Now
            }).ToList();

            return newProfile;
        }

        /// <summary>
        /// Deserializes a JSON filter configuration and runs it through the shared filter search.
        /// </summary>
        internal FilterProfileResultDTO ApplyComboFilterConfig(string userId, string filterDO)
        {
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            CompetencyProfileFilterConfigDO filDO = jsSerializer.Deserialize<CompetencyProfileFilterConfigDO>(filterDO);
            return _GetFilterResult(userId, filDO);
        }

        /// <summary>
        /// Adds only the filters marked Display, plus the global location filter when one is
        /// present. It then searches and returns both the results and the configuration it used.
        /// </summary>
        private FilterProfileResultDTO _GetFilterResult(string userId, CompetencyProfileFilterConfigDO config)
        {
            using (DataAccessor da = new DataAccessor())
            {

            DataRequest<OCMProfileDDO> dr = new DataRequest<OCMProfileDDO>();

            foreach (FilterDO item in config.CombFilters)
            {
                if (item.Display)
                {
                    dr.FilterList.Add(new List<BaseDO> { item });
                }
            }

            if (config.GlobalLocation != null)
            {

                // Convert.ToInt64 turns a null ItemValues into 0 and throws on text that is not a
                // whole number.
                long locID = Convert.ToInt64(config.GlobalLocation.ItemValues);
                var loc = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == locID).FirstOrDefault();
                if (loc != null)
                {
                    // The stored location's SequenceNum is copied onto the filter. An unknown
                    // location ID still adds the filter, just without that number.
                    config.GlobalLocation.SequenceNum = loc.SequenceNum;
                }
                // Because config itself is changed, the returned filterConfigDO carries the
                // updated SequenceNum.
                dr.FilterList.Add(new List<BaseDO> { config.GlobalLocation });
            }

            dr.LoginName = userId;

            List<OCMProfileDDO> profileDOList = da.Search<OCMProfileDDO>(dr).ToList();

            FilterProfileResultDTO filterDTO = new FilterProfileResultDTO
            {
                filterConfigDO = config,
                testRecordDTOList = CompetencyProfileConverter.DDOstoDTOs(profileDOList)
            };

            return filterDTO;
            }
        }

        /// <summary>
        /// Returns the user's current combo filter setup together with the headers of the user's
        /// saved views, both under the OCM_Profile function type.
        /// </summary>
        internal CompetencyProfileFilterViewConfigDO GetComboFilterConfig(string userId)
        {
            FilterMgr filterMgr = new FilterMgr();

            return new CompetencyProfileFilterViewConfigDO
            {
                FilterConfigDO = filterMgr.LoadFilterConfig<CompetencyProfileFilterConfigDO>(userId, FilterMgr.FilterFunctonType.OCM_Profile.ToString(),false),
                FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.OCM_Profile.ToString())
            };
        }

        /// <summary>
        /// Stores the JSON filter as a named view for the user and returns the refreshed list of
        /// view headers.
        /// </summary>
        public MyViewHeader[] SaveComboFilterConfigHandler(string userID, string viewName, string filterDO, bool AddtoAlert)
        {
            FilterMgr filterMgr = new FilterMgr();
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            CompetencyProfileFilterConfigDO fcDO = jsSerializer.Deserialize<CompetencyProfileFilterConfigDO>(filterDO);

            filterMgr.SaveMyView(viewName, userID, FilterMgr.FilterFunctonType.OCM_Profile.ToString(), fcDO, AddtoAlert);

            MyViewHeader[] items = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.OCM_Profile.ToString());
            return items;
        }

        /// <summary>
        /// Loads a saved view by name, fills in its filters' outbound data and runs it through the
        /// same search as ApplyComboFilterConfig.
        /// </summary>
        public FilterProfileResultDTO GetFilterViewList(string userId, string filterViewName)
        {
            FilterMgr filterMgr = new FilterMgr();
            DataAccessor da = new DataAccessor();

            MyViewHeader viewHeader = new MyViewHeader
            {
                Name = filterViewName,
                Type = FilterMgr.FilterFunctonType.OCM_Profile.ToString(),
                UserID = userId
            };
            CompetencyProfileFilterConfigDO cfDO = filterMgr.LoadMyViewConfigDO<CompetencyProfileFilterConfigDO>(viewHeader);
            filterMgr.LoadFilterOutboundData(cfDO.CombFilters.ToList());

            return _GetFilterResult(userId, cfDO);
        }

        /// <summary>
        /// Removes the named view and returns the headers of the views that remain.
        /// </summary>
        public MyViewHeader[] DeleteSavedComboFilter(string userId, string filterViewName)
        {
            FilterMgr filterMgr = new FilterMgr();

            FilterMgr.FilterFunctonType vType = FilterMgr.FilterFunctonType.OCM_Profile;
            string funType = vType.ToString();

            filterMgr.DeleteMyView(filterViewName, userId, funType);

            MyViewHeader[] items = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.OCM_Profile.ToString());
            return items;
        }
    }
}
