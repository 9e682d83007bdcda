/*
 * Fills in the report engine panel's visible text from label constants and loads the
 * period-duration dropdown. The options come from the application cache: the system config item
 * for "PeriodDurationType" gives an ID, and that ID's option items become list entries with
 * runtime-resolved labels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.Web.App.UserControls
{
    public partial class ReportEngineUI : System.Web.UI.UserControl
    {
        #region Controls Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            btnSelectReport.InnerText = UserControlLabelConstants.SelectReport;
            btnPeriodDuration.InnerText = UserControlLabelConstants.PeriodDuration;
            btnLocation.InnerText = UserControlLabelConstants.Location;
            btnTo.InnerText = UserControlLabelConstants.To;
            GenerateReport.Value = UserControlLabelConstants.GenerateReport;
            Clearicon.Title = UserControlLabelConstants.Clear;
            Scheduleicon.Title = UserControlLabelConstants.ScheduleSettings;
            Saveicon.Title = UserControlLabelConstants.Save;
            SelectLocicon.Title = UserControlLabelConstants.SelectLocation;

            // populate report duration

            var sysConfigItemID = AppCacheMgr.GetInstance().GetSysConfigItemID("PeriodDurationType");
            var durationTypes =
                AppCacheMgr.GetInstance().GetSysConfigValOptItemsBySysConfigID(sysConfigItemID.ToString());

            // This runs on every load, postbacks included, so clearing first keeps options from
            // piling up.
            DurationDD.Items.Clear();
            // Value "0" is the fixed first entry for a custom date range, placed ahead of the
            // configured durations.
            DurationDD.Items.Add(new ListItem { Value = "0", Text = ReportLabelConstants.DateRange });

            foreach (var durationType in durationTypes)
            {
                DurationDD.Items.Add(new ListItem { Value = durationType.Key.ToString(), Text = LabelMgr.GetRuntimeLabel(durationType.Label.ToString()) });
            }


        }
        #endregion
    }

}
