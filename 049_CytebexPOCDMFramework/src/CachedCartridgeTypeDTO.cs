/*
 * Cache entry for a cartridge type. The constructor stores the numeric key as the string ID and
 * the name as Key, and keeps panel code, panel ID and an optional localize flag, which are exposed
 * read-only.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class CachedCartridgeTypeDTO : CachedItemDTO
    {
        private string _PanelCode;
        private string _PanelID;
        /// <summary>
        /// Nullable, so "not specified" stays distinct from false.
        /// </summary>
        private bool? _LocalizeName;

        public CachedCartridgeTypeDTO(long pkid, string name, string panelCode, string panelID, bool? localizeName)
        {
            // The ID is held as text; for example, pkid 42 becomes "42".
            this.ID = pkid.ToString();
            this.Key = name;
            this._PanelCode = panelCode;
            this._PanelID = panelID;
            this._LocalizeName = localizeName;
        }

        public string PanelCode
        {
            get { return _PanelCode; }
        }

        public string PanelID
        {
            get { return _PanelID; }
        }

        public bool? LocalizeName
        {
            get { return _LocalizeName; }
        }
    }
}
