using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Each overload sets Selected to false unless a flag is passed; the name-only overloads use
    /// the localized name as the display text.
    /// </summary>
    public static class RefDataUtil
    {
        /// <summary>
        /// creates a ref data item that is not selected, with the localized name as display name
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name)
        {
            // The name is used as the localization key, so a name with no localized entry shows
            // whatever Localize returns for a missing key.
            ReferenceDataDTO DTO = new ReferenceDataDTO { ID = id, Name = name, DisplayName = GlobalMgr.Localize(name), Selected = false };
            return DTO;
        }

        /// <summary>
        /// creates a ref data item that is not selected, with the given display name
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, string displayName)
        {
            ReferenceDataDTO DTO = new ReferenceDataDTO { ID = id, Name = name, DisplayName = displayName, Selected = false };
            return DTO;
        }

        /// <summary>
        /// The same as the two-argument form, but the caller sets Selected, for lists with an item
        /// already chosen.
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, bool selected)
        {
            ReferenceDataDTO DTO = new ReferenceDataDTO { ID = id, Name = name, DisplayName = GlobalMgr.Localize(name), Selected = selected };
            return DTO;
        }

        /// <summary>
        /// creates a ref data item with the given display name, selection and order string
        /// </summary>
        public static ReferenceDataDTO CreateReferenceDTO(long id, string name, string displayName, bool selected, string orderString)
        {
            // Only this overload sets OrderString; the others leave it at its default.
            ReferenceDataDTO DTO = new ReferenceDataDTO { ID = id, Name = name, DisplayName = displayName, Selected = selected, OrderString = orderString };
            return DTO;
        }
    }
}
