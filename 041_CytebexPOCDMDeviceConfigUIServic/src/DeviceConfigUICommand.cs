/*
 * Lists the command names of the device configuration UI, covering profile assignment and
 * management, categories and saved combo filters.
 */
namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public enum DeviceConfigUICommand
    {
        LoadAssignmentPage,
        AssignProfile,
        LoadProfileListPerDeviceModel,
        LoadMgmtPage,
        LoadProfileDetail,
        LoadCategoryListPerDeviceModel,
        AddProfile,
        MakeOrganizationDefaultProfile,
        EditProfile,
        DeleteProfile,
        LoadAssignedDevices,
        LoadCategoryPage,
        LoadCategoryDetail,
        LoadCategoryTypeListPerDeviceModel,
        LoadAttributeListPerCategoryType,
        AddCategory,
        AddFromExistingCategory,
        EditCategory,
        DeleteCategory,
        LoadAssignedProfiles,
        /// <summary>
        /// The five combo filter values from here down match, without the Mgmt prefix, the command
        /// strings that MgmtComboFilterHandler switches on.
        /// </summary>
        LoadComboFilterConfig,
        ApplyComboFilter,
        SaveComboFilter,
        ApplySavedComboFilter,
        DeleteSavedComboFilter
        
    }
}
