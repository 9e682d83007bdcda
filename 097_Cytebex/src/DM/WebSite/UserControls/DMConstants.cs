/*
 * Holds a single static integer setting, EVVETIAActivityInterval, initialised to 30; the class has
 * no other members.
 */
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.AppCacheMgmt;
namespace DM.WebSite.UserControls
{
    public class DMConstants
    {
        public DMConstants() { }
        public static int EVVETIAActivityInterval = 30;
    }
}
