namespace Cytebex.POC.DM.Web.App.iSTAT_UI
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
