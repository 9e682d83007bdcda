namespace Cytebex.POC.DM.Web.App.BatchReports
{
    public partial class Dummy
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
