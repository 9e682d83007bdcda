using System;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The Dashboard panel, the one Default.aspx opens with: the dashboard user control
    /// (DM.WebSite.UserControls.DashboardMain).
    /// </summary>
    public class DashboardContentControl : BaseContentControl
    {
        protected override void CreateChildControls()
        {
            Controls.Add(Page.LoadControl("~/UserControls/DashboardMain.ascx"));
        }

        protected override void OnLoad(EventArgs e)
        {
            EnsureChildControls();
            base.OnLoad(e);
        }
    }
}
