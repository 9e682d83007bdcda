/*
 * Rebuilds the alert body for the action named in Session["ACT"], inside DMExceptionMgr.Process.
 * It takes MainPanel.GetInstance() without a type and initializes it again with the panel's own
 * stored location, times, alert type and login. Each action picks its own BuildUI arguments, and
 * the resulting panels go into leftHeader and rightBody.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Web.App.UserControls;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserControlService;

using Cytebex.POC.Framework;
namespace DM.WebSite.UserControls
{
    public partial class ResultTestAlertBody : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string index = (string)Session["ID"];
                string newQcLevel = (string)Session["Index"];
                string act = (string)Session["ACT"];

                var panel = MainPanel.GetInstance();

                // Feeds the panel's stored values back into Initialize, so this body depends on an
                // earlier Initialize of the same instance.
                panel.Initialize(panel.LocationID.ToString(), panel.StartTime.ToString(), panel.EndTime.ToString(), panel.AlertType, panel.LoginName, true);

                // CHGSIGN sets the exclude sign and rebuilds with the selected detail number as
                // the second argument.
                if ("CHGSIGN".Equals(act))
                {
                    string exclSign = (string)Session["EXCLSIGN"];
                    string newTestResultDetailNumber = (string)Session["SELECTEDID"];

                    panel.SetExcludeSign(exclSign);
                    panel.BuildUI(Int32.Parse(index), Int32.Parse(newTestResultDetailNumber));
                }
								else if ("HISTORYEXPAND".Equals(act))
								{
									// Expand and collapse pass ID for both arguments and differ
									// only in the history flag.
									panel.SetExpandHistory(true);
									panel.BuildUI(Int32.Parse(index), Int32.Parse(index));
								}
								else if ("HISTORYCOLLAPSE".Equals(act))
								{
									panel.SetExpandHistory(false);
									panel.BuildUI(Int32.Parse(index), Int32.Parse(index));
								}
								else
                {
                    // In the default case the QC level is cleared, and the "Index" session value
                    // is parsed as the first argument with null as the second.
                    panel.SetQCLevelID(null);
                    panel.BuildUI(Int32.Parse(newQcLevel), null);
                }

                leftHeader.Controls.Add(panel.GetLeftPanel());
                rightBody.Controls.Add(panel.GetRightPanel());



            }, status);
        }
    }
}
