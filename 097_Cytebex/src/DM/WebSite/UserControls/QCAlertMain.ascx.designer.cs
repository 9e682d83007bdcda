namespace DM.WebSite.UserControls
{
    public partial class QCAlertMain
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl viewContent;
        protected global::System.Web.UI.WebControls.Panel topHeaderPanel;
        protected global::System.Web.UI.WebControls.Panel leftHeader;
        protected global::System.Web.UI.WebControls.Panel rightBody;
    }
}
