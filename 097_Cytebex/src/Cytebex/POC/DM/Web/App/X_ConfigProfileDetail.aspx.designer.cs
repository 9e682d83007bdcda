namespace Cytebex.POC.DM.Web.App
{
    public partial class ConfigProfileDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ProfileName;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ProfileDesc;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell DeviceModel;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdatedBy;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdateTime;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdateComment;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell GeneralSettings;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Administrative;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Analyte;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Patient;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Operator;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Quality;
    }
}
