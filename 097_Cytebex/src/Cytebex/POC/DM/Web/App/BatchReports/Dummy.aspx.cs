/*
 * Empty placeholder page for batch reports; the load handler does nothing, so only the markup form
 * renders.
 */
using System;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.App.BatchReports
{
    /// <summary>
    /// ASPX code behind for the Dummy.aspx page.
    /// </summary>
    public partial class Dummy : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
