/*
 * Builds a test-result alert view from session values, inside DMExceptionMgr.Process. It gets a
 * MainPanel for the TYPE value, initializes it with location, dates and user, and builds the first
 * alert for the session ID, if one is present. When both the left and right panels exist, they go
 * into the layout and Init adds the top panel and resend checkbox texts. When either panel is
 * missing, or when Process reports failure, the content is hidden and a browser alert is
 * registered.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;

    
namespace DM.WebSite.UserControls
{
    public partial class TestResultAlert : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string id = (string)Session["ID"];
                string infoSystem = (string)Session["TYPE"];
                string locationID = (string)Session["LocationID"];
                string startDate = (string)Session["StartDate"];
                string endDate = (string)Session["EndDate"];
                string userId = (string)Session["UserID"];
                // Stays 0 and is always passed as BuildFirstOne's third argument.
                var newTestResultNumber = 0;

                // Location "0" is mapped to "1"; a missing location makes Equals throw inside the
                // lambda.
                if (locationID.Equals("0"))
                {
                    locationID = "1";
                }
                var panel = MainPanel.GetInstance(infoSystem);
                panel.Initialize(locationID, startDate, endDate, infoSystem, userId, true);

                // Unlike QCAlertMain, the ID is passed for any type; a non-numeric ID throws
                // FormatException inside the lambda.
                if (!String.IsNullOrEmpty(id))
                {
                    panel.BuildFirstOne(infoSystem, Int32.Parse(id), newTestResultNumber);
                }
                else
                {
                    panel.BuildFirstOne(infoSystem, null, newTestResultNumber);
                }
               

                // Both panels are required before anything is placed; otherwise the content is
                // hidden and Script1 is registered.
                if (panel.GetLeftPanel() != null && panel.GetRightPanel() != null)
                {
                    leftHeader.Controls.Add(panel.GetLeftPanel());
                    rightBody.Controls.Add(panel.GetRightPanel());

                    Init(panel);
                }
                else
                {
                    viewContent.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script1", "javascript:alert('No alerts data available');", true);
                }
            }, status);

            // Script2 is registered under its own key, so it does not replace Script1.
            if (!status.Success)
            {
                viewContent.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script2", "javascript:alert('Failed: Please check the log file');", true);
            }

        }

        private void Init(MainPanel mainPanel)
        {
            topHeaderPanel.CssClass = "topHeader";
            topHeaderPanel.Controls.Add(mainPanel.CreateTopPanel());
            // The checkbox texts are set only on the path where the panels exist, since Init runs
            // only there.
            resendCheckBox.Text = UserControlLabelConstants.Resend;
            resendCheckBox.ToolTip = UserControlLabelConstants.ResendtoLIS;
        }
    }
}
