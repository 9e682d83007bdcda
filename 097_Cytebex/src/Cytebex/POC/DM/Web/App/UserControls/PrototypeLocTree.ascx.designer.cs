namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class PrototypeLocTree
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locCurrentLocation;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locFrom;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl locTo;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSet;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl timeperiod;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblHelp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHelpBar;
    }
}
