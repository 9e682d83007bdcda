namespace Cytebex.POC.DM.Web.App
{
    public partial class UserControlTestPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl homepage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageheaderName;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Panel msgPanel;
        protected global::System.Web.UI.WebControls.Label lblMsgs;
    }
}
