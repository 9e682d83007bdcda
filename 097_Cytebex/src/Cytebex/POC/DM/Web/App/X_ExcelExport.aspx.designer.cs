namespace Cytebex.POC.DM.Web.App
{
    public partial class ExcelExport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
