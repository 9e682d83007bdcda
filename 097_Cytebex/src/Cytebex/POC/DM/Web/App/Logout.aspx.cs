/*
 * Every load of this page abandons the session, signs out of forms authentication and redirects to
 * the login page, so visiting it always ends the visit.
 */
using System;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Cytebex.POC.DM.Web.App
{
    public class Logout : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon(); //this destroys all the session state information for the client when it logs out of the application
            FormsAuthentication.SignOut(); //this is required for using the form validation as in the Web.config
            Response.Redirect("~/Login.aspx");
        }
    }
}
