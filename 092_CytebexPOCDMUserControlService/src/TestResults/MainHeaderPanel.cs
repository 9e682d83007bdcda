/*
 * Declares a header panel type with only an empty parameterless constructor.
 */
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.UserControlService.TestResults
{
    public class MainHeaderPanel
    {
        public MainHeaderPanel() { }
}
}
