namespace Cytebex.POC.DM.Web.App.iSTAT_UI
{
    public partial class WebForm2
    {
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
