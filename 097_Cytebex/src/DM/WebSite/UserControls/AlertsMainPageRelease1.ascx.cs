/*
 * Fills the main alerts panel: each count span gets its number from a static AllAlertCountDS
 * method, and each button caption comes from UserControlLabelConstants. All values are read again
 * on every load, postback or not, so the panel always shows the counts as of the current request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace DM.WebSite.UserControls
{
    public partial class AlertsMainPageRelease1 : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = (String)Session["UserID"];

            OutOfRangeTestSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetOORAlertCount().ToString();

            FailedQCSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetFailedQCAlertCount().ToString();

            ExpiredCertificateSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetCertExpiredCount().ToString();

            // update 23, to solve the wrong count issue from this shared DS
            Cytebex.POC.DM.UserControlService.DeviceDisconnectDS toRefreshCachedDS = new Cytebex.POC.DM.UserControlService.DeviceDisconnectDS("0");
            // The DeviceDisconnectDS built just above is not used directly; only its construction
            // matters. It has to stay before this call so that the device count reads the
            // refreshed data.
            DeviceStatusSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetDeviceAlertCount().ToString();

            LISRejectedSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetLISRejectedCount().ToString();

            CertificationWarningSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetCertDueCount().ToString();

            InvalidPatientSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetInvalidAlertCount().ToString();

            disconnectedISSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetDisconnectedISCount().ToString();

            userDefinedSpan.InnerText = Cytebex.POC.DM.GlobalServerUIService.AllAlertCountDS.GetUserDefinedCount().ToString();

            // Captions come in groups that read as one label under each count, for example the
            // OutOfRange and Tests constants for the out-of-range count. The same constant can
            // appear twice, as Alerts and Operator do.
            btnOutOfRange.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.OutOfRange;
            btnTests.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Tests;
            btnAlerts.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Alerts;

            btnAlerts2.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Alerts;
            btnlis.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.LIS;
            btnAlerts3.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Rejected;

            btnFailed.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Failed;
            btnQCs.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.QCs;

            btnInvalid.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Invalid;
            btnPatientIDs.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.PatientIDs;

            btnDisconnected.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Disconnected;
            btnInfoSys.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.InfoSys;

            btnDevice.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Device;
            btnOperator.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Operator;

            btnOperator2.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.Operator;
            btnCertDue.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.CertificationDue;

            btnCertExp.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.CertificationExpired;
            // BtnNameOtherAlert is not set here, so it shows its markup text; btnOther carries the
            // user-defined caption.
            btnOther.InnerText = Cytebex.POC.DM.TemplateService.UserControlLabelConstants.UserDefined;
        }
    }
}
