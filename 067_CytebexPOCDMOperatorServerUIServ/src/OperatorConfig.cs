using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// The operators grid layout of a user, as the other screens' column configs load theirs.
    /// </summary>
    public class OperatorConfig
    {
        /// <summary>
        /// Returns the user's saved layout for the control, or creates the default layout and
        /// stores it on first use so later calls find it.
        /// </summary>
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO uiControlDO = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            if (uiControlDO == null)
            {
                uiControlDO = OperatorColControlDef.CreateDefaultControlDO();
                uiConfigMgr.SaveControlConfig(controlType, userID, uiControlDO);
            }
            return uiControlDO;
        }
    }
}
