using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// One competency criteria row of the criteria grid.
    /// </summary>
    public class CompetencyCriteriaDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public ReferenceDataDTO Category { get; set; }
        public ReferenceDataDTO SubCategory { get; set; }
        public ReferenceDataDTO DeviceModel { get; set; }
        public int Group { get; set; }
        public string Updater { get; set; }
        public DateTimeOffset? UpdateTime { get; set; }
        public string UpdateTimeStr { get; set; }
    }

    /// <summary>
    /// A competency criteria with its attribute values, for the detail view and the editor.
    /// </summary>
    public class CompetencyCriteriaDetailDTO : CompetencyCriteriaDTO
    {
        public bool IsInUse { get; set; }
        public List<CompetencyCriteriaAttributeDTO> Elements { get; set; }
    }

    /// <summary>
    /// A criteria category with its subcategories.
    /// </summary>
    public class CompetencyCriteriaCategoryDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public List<CompetencyCriteriaSubcategoryDTO> SubCategories { get; set; }
    }

    /// <summary>
    /// A criteria subcategory with its attributes.
    /// </summary>
    public class CompetencyCriteriaSubcategoryDTO
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public List<CompetencyCriteriaAttributeDTO> DataItems { get; set; }
    }

    /// <summary>
    /// A fluid (control) level that a criteria attribute can name.
    /// </summary>
    public class FluidLevelRef
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// One competency profile row of the profile grid.
    /// </summary>
    public class CompetencyProfileDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int Version { get; set; }
        public ReferenceDataDTO DeviceModel { get; set; }
        public bool IsOrganizationDefault { get; set; }
        public ReferenceDataDTO CertificationMethod { get; set; }
        public ReferenceDataDTO CertificationPhase { get; set; }
        public int CertificationInterval { get; set; }
        public int CriteriaCreditWindow { get; set; }
        public ReferenceDataDTO LinkedProfile { get; set; }
        public string Comment { get; set; }
        public string Updater { get; set; }
        public DateTimeOffset UpdateTime { get; set; }
        public string UpdateTimeStr { get; set; }
    }

    /// <summary>
    /// A competency profile with its criteria.
    /// </summary>
    public class CompetencyProfileDetailDTO : CompetencyProfileDTO
    {
        public List<CompetencyCriteriaDetailDTO> CriteriaList { get; set; }
    }

    /// <summary>
    /// The choices of the profile editor that do not depend on the device model.
    /// </summary>
    public class ProfileEditorStaticContent
    {
        public List<ReferenceDataDTO> CertificationPhases { get; set; }
        public List<ReferenceDataDTO> CertificationMethods { get; set; }
    }

    /// <summary>
    /// The choices of the profile editor for one device model, with the profile being edited.
    /// </summary>
    public class ProfileEditorDynamicContent
    {
        public ReferenceDataDTO DeviceModel { get; set; }
        public List<ReferenceDataDTO> LinkedProfiles { get; set; }
        public List<CompetencyCriteriaDetailDTO> Criterias { get; set; }
        public int CriteriaCreditWindow { get; set; }
        public CompetencyProfileDetailDTO CurrentProfile { get; set; }
    }

    /// <summary>
    /// The criteria editor's choices for one device model.
    /// </summary>
    public class CriteriaEditorContentData
    {
        public ReferenceDataDTO DeviceModel { get; set; }
        public List<CompetencyCriteriaCategoryDTO> Categories { get; set; }
        public List<FluidLevelRef> FluidLevels { get; set; }
    }

    /// <summary>
    /// Everything the criteria page needs in one response.
    /// </summary>
    public class CriteriaContentData
    {
        public ComboFilterConfigDO FilterConfigDO { get; set; }
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        public UIControlDO ConfigData { get; set; }
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        public IList<CompetencyCriteriaDTO> GridData { get; set; }
        public CompetencyCriteriaDetailDTO DetailItem { get; set; }
        public CriteriaEditorContentData CriteriaEditorContentData { get; set; }
    }

    /// <summary>
    /// Everything the profile page needs in one response.
    /// </summary>
    public class ProfileContentData
    {
        public ComboFilterConfigDO FilterConfigDO { get; set; }
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        public UIControlDO ConfigData { get; set; }
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        public IList<CompetencyProfileDTO> GridData { get; set; }
        public CompetencyProfileDetailDTO DetailItem { get; set; }
        public ProfileEditorStaticContent EditorStaticContent { get; set; }
    }

    /// <summary>
    /// Everything the competency tracker page needs in one response.
    /// </summary>
    public class TrackerContentData
    {
        public ComboFilterConfigDO FilterConfigDO { get; set; }
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        public UIControlDO ConfigData { get; set; }
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        public IList<CompetencyTrackerDTO> GridData { get; set; }
        public CompetencyTrackerStatusDTO DetailItem { get; set; }
    }

    /// <summary>
    /// Criteria rows found by a combo filter, with the filter that found them.
    /// </summary>
    public class FilterCriteriaResultDTO
    {
        public List<CompetencyCriteriaDTO> testRecordDTOList { get; set; }
        public ComboFilterConfigDO filterConfigDO { get; set; }
    }

    /// <summary>
    /// Profile rows found by a combo filter, with the filter that found them.
    /// </summary>
    public class FilterProfileResultDTO
    {
        public List<CompetencyProfileDTO> testRecordDTOList { get; set; }
        public ComboFilterConfigDO filterConfigDO { get; set; }
    }

    /// <summary>
    /// Tracker rows found by a combo filter, with the filter that found them.
    /// </summary>
    public class FilterTrackerResultDTO
    {
        public List<CompetencyTrackerDTO> testRecordDTOList { get; set; }
        public ComboFilterConfigDO filterConfigDO { get; set; }
    }

    /// <summary>
    /// The profile-to-operators editor: the profiles of a device model, and the choice sent back.
    /// </summary>
    public class CmpProfileToOprContentData
    {
        public ReferenceDataDTO DeviceModel { get; set; }
        public List<ReferenceDataDTO> ProfileList { get; set; }
        public List<string> TrackerIds { get; set; }
        public long ProfileId { get; set; }
    }

    /// <summary>
    /// The group tracker editor: one criteria event entered for several operators.
    /// </summary>
    public class GrpTrackerDataEditorContentData
    {
        public ReferenceDataDTO DeviceModel { get; set; }
        public List<string> TrackerIds { get; set; }
        public IList<ReferenceDataDTO> CriteriaList { get; set; }
        public long SelectedCriteriaId { get; set; }
        public DateTimeOffset? EventTime { get; set; }
        public string Status { get; set; }
        public string SuperUser { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// The group certify editor: certification and expiry dates for several operators.
    /// </summary>
    public class GrpCertifyEditorContentData
    {
        public ReferenceDataDTO DeviceModel { get; set; }
        public List<string> TrackerIds { get; set; }
        public DateTimeOffset? CertifyDate { get; set; }
        public DateTimeOffset? ExpirationDate { get; set; }
        public string ExpirationDateStr { get; set; }
        public string Comment { get; set; }
    }
}
