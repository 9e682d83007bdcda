/*
 * Localized texts for the device profile and category screens. Each field passes its own name to
 * GlobalMgr.Localize once, when the class is first used, and keeps the string returned. The text
 * therefore follows the language in effect at that moment.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceConfigLabel
    {
        public static string AssignedProfile = GlobalMgr.Localize("AssignedProfile");
        /// <summary>
        /// Messages shown when a profile is refused deletion or is deleted; the category group
        /// below follows the same pattern.
        /// </summary>
        public static string Msg_FactoryDefaultProfileCannotDelete = GlobalMgr.Localize("Msg_FactoryDefaultProfileCannotDelete");
        public static string Msg_InUseProfileCannotDelete = GlobalMgr.Localize("Msg_InUseProfileCannotDelete");
        public static string Msg_ReferOnScreenHelpForMoreInformation = GlobalMgr.Localize("Msg_ReferOnScreenHelpForMoreInformation");
        public static string OrganizationDefaultProfile = GlobalMgr.Localize("OrganizationDefaultProfile");
        public static string Msg_ProfileSuccessfullyDeleted = GlobalMgr.Localize("Msg_ProfileSuccessfullyDeleted");

        public static string Msg_FactoryDefaultCategoryCannotDelete = GlobalMgr.Localize("Msg_FactoryDefaultCategoryCannotDelete");
        public static string Msg_InUseCategoryCannotDelete = GlobalMgr.Localize("Msg_InUseCategoryCannotDelete");
        public static string Msg_CategorySuccessfullyDeleted = GlobalMgr.Localize("Msg_CategorySuccessfullyDeleted");

        public static string Assigned_SpaceParenthesis = GlobalMgr.Localize("Assigned_SpaceParenthesis");
    }
}
