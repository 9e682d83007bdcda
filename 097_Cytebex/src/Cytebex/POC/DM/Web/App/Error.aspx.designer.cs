namespace Cytebex.POC.DM.Web.App
{
    public partial class Error
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label ErrorTitle;
        protected global::System.Web.UI.WebControls.Label ErrorMessage;
    }
}
