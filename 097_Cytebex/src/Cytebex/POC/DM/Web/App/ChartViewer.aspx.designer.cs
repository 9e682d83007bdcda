namespace Cytebex.POC.DM.Web.App
{
    public partial class ChartViewer
    {
        public global::System.Web.UI.WebControls.Label lblComboFilterLegend;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlTitle dmTitle;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdStartDate;
        protected global::System.Web.UI.WebControls.HiddenField hdEndDate;
        protected global::System.Web.UI.WebControls.HiddenField hdDeviceModel;
        protected global::System.Web.UI.WebControls.HiddenField hdDevicePkid;
        protected global::System.Web.UI.WebControls.HiddenField hdControlLot;
        protected global::System.Web.UI.WebControls.HiddenField hdControlLevel;
        protected global::System.Web.UI.WebControls.HiddenField hdCartridgeLot;
        protected global::System.Web.UI.WebControls.HiddenField hdAnalytePKID;
        protected global::System.Web.UI.WebControls.HiddenField hdLocationID;
        protected global::System.Web.UI.WebControls.HiddenField hdMode;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel ContentPanel;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label lblPhoneValue;
        protected global::System.Web.UI.WebControls.Label lblFax;
        protected global::System.Web.UI.WebControls.Label lblFaxValue;
        protected global::System.Web.UI.WebControls.Label lblWebAddress;
        protected global::System.Web.UI.WebControls.Label lblGraphTitle;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.Label lblLocationValue;
        protected global::System.Web.UI.WebControls.Label lblDateRange;
        protected global::System.Web.UI.WebControls.Label lblDateFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.Label lblDateTo;
        protected global::System.Web.UI.WebControls.Label lblReportCreatedBy;
        protected global::System.Web.UI.WebControls.Label lblSignature;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Label lblInfoHq;
        protected global::System.Web.UI.WebControls.Label lblCreated;
        protected global::System.Web.UI.WebControls.Label lblPage;
    }
}
