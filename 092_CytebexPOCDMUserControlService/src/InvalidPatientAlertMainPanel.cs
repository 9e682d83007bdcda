/*
 * Subclass of MainPanel whose Process override returns null, so it adds no panel content of its
 * own.
 */
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public class InvalidPatientAlertMainPanel : MainPanel
    {
        public override Panel Process(POC.DM.Framework.RequestDO request)
        {
            return null;
        }
        
    }
}
