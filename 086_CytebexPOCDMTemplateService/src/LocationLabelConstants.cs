/*
 * Location labels and error texts, each fetched once through GlobalMgr.Localize when the class
 * initializes. The first three are readonly, while the last three can be reassigned.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class LocationLabelConstants
    {
        /// <summary>
        /// Keys such as LOC_ERR_ParentNotFound and Locationexistsalready keep their own casing,
        /// which must match the resource entry exactly.
        /// </summary>
        public static readonly string Loc_Parent_Not_Found = GlobalMgr.Localize("LOC_ERR_ParentNotFound");
        public static readonly string Loc_DepDefaultProfileChanged = GlobalMgr.Localize("Loc_DepDefaultProfileChanged");
        public static readonly string Loc_DepDefaultProfileChanged_help = GlobalMgr.Localize("Loc_DepDefaultProfileChanged_help");
        public static string LocationName = GlobalMgr.Localize("LocationName");
        public static string LocationExistAlready = GlobalMgr.Localize("Locationexistsalready");
        public static string LocationExistsInOtherLevels = GlobalMgr.Localize("Locationexistsinotherlevels");
    }
}
