namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class InfoSysDetailControl
    {
        protected global::System.Web.UI.HtmlControls.HtmlSelect detailDD;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl txtTitleAndCount;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine3;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine4;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanHistoryTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DeviceHistoryTable;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl disconnectedIISComment;
    }
}
