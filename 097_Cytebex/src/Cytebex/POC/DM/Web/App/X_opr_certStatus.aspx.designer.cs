namespace Cytebex.POC.DM.Web.App
{
    public partial class opr_certStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
