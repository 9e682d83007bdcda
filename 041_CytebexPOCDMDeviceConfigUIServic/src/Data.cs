/*
 * Declares the data-transfer shapes passed between the device configuration handlers and their
 * data services: grid rows, detail records and page payloads for profile assignment, category
 * management and profile management. Detail types extend master types, so a detail object carries
 * every master field plus its own. The three page DTOs share one layout of filter config, view
 * headers, control config, saved filter and grid rows. The only logic is two comment setters that
 * turn blank input into an empty string.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using System.Data.OleDb;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    /// <summary>
    /// One row of the assignment grid; ID is a long and the other fields are display strings.
    /// </summary>
    public class AssignmentMasterDTO
    {
        public long ID { get; set; }
        public string DeviceName { get; set; }
        public string SerialNum { get; set; }
        public string DeviceLocation { get; set; }
        public string CurrentProfile { get; set; }
    }

    /// <summary>
    /// Adds who assigned the profile and when, with the time kept as a string rather than a date
    /// type, so whoever fills it fixes its format.
    /// </summary>
    public class DeviceAssignmentDTO : AssignmentMasterDTO
    {
        public string AssignedBy { get; set; }
        public string AssignedTime { get; set; }
    }

    /// <summary>
    /// Profile summary for selection lists; UpdateTime is nullable, so a profile with no recorded
    /// update carries null rather than a default date.
    /// </summary>
    public class ConfigProfileUIDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DeviceModel { get; set; }
        public string User { get; set; }
        public DateTimeOffset? UpdateTime { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Page payload for profile assignment; AssignProfileHandler creates an empty one and passes it
    /// to LoadGridData.
    /// </summary>
    public class ProfileAssignmentPageDTO
    {
        /// <summary>
        /// Each DataMember gives a serialized name apart from the property name, so the lower-case
        /// filterConfigDO is named FilterConfigDO, and IsRequired marks the member as mandatory for
        /// a serializer that reads the attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public ProfileAssignmentFilterConfigDO filterConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        /// <summary>
        /// The property testRecordDTOList is named GridData, and because it is typed to the base
        /// AssignmentMasterDTO it can also hold DeviceAssignmentDTO rows.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "GridData")]
        public List<AssignmentMasterDTO> testRecordDTOList { get; set; }

        /// <summary>
        /// FacilitiesList, DeviceModel and ProfileList carry no DataMember attribute, so no
        /// serialized name is set for them.
        /// </summary>
        public List<string> FacilitiesList { get; set; }

        public DataElement DeviceModel { get; set; }

        public List<ConfigProfileUIDTO> ProfileList { get; set; }
    }

    /// <summary>
    /// Grid data and filter config for the category page; unlike CategoryTypeList, filterConfigDO
    /// and testRecordDTOList are public fields, not properties.
    /// </summary>
    public class CategoryDTOandFilterConfigDTO
    {
        public ProfileCategoryFilterConfigDO filterConfigDO;
        public List<CategoryMasterDTO> testRecordDTOList;
        public List<CategoryMasterDTO> CategoryTypeList { get; set; }
    }

    /// <summary>
    /// Detail view of one category together with the profiles assigned to it.
    /// </summary>
    public class CategoryPageDetailDTO
    {
        public CategoryDTO FullDetail { get; set; }
        public List<ProfileMasterDTO> AssignedProfileList { get; set; }
    }

    public class CategoryMasterDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DisplayOrder is a string, so sorting these values as text would put "10" before "9".
        /// </summary>
        public string DisplayOrder { get; set; }
        public DataElement CategoryType { get; set; }
        public List<DataElement> OptionList { get; set; }
    }

    /// <summary>
    /// Full editable category record, adding device model, audit fields, status, factory-default
    /// flag and attribute list to the master fields.
    /// </summary>
    public class CategoryDTO : CategoryMasterDTO
    {
        public DataElement DeviceModel { get; set; }
        public string LastUpdatedBy { get; set; }
        public string LastUpdateTime { get; set; }
        private string _Comment = string.Empty;
        public string LastUpdateComment
        {
            get { return _Comment; }
            // Null, empty or whitespace-only input is stored as string.Empty, so "  " reads back
            // as "". Because the field also starts empty, the getter never returns null.
            set { _Comment = string.IsNullOrWhiteSpace(value) ? string.Empty : value; }
        }
        public string Version { get; set; }
        public string ExistingCategoryName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// A plain bool, so it reads false until the data service sets it.
        /// </summary>
        public bool HasAssignedProfiles { get; set; }
        public DataElement IsFactoryDefault { get; set; }
        public List<ConfigItemDetailDTO> AttributeList { get; set; }
    }

    /// <summary>
    /// Category page payload with the same DataMember layout as the assignment page; here GridData
    /// holds full CategoryDTO records.
    /// </summary>
    public class CategoryPageDTO
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public ProfileCategoryFilterConfigDO filterConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "GridData")]
        public List<CategoryDTO> testRecordDTOList { get; set; }

        /// <summary>
        /// CategoryTypeList, MsgResult and ReloadPage have no DataMember attribute.
        /// </summary>
        public List<CategoryMasterDTO> CategoryTypeList { get; set; }

        public UIMessageDTO MsgResult { get; set; }

        public bool ReloadPage { get; set; }

    }

    /// <summary>
    /// Base config item with its ID, set name and current value as a string.
    /// </summary>
    public class ConfigItemMasterDTO
    {
        public long ID { get; set; }
        public string SetName { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Full description of one configuration item, with its IDs, UI layout, options, limits and
    /// flags.
    /// </summary>
    public class ConfigItemDetailDTO : ConfigItemMasterDTO
    {
        public long DeviceModelConfigItemID { get; set; }
        public long DeviceTypeConfigItemID { get; set; }
        public string UIControlID { get; set; }
        public string Name { get; set; }
        public string InternalName { get; set; }
        public string DisplayOrder { get; set; }
        public string PlaceHolder { get; set; }
        public string Colspan { get; set; }
        public string SameUnitIdentifier { get; set; }
        public string UIType { get; set; }
        public string Unit { get; set; }
        public List<DataElement> OptionList { get; set; }
        public string KeyValueType { get; set; }
        /// <summary>
        /// Min and Max are strings, so a numeric range check has to parse them first.
        /// </summary>
        public string Min { get; set; }
        public string Max { get; set; }
        /// <summary>
        /// IsRequired, Enabled and Hidden are nullable, so an unset null stays distinct from false.
        /// </summary>
        public bool? IsRequired { get; set; }
        public string SpecialInstruction { get; set; }
        /// <summary>
        /// Each entry pairs a parent and a child item ID with a DisabledByValue string.
        /// </summary>
        public List<ChildInformation> DisableCollection { get; set; }
        public bool? Enabled { get; set; }
        public string ValidateAgaistRule { get; set; }
        public string Markupstyle { get; set; }
        public bool? Hidden { get; set; }
    }

    /// <summary>
    /// Holds two parent/child ID pairs, the plain ones and the ones suffixed CreateFromExisting,
    /// plus a DisabledByValue string.
    /// </summary>
    public class ChildInformation
    {
        public long ChildID { get; set; }
        public long ParentID { get; set; }
        public string DisabledByValue { get; set; }
        public long ParentID_CreateFromExisting { get; set; }
        public long ChildID_CreateFromExisting { get; set; }
    }
    /// <summary>
    /// A named group of config items with its own display order, column count and markup style;
    /// TotalColumns and DisplayOrder are strings.
    /// </summary>
    public class GroupDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string DisplayOrder { get; set; }
        public string TotalColumns { get; set; }
        public string Markupstyle { get; set; }
        public List<ConfigItemDetailDTO> ConfigItemList { get; set; }
    }

    /// <summary>
    /// Profile detail together with the devices assigned to it, as DeviceAssignmentDTO rows.
    /// </summary>
    public class ProfilePageDetailDTO
    {
        public ProfileDTO FullDetail { get; set; }
        public List<DeviceAssignmentDTO> AssignedDeviceList { get; set; }
        
    }

    /// <summary>
    /// Profile row for the management grid; IsFactoryDefault and IsOrganizationDefault are
    /// DataElement values, not bools.
    /// </summary>
    public class ProfileMasterDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string NameWithStatus { get; set; }
        public DataElement DeviceModel { get; set; }
        public string LastUpdatedBy { get; set; }
        public string LastUpdateTime { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
        public DataElement IsFactoryDefault { get; set; }
        public DataElement IsOrganizationDefault { get; set; }
    }

    /// <summary>
    /// Full profile record, adding the comment, existing profile name, category list and
    /// assigned-devices flag to the master fields.
    /// </summary>
    public class ProfileDTO : ProfileMasterDTO
    {
        private string _Comment = string.Empty;
        /// <summary>
        /// Same blank-to-empty rule as CategoryDTO.LastUpdateComment, with its own backing field.
        /// </summary>
        public string LastUpdateComment
        {
            get { return _Comment; }
            set { _Comment = string.IsNullOrWhiteSpace(value) ? string.Empty : value; }
        }
        public string ExistingProfileName { get; set; }
        public List<CategoryMasterDTO> CategoryList { get; set; }
        public bool HasAssignedDevices { get; set; }
        
    }

    /// <summary>
    /// Profile management page payload with the shared DataMember layout; GridData carries
    /// ProfileMasterDTO rows.
    /// </summary>
    public class ProfileMgmtPageDTO
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterConfigDO")]
        public ProfileMgmtFilterConfigDO filterConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "FilterViewConfigDO")]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "ConfigData")]
        public UIControlDO ConfigData { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "SavedFilterConfigDO")]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, Name = "GridData")]
        public List<ProfileMasterDTO> testRecordDTOList { get; set; }

        public UIMessageDTO MsgResult { get; set; }

        public bool ReloadPage { get; set; }
    }


}
