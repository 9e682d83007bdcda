/*
 * Maps competency criteria between persistence objects and the DTOs the UI uses, in both
 * directions, plus flat DDO query records into list DTOs. Detail conversion runs through
 * DOtoDTODetail, which builds attribute DTOs for the criterion's subcategory via
 * SubCatAttsToCriteriaAtts and then hands both objects to
 * CompetencyCriteriaDataSource.UpdateElementsWithValue. Category conversion nests subcategories,
 * each carrying its ordered attribute list with localized names, options and validation rules.
 * DTOtoDO rebuilds a criterion from edited attribute values; it derives the name from the
 * attribute display names unless a Name attribute overrides it.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class CompetencyCriteriaConverter
    {
        #region DO to DTO
        public static List<CompetencyCriteriaDetailDTO> DOstoDTODetails(IList<OCMCriteriaDO> dolist)
        {
            // Each DO is fully converted, including per-attribute data source lookups, and then
            // sorted by subcategory Group. OrderBy is stable, so criteria in the same group keep
            // their input order.
            var dtolist = dolist.Select(n => DOtoDTODetail(n))
                                .OrderBy(n => n.Group).ToList();
            return dtolist;
        }

        /// <summary>
        /// This function will convert OCMCriteriaDO to CompetenceyCriteriaDTO. All element are empty.
        /// </summary>
        /// <param name="doitem">Criteria ode item to convert.</param>
        /// <returns>CompetencyCriteriaDTO item.</returns>
        public static CompetencyCriteriaDTO DOtoDTO(OCMCriteriaDO doitem)
        {
            CompetencyCriteriaDataSource cds = new CompetencyCriteriaDataSource();

            CompetencyCriteriaDTO dtoitem = new CompetencyCriteriaDTO();

            dtoitem.ID = doitem.ID;
            // A null or empty name shows as the Not_Appilcable label, and DisplayName copies this
            // substituted value rather than the raw one.
            dtoitem.Name = string.IsNullOrEmpty(doitem.Name) ? CommonBusinessLabel.Not_Appilcable : doitem.Name;
            dtoitem.Description = doitem.Description;
            dtoitem.Version = doitem.Version == null ? CommonBusinessLabel.Not_Appilcable : doitem.Version.ToString();
            dtoitem.UpdateTime = doitem.UpdateTime;
            dtoitem.DisplayName = dtoitem.Name;
            dtoitem.Updater = doitem.Updater;

            // UpdateTime is nullable; the formatted string is built only when it has a value,
            // otherwise it is empty.
            dtoitem.UpdateTimeStr = dtoitem.UpdateTime.HasValue ?
                DateUtilities.ConvertToDateTimeString(dtoitem.UpdateTime.Value.DateTime) :
                string.Empty;

            // The category, subcategory and device model navigation objects are dereferenced
            // directly, so each must be loaded on doitem or this throws.
            dtoitem.Category = RefDataUtil.CreateReferenceDTO(doitem.OCMCriteriaCategory.ID
                                                             , doitem.OCMCriteriaCategory.Name
                                                             );
            dtoitem.SubCategory = RefDataUtil.CreateReferenceDTO(doitem.OCMCriteriaSubCategory.ID
                                                                , doitem.OCMCriteriaSubCategory.Name
                                                                );
            dtoitem.DeviceModel = RefDataUtil.CreateReferenceDTO(doitem.DeviceModel.ID
                                                                , doitem.DeviceModel.Name
                                                                , doitem.DeviceModel.Description
                                                                );
            // A subcategory with no Group is treated as group 1, which also decides its place in
            // the DOstoDTODetails sort.
            dtoitem.Group = doitem.OCMCriteriaSubCategory.Group ?? 1;

            return dtoitem;
        }

        /// <summary>
        /// Fills the same fields as DOtoDTO, plus IsInUse and the Elements attribute list needed by
        /// the detail view.
        /// </summary>
        internal static CompetencyCriteriaDetailDTO DOtoDTODetail(OCMCriteriaDO doitem)
        {
            CompetencyCriteriaDataSource cds = new CompetencyCriteriaDataSource();

            CompetencyCriteriaDetailDTO dtoitem = new CompetencyCriteriaDetailDTO();

            dtoitem.ID = doitem.ID;
            dtoitem.Name = string.IsNullOrEmpty(doitem.Name) ? CommonBusinessLabel.Not_Appilcable : doitem.Name;
            dtoitem.Description = doitem.Description;
            dtoitem.Version = doitem.Version == null ? CommonBusinessLabel.Not_Appilcable : doitem.Version.ToString();
            dtoitem.UpdateTime = doitem.UpdateTime;
            dtoitem.DisplayName = dtoitem.Name;
            // In use means that the profile link collection is loaded and holds at least one link.
            dtoitem.IsInUse = doitem.OCMCriteriaByProfiles != null && doitem.OCMCriteriaByProfiles.Any();
            dtoitem.Updater = doitem.Updater;

            dtoitem.UpdateTimeStr = dtoitem.UpdateTime.HasValue ? 
                DateUtilities.ConvertToDateTimeString(dtoitem.UpdateTime.Value.DateTime) : 
                string.Empty;

            dtoitem.Category = RefDataUtil.CreateReferenceDTO(doitem.OCMCriteriaCategory.ID
                                                             , doitem.OCMCriteriaCategory.Name
                                                             );
            dtoitem.SubCategory = RefDataUtil.CreateReferenceDTO(doitem.OCMCriteriaSubCategory.ID
                                                                , doitem.OCMCriteriaSubCategory.Name
                                                                );
            dtoitem.DeviceModel = RefDataUtil.CreateReferenceDTO(doitem.DeviceModel.ID
                                                                , doitem.DeviceModel.Name
                                                                , doitem.DeviceModel.Description
                                                                );
            // Attribute definitions are looked up by the criterion's subcategory ID. The
            // criterion's device model ID is passed down to the option lookup for every attribute.
            List<CompetencyCriteriaAttributeDTO> dataItems =
                SubCatAttsToCriteriaAtts(cds.GetSubCatAttributesBySubCatID(doitem.OCMCriteriaSubCategory.ID), doitem.DeviceModelPKID);
            dtoitem.Elements = dataItems;
            dtoitem.Group = doitem.OCMCriteriaSubCategory.Group ?? 1;

            // Called last, after Elements and Group are set on dtoitem, so the data source
            // receives the complete attribute list alongside doitem.
            cds.UpdateElementsWithValue(doitem, dtoitem);

            return dtoitem;
        }

        public static OCMCriteriaDO DTOtoDO(CompetencyCriteriaDetailDTO dtoitem)
        {
            // A null DTO yields null rather than an exception.
            if (dtoitem == null)
                return null;

            OCMCriteriaDO doitem = new OCMCriteriaDO();
            doitem.ID = Convert.ToInt32(dtoitem.ID);
            // The default name joins every element's display name with Delimiter_Slash in element
            // order and is written back to the DTO as well. For example, three elements displaying
            // A, B and C give A, B and C separated by two delimiters. With no elements the name is
            // an empty string.
            dtoitem.Name = doitem.Name =
                string.Join(CommonBusinessLabel.Delimiter_Slash,
                            dtoitem.Elements.Select(n => // Every attribute need to localize for display in Timeline details
                                OCMCommonMgr.GetAttributeDisplayName(n)
                                ).ToArray()
                            );
            // The Not_Appilcable label is kept as the version unless a Revision attribute below
            // replaces it.
            doitem.Version = CommonBusinessLabel.Not_Appilcable;
            doitem.CriteriaCategoryPKID = dtoitem.Category.ID;
            doitem.CriteriaSubCategoryPKID = dtoitem.SubCategory.ID;
            doitem.DeviceModelPKID = dtoitem.DeviceModel.ID;

            // Matching is case-insensitive. A Name attribute replaces doitem.Name but not
            // dtoitem.Name, which keeps the joined value, and a Revision attribute sets Version.
            // If several elements match, the last one wins.
            foreach (var attr in dtoitem.Elements)
            {
                if (string.Compare(attr.Name, OCMCriteriaAttribute.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    doitem.Name = attr.Value;
                else if (string.Compare(attr.Name, OCMCriteriaAttribute.Revision, StringComparison.OrdinalIgnoreCase) == 0)
                    doitem.Version = attr.Value;
            }
            doitem.Description = dtoitem.Description;

            // Creates one attribute value per element, each linked back to doitem, so saving the
            // criterion carries its values with it.
            doitem.OCMCriteriaAttributeValues =
                dtoitem.Elements.Select(n =>
                    new OCMCriteriaAttributeValueDO()
                    {
                        CriteriaSubCatAttributePKID = n.AttributeID,
                        Value = n.Value,
                        OCMCriteria = doitem,
                        CreateTime = DateTime.Now
                    }
                ).ToList();
            // CreateTime and UpdateTime come from separate DateTime.Now calls in local time, so
            // they can differ by a few ticks.
            doitem.CreateTime = DateTime.Now;
            doitem.UpdateTime = DateTime.Now;
            doitem.Updater = dtoitem.Updater;
            return doitem;
        }

        public static CompetencyCriteriaSubcategoryDTO SubCatDOtoDTO(OCMCriteriaSubCategoryDO cscDO)
        {
            // DisplayName is the raw Name here, whereas SubCatByCatDOtoDTO localizes it.
            return new CompetencyCriteriaSubcategoryDTO()
            {
                ID = (int)cscDO.ID,
                Description = cscDO.Description,
                Name = cscDO.Name,
                Code = cscDO.Code,
                DisplayName = cscDO.Name
            };
        }

        public static OCMCriteriaSubCategoryDO SubCatDTOtoDO(CompetencyCriteriaSubcategoryDTO cscDTO)
        {
            // Only ID, Description, Name and Code are carried over; DisplayName and any attribute
            // data on the DTO are dropped.
            return new OCMCriteriaSubCategoryDO
            {
                ID = cscDTO.ID,
                Description = cscDTO.Description,
                Name = cscDTO.Name,
                Code = cscDTO.Code
            };
        }

        public static List<CompetencyCriteriaSubcategoryDTO> SubCatDOstoDTOs(IEnumerable<OCMCriteriaSubCategoryDO> criteriaSubCatDOs)
        {
            var result = criteriaSubCatDOs.Select(n => SubCatDOtoDTO(n))
                                       .ToList();
            return result;
        }

        public static CompetencyCriteriaCategoryDTO CatDOtoDTO(OCMCriteriaCategoryDO ccDO)
        {
            return new CompetencyCriteriaCategoryDTO()
            {
                ID = (int)ccDO.ID,
                Description = ccDO.Name,
                Name = ccDO.Name,
                Code = ccDO.Code,
                DisplayName = GlobalMgr.Localize(ccDO.Name),
                SubCategories = SubCatByCatDOstoDTOs(ccDO.OCMCriteriaSubCatByCats),
            };
        }

        public static OCMCriteriaCategoryDO CatDTOtoDO(CompetencyCriteriaCategoryDTO ccDTO)
        {
            return new OCMCriteriaCategoryDO
            {
                ID = ccDTO.ID,
                Description = ccDTO.Description,
                Name = ccDTO.Name,
                Code = ccDTO.Code
            };
        }

        public static List<CompetencyCriteriaCategoryDTO> CatDOstoDTOs(System.Collections.Generic.IEnumerable<OCMCriteriaCategoryDO> ccDOs)
        {
            // Sorting is by localized display name, so the order can change with the active
            // language.
            var result = ccDOs.Select(n => CatDOtoDTO(n))
                              .OrderBy(c => c.DisplayName)
                              .ToList();
            return result;
        }

        public static List<CompetencyCriteriaSubcategoryDTO> SubCatByCatDOstoDTOs(System.Collections.Generic.IEnumerable<OCMCriteriaSubCatByCatDO> ccDOs)
        {
            // Subcategories are sorted by their localized display names, in the same way as
            // categories.
            var result = ccDOs.Select(n => SubCatByCatDOtoDTO(n))
                              .OrderBy(c => c.DisplayName)
                              .ToList();
            return result;
        }

        public static CompetencyCriteriaSubcategoryDTO SubCatByCatDOtoDTO(OCMCriteriaSubCatByCatDO cscDO)
        {
            return new CompetencyCriteriaSubcategoryDTO()
            {
                ID = (int)cscDO.OCMCriteriaSubCategory.ID,
                Description = cscDO.OCMCriteriaSubCategory.Description,
                Name = cscDO.OCMCriteriaSubCategory.Name,
                Code = cscDO.OCMCriteriaSubCategory.Code,
                DisplayName = GlobalMgr.Localize(cscDO.OCMCriteriaSubCategory.Name),
                DataItems = SubCatAttsToCriteriaAtts(
                                cscDO.OCMCriteriaSubCategory.OCMCriteriaSubCatAttributes.OrderBy(n => n.DisplayOrder),
                                cscDO.OCMCriteriaCategory.DeviceModelPKID
                                ),
            };
        }

        // Get a list of a subcateogry's attributes
        public static List<CompetencyCriteriaAttributeDTO> SubCatAttsToCriteriaAtts(IEnumerable<OCMCriteriaSubCatAttributeDO> subCatAttributes, long? deviceModelId)
        {
            // Attributes are sorted before conversion. For example, DisplayOrder values 3, 1, 2
            // give elements in the order 1, 2, 3.
            return subCatAttributes.OrderBy(k => k.DisplayOrder).Select(n => SubCatAttDotoCriteriaAttDto(n, deviceModelId)).ToList();
        }

        public static CompetencyCriteriaAttributeDTO SubCatAttDotoCriteriaAttDto(OCMCriteriaSubCatAttributeDO SubCatAttDo, long? deviceModelId)
        {
            // A new data source is created for every attribute, and it serves both the option
            // lookup and the validation rule lookup below.
            CompetencyCriteriaDataSource cds = new CompetencyCriteriaDataSource();
            CompetencyCriteriaAttributeDTO attributeDTO = new CompetencyCriteriaAttributeDTO
            {
                AttributeID = SubCatAttDo.ID,
                Name = SubCatAttDo.Name,
                DisplayName = GlobalMgr.Localize(SubCatAttDo.Name),
                ValueType = SubCatAttDo.ValueType,
                ValueField = SubCatAttDo.ValueField,
                MultiSelect = BooleanConverter.ToBool(SubCatAttDo.MultiSelect),
            };
            // The option list depends on both the attribute's option type and the device model ID;
            // a null model ID is passed through unchanged.
            attributeDTO.Options = cds.GetOptionsByType(SubCatAttDo.OptionDOType, deviceModelId);
            attributeDTO.ValidationRule = cds.GetValidationRule(SubCatAttDo.ValidatorObjectName, SubCatAttDo.ValidatorColName, SubCatAttDo.ValidatorRowKey);
            return attributeDTO;
        }
        #endregion

        #region DDO to DTO
        internal static CompetencyCriteriaDTO DDOtoDTO(OCMCriteriaDDO ddo)
        {
            // Names come already joined on the query record. Only Description is localized, and
            // Group and DisplayName are left unset.
            return new CompetencyCriteriaDTO()
            {
                ID = ddo.ID,
                Name = ddo.Name,
                Version = ddo.Version,
                Description = GlobalMgr.Localize(ddo.Description),
                Category = RefDataUtil.CreateReferenceDTO(ddo.CriteriaCategoryPKID, ddo.CategoryName),
                SubCategory = RefDataUtil.CreateReferenceDTO(ddo.CriteriaSubCategoryPKID, ddo.SubcategoryName),
                DeviceModel = RefDataUtil.CreateReferenceDTO(ddo.DeviceModelPKID, ddo.DeviceModelName, ddo.DMDescription),

                Updater = ddo.Updater,
                UpdateTime = ddo.UpdateTime,
                UpdateTimeStr = ddo.UpdateTime == null ? string.Empty : DateUtilities.ConvertToDateTimeString(ddo.UpdateTime.Value.DateTime)
            };
        }

        internal static List<CompetencyCriteriaDTO> DDOstoDTOs(IList<OCMCriteriaDDO> records)
        {
            // Newest updates come first. A null UpdateTime compares lowest, so records without one
            // sort last under OrderByDescending.
            var dtoList = records.Select(n => DDOtoDTO(n))
                                .OrderByDescending(k => k.UpdateTime)
                                .ToList();

            return dtoList;
        }

        #endregion
    }
}
