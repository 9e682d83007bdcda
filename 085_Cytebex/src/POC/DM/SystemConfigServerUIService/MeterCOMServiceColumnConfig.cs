/*
 * Returns a user's saved column configuration for a control through the UI config manager. When
 * none is stored, a default built by MeterCOMServiceColControlDef is saved first, so later calls
 * for the same control and user load it.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class MeterCOMServiceColumnConfig
    {
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO UIControlDO = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            if (UIControlDO == null)
            {
                UIControlDO = MeterCOMServiceColControlDef.CreateDefaultControlDO(null);
                uiConfigMgr.SaveControlConfig(controlType, userID, UIControlDO);
            }
            return UIControlDO;
        }
    }
}
