namespace DM.WebSite.UserControls
{
    public partial class ResultTestAlertBody
    {
        protected global::System.Web.UI.WebControls.Panel leftHeader;
        protected global::System.Web.UI.WebControls.Panel rightBody;
    }
}
