/*
 * Returns a user's saved UI column configuration for a control type, loaded through a config
 * manager from the object factory, and creates and stores a default when none exists.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class ControlColumnConfig
    {
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr configMgr =  (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO controlDO = configMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            // When nothing is stored for this type and user, a default is built and saved, so
            // later calls load it instead of building it again.
            if (controlDO == null)
            {
                controlDO = ControlColControlDef.CreateDefaultControlDO(null);
                configMgr.SaveControlConfig(controlType, userID, controlDO);
            }
            return controlDO;
        }
    }
}
