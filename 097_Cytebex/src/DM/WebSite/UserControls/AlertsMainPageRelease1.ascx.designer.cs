namespace DM.WebSite.UserControls
{
    public partial class AlertsMainPageRelease1
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OutOfRangeTestSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOutOfRange;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnTests;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FailedQCSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnFailed;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnQCs;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ExpiredCertificateSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOperator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnCertExp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DeviceStatusSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDevice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnAlerts2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LISRejectedSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnlis;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnAlerts3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CertificationWarningSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOperator2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnCertDue;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InvalidPatientSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnInvalid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnPatientIDs;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl disconnectedISSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDisconnected;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnInfoSys;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl userDefinedSpan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl BtnNameOtherAlert;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOther;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnAlerts;
    }
}
