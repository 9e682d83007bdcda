namespace Cytebex.POC.DM.Web.App.iSTAT_UI
{
    public partial class iSTAT_Site
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder headContent;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LoginView HeadLoginView;
        protected global::System.Web.UI.WebControls.Menu NavigationMenu;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder bodyContent;
    }
}
