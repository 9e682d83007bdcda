/*
 * Builds ReferenceDataDTO objects through four overloads that differ in which fields the caller
 * supplies. When no display name is passed, the name itself goes through GlobalMgr.Localize to
 * produce one.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.GlobalServerManagement
{
    public static class RefDataUtil
    {
        /// <summary>
        /// Selected starts false and OrderString is left unset. For example, CreateReferenceDTO(5,
        /// "Add") yields ID 5, Name "Add" and DisplayName equal to GlobalMgr.Localize("Add").
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name)
        {
            ReferenceDataDTO dto = new ReferenceDataDTO { ID = id, Name = name, DisplayName = GlobalMgr.Localize(name), Selected = false };
            return dto;
        }
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, string displayName)
        {
            ReferenceDataDTO dto = new ReferenceDataDTO { ID = id, Name = name, DisplayName = displayName, Selected = false };
            return dto;
        }

        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, bool selected)
        {
            ReferenceDataDTO dto = new ReferenceDataDTO { ID = id, Name = name, DisplayName = GlobalMgr.Localize(name), Selected = selected };
            return dto;
        }
        /// <summary>
        /// Only this overload assigns OrderString, and displayName is stored exactly as given, with
        /// no localization.
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, string displayName, bool selected, string orderString)
        {
            ReferenceDataDTO dto = new ReferenceDataDTO { ID = id, Name = name, DisplayName = displayName, Selected = selected, OrderString = orderString };
            return dto;
        }
    }
}
