/*
 * Alert handler whose Handle override constructs an InvalidPatientAlertMainPanel and then returns
 * null, so callers get no panel from it.
 */
using System.Web.UI.WebControls;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;



namespace Cytebex.POC.DM.UserControlService
{
    public class InvalidPatientHandler : AlertHandler 
    {
        protected override Panel Handle(RequestDO request)
        {
            MainPanel mgr = new InvalidPatientAlertMainPanel();
            return null;
        }
      
    }
}
