/*
 * Returns the competency-profile UI control layout saved for a user. On first access it builds a
 * default layout, stores it for that user and returns it, so later calls load the stored copy.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class CompetencyProfileConfig
    {
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            IUIConfigMgr UIConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO uiControlDO = UIConfigMgr.LoadControlConfig<UIControlDO>(controlType, userID);

            // If user isn't configed, generate default template as user layout
            if (uiControlDO == null)
            {
                // The default is saved before returning, so the next call with the same
                // controlType and userID takes the load path instead.
                uiControlDO = CompetencyProfileColControlDef.CreateDefaultControlDO(null);

                // Save the configuration
                UIConfigMgr.SaveControlConfig(controlType, userID, uiControlDO);
            }

            return uiControlDO;
        }
    }
}
