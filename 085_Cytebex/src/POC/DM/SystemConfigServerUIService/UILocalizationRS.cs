#region File Header
/***************************************************************
*
* Filename    : UILocalizationRS.cs
* Created     : 2013-10-29
*
***************************************************************/
#endregion

using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UILocalizationRS
    {
        /// <summary>
        /// Returns the runtime label for a key. If the lookup yields null or empty, the key itself
        /// comes back, so an unknown key "X" displays as "X" rather than blank.
        /// </summary>
        public static string Localize(string label)
        {
            string instringText = LabelMgr.GetRuntimeLabel(label);
            if (string.IsNullOrEmpty(instringText))
            {
                instringText = label;
            }
            return instringText;
        }
    }
}
