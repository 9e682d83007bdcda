/*
 * Builds the certificate alert view from filter values kept in Session. The work runs inside
 * DMExceptionMgr.Process: it gets the CertificateMainPanel from GetInstance and feeds it the tab
 * type, location, date range and user ID. It builds the first tab at index 0, then mounts the
 * panel's left header and right body into this control and adds its top header list. If either
 * part is null, the content is hidden with a "no data" alert; if processing fails, it is hidden
 * with a log-file alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserControlService;


namespace DM.WebSite.UserControls
{
    public partial class CertificateAlert : System.Web.UI.UserControl
    {
        #region Controls Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            var exceptionStatusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string id = (string)Session["ID"];
       
                string tabType = (string)Session["TYPE"];
                string locationID = (string)Session["LocationID"];
                string startDate = (string)Session["StartDate"];
                string endDate = (string)Session["EndDate"];
                string userLevelId = (string)Session["UserID"];
                int index = 0;// default value for index

                CertificateMainPanel mainPanel = CertificateMainPanel.GetInstance();

                // The panel holds state between initializeParameters, BuildFirstOne and the Get
                // calls. The lock keeps another caller holding the same object from interleaving
                // these steps.
                lock (mainPanel)
                {

                //Pass filters to mainPanel
                mainPanel.initializeParameters(tabType, locationID, startDate, endDate, userLevelId);

                //Build first tab
                mainPanel.BuildFirstOne(tabType, index);

                // Both parts must exist before anything is added, so a half-built view is never
                // mounted.
                if (mainPanel.GetLeftHeader() != null && mainPanel.GetRightBody() != null)
                {
                    leftHeader.Controls.Add(mainPanel.GetLeftHeader());
                    rightBody.Controls.Add(mainPanel.GetRightBody());
                    // Init runs only after the header and body are in place.
                    Init(mainPanel);
                }
                else
                {
                    viewContent.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script1",
                                                 "javascript:alert('No alerts data available');", true);
                }
                }
            }, exceptionStatusDO);

            if (!exceptionStatusDO.Success)
            {
                viewContent.Visible = false;
                // A separate key, Script2, lets this alert register even if Script1 was already
                // registered in the same request.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script2",
                                              "javascript:alert('Failed: Please check the log file');", true);
            }

        }
        #endregion

        #region Private Methods
        private void Init(CertificateMainPanel mainPanel)
        {
            topHeaderPanel.CssClass = "topHeader";
            topHeaderPanel.Controls.Add(mainPanel.CreateTopHeaderList());
        }
        #endregion
    }
}
