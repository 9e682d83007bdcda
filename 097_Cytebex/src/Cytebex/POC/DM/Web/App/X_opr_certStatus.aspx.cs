/*
 * Page whose load handler is empty, so all of its output comes from its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Cytebex.POC.DM.Web.App
{
    public partial class opr_certStatus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
