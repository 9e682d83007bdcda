/*
 * A user control with no load logic, so only its markup renders.
 */
using System;

namespace Cytebex.POC.DM.Web.App.UserControls
{
    public class RecordEvaConfig : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
