/*
 * Builds a QC alert view from session values, inside DMExceptionMgr.Process. It gets a MainPanel
 * for the TYPE value, initializes it with location, dates and user, and builds the first alert.
 * When both the left and right panels exist, they and a top panel are placed in the layout. When
 * either panel is missing, or when Process reports failure, the content is hidden and a browser
 * alert is registered.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;

using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Web.App.UserControls;
using Cytebex.POC.DM.UserControlService;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace DM.WebSite.UserControls
{
    public partial class QCAlertMain : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {

                string startDate = (string)Session["StartDate"];
                string endDate = (string)Session["EndDate"];
                string locationID = (string)Session["LocationID"];
                string qcLevelID = (string)Session["ID"];
                string userId = (string)Session["UserID"];
                string infoSystem = (string)Session["TYPE"];

               

                var panel = MainPanel.GetInstance(infoSystem);

                // Location "0" is replaced by "1" before initializing; a missing location makes
                // Equals throw inside the lambda.
                if (locationID.Equals("0"))
                {
                    locationID = "1";
                }
                panel.Initialize(locationID, startDate, endDate, infoSystem, userId, true);

                
               
                // The ID is parsed and passed only for type "QC" with a non-empty ID; a
                // non-numeric ID throws FormatException inside the lambda.
                if ("QC".Equals(infoSystem) && !String.IsNullOrEmpty(qcLevelID))
                {
                    panel.BuildFirstOne(infoSystem, Int32.Parse(qcLevelID), null);
                }
                else
                {
                    panel.BuildFirstOne(infoSystem, null, null);
                }

                if (panel.GetLeftPanel() != null && panel.GetRightPanel() != null)
                {
                    leftHeader.Controls.Add(panel.GetLeftPanel());
                    rightBody.Controls.Add(panel.GetRightPanel());

                    // Only runs when both panels exist, so the top panel is never added without
                    // them.
                    Init(panel);
                }
                else
                {
                    viewContent.Visible= false;
                    // Script1 and Script2 are separate keys, so both alerts can be registered in
                    // one request.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script1", "javascript:alert('No alerts data available');", true);
                }


            }, status);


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
        }
    }
}
