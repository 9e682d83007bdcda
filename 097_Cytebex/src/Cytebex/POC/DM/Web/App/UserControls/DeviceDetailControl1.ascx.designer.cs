namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class DeviceDetailControl1
    {
        protected global::System.Web.UI.HtmlControls.HtmlSelect detailDD;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl H1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine3;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine4;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtLine5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanHistoryTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR1C3;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR2C1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR3C1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR3C2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtR3C3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl disconnectedDeviceComment;
    }
}
