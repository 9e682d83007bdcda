/*
 * Builds the user-defined alert view for the session's date range. Inside DMExceptionMgr.Process,
 * it gets the UserDefineMainPanel and builds its first view from StartDate and EndDate. It then
 * mounts the left header and right body and adds the top header list. A failure hides the content
 * and shows a log-file alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.ExceptionManagement;

namespace DM.WebSite.UserControls
{
    public partial class UserDefineAlertMain : System.Web.UI.UserControl
    {
        #region Controls Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            var exceptionStatusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {

                string userID = (string)Session["UserID"];

                string startDate = (string)Session["StartDate"];
                string endDate = (string)Session["EndDate"];

                // The Get calls follow BuildFirstOne, so they read the panel after it has been
                // built for these dates.
                UserDefineMainPanel mainPanel = UserDefineMainPanel.GetInstance();
                mainPanel.BuildFirstOne(startDate, endDate);

                leftHeader.Controls.Add(mainPanel.GetLeftHeader());
                rightBody.Controls.Add(mainPanel.GetRightBody());
                Init(mainPanel);
            }, exceptionStatusDO);

            // Success is false only when Process has recorded a failure; in that case the whole
            // view area is hidden.
            if (!exceptionStatusDO.Success)
            {
                viewContent.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script2",
                                              "javascript:alert('Failed: Please check the log file');", true);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Called only after the header and body are added, this styles the top header and appends
        /// the panel's header list.
        /// </summary>
        private void Init(UserDefineMainPanel mainPanel)
        {
            topHeaderPanel.CssClass = "topHeader";
            topHeaderPanel.Controls.Add(mainPanel.CreateTopHeaderList());
        }
        #endregion
    }
}
