/*
 * Master page code-behind with an empty Page_Load; content pages fill its two placeholders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.Web.App.iSTAT_UI
{
    public partial class iSTAT_Site : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
