/*
 * Loads a user's stored configuration for a control type through the factory-built UI config
 * manager. When none is stored, the profile assignment column default is built, saved under the
 * same type and user, and returned, so later loads find it.
 */
namespace Cytebex.POC.DM.DeviceConfigUIService
{
    using System.Data.Objects;
    using Cytebex.POC.Common.DataProvider;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.Framework;

    public class ProfileAssignmentColumnConfig
    {
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr uiConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO controlConfigDO = uiConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            if (controlConfigDO == null)
            {
                controlConfigDO = ProfileAssignmentColControlDef.CreateDefaultControlDO(null);
                uiConfigMgr.SaveControlConfig(controlType, userID, controlConfigDO);
            }
            return controlConfigDO;
        }
    }
}
