/*
 * Sets the caption text of the alert summary's header elements from label constants on every load,
 * postbacks included. No alert data is loaded here; the method only labels elements declared for
 * the control. Several captions are shared by two elements, so a label change in the constants
 * shows in both places at once.
 */
using System;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.SystemConfigManagement;


using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;

namespace DM.WebSite.UserControls
{
    public partial class AlertsMainPage : System.Web.UI.UserControl
    {
        #region Controls Events
        protected void Page_Load(object sender, System.EventArgs e)
        {

            string userID = (string)Session["UserID"];
            // Each InnerText assignment replaces whatever text the element held before, so these
            // constants decide what is displayed.
            btnOutOfRange.InnerText = UserControlLabelConstants.OutOfRange;
            btnTests.InnerText = UserControlLabelConstants.Tests;
            // Tests, Alerts and Operator each go to two elements, the second of each pair suffixed
            // with 2.
            btnTests2.InnerText = UserControlLabelConstants.Tests;
            btnAlerts.InnerText = UserControlLabelConstants.Alerts;
            btnAlerts2.InnerText = UserControlLabelConstants.Alerts;
            btnFailed.InnerText = UserControlLabelConstants.Failed;
            btnQCs.InnerText = UserControlLabelConstants.QCs;
            btnInvalid.InnerText = UserControlLabelConstants.Invalid;
            btnPatientIDs.InnerText = UserControlLabelConstants.PatientIDs;
            btnDisconnected.InnerText = UserControlLabelConstants.Disconnected;
            btnInfoSys.InnerText = UserControlLabelConstants.InfoSys;
            btnDevice.InnerText = UserControlLabelConstants.Device;
            btnOperator.InnerText = UserControlLabelConstants.Operator;
            btnOperator2.InnerText = UserControlLabelConstants.Operator;
            btnCertDue.InnerText = UserControlLabelConstants.CertificationDue;
            btnCertExp.InnerText = UserControlLabelConstants.CertificationExpired;
            btnRepeat.InnerText = UserControlLabelConstants.Repeat;
            // btnOther gets the UserDefined label, not one matching its own name.
            btnOther.InnerText = UserControlLabelConstants.UserDefined;


        }
        #endregion

    }
}
