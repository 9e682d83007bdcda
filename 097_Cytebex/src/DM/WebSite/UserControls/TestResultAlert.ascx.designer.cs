namespace DM.WebSite.UserControls
{
    public partial class TestResultAlert
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl viewContent;
        protected global::System.Web.UI.WebControls.Panel topHeaderPanel;
        protected global::System.Web.UI.WebControls.Panel leftHeader;
        protected global::System.Web.UI.WebControls.Panel rightBody;
        protected global::System.Web.UI.WebControls.CheckBox resendCheckBox;
    }
}
