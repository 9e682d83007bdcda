/*
 * Declares a footer panel type that holds no state; its only member is an empty public
 * parameterless constructor.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService.TestResults
{
    public class MainFooterPanel
    {
        public MainFooterPanel() { }

    }
}
