namespace Cytebex.POC.DM.Web.App
{
    public partial class ReportViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer DocumentViewer1;
    }
}
