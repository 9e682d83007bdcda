/*
 * Code-behind with an empty Page_Load; nothing here sets Label1 or TextBox1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.Web.App.iSTAT_UI
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
