namespace Cytebex.POC.DM.Web.App
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlTitle dmTitle;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel GlobalHeaderBarPanel;
        protected global::Cytebex.POC.DM.Web.Controls.GlobalHeaderBar GlobalHeaderBar;
        protected global::System.Web.UI.UpdatePanel NavigationBarPanel;
        protected global::Cytebex.POC.DM.Web.Controls.NavigationBar NavigationBar;
        protected global::System.Web.UI.UpdatePanel ContentPanel;
        protected global::System.Web.UI.WebControls.Label dmVersion;
    }
}
