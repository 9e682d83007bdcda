namespace Cytebex.POC.DM.Web.App
{
    public partial class DownloadFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
