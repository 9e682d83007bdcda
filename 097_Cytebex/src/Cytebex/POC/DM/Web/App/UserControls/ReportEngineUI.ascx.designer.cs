namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class ReportEngineUI
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnSelectReport;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnPeriodDuration;

        protected global::System.Web.UI.HtmlControls.HtmlSelect DurationDD;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnTo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnLocation;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor SelectLocicon;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor Clearicon;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor Saveicon;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor Scheduleicon;

        protected global::System.Web.UI.HtmlControls.HtmlInputButton GenerateReport;
    }
}
