/*
 * Deletes a report view and every view sharing its name, drops the matching Agent job unless the
 * configured SQL edition is "Express", and returns the reloaded batch report parameters for the
 * deleted view's template. An audit entry records the deletion on success; otherwise the response
 * carries the error message.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;

using System;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.Agent;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class DeleteReportViewHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            string ReportName = string.Empty;

            ExceptionStatusDO esDO = new ExceptionStatusDO();
            // Stays null when no view has the given key, and the parameter list below is still
            // loaded with it.
            string reportID = null;
            DMExceptionMgr.Process(() =>
            {
                // The first parameter, the site name, is read but not used below.
                string siteName = request.Parameters[0].Value;
                long ReportViewPKID = Convert.ToInt64(request.Parameters[1].Value);
                DataAccessor da = DataAccessor.GetInstance();
                ReportViewDO reportView = da.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges).Where(c => c.ID == ReportViewPKID).FirstOrDefault();
                
                if (reportView != null)
                {
                    string reportViewName = reportView.Name;
                    ReportName = reportView.Name;
                    reportID = reportView.ReportTemplate;

                    // Every view with this name is deleted, such as a batch view and its adhoc
                    // counterpart, each saved separately.
                    var allReports = da.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges).Where(c => c.Name == reportView.Name).ToList();
                    foreach (ReportViewDO reports in allReports)
                    {
                        reports.SetState(DOState.Deleted);
                        da.SaveChanges(reports);
                    }
                    // SQL Server Express has no SQL Server Agent, so there is no job to drop
                    // there.
                    string value = (AppCacheMgr.GetInstance().GetSysConfigItemValue("SQLEdition")).ToString();
                    if (value != "Express")
                        DeleteSQLJob(reportViewName);
                }
                // Runs even when no view was found, so the response always carries the reloaded
                // list on success.
                response.Data = ReportDS.LoadReportParameters("all", "batch", reportID);
            }, esDO);

            if (esDO.Success)
            {
                IAuditTrailMgr auditMgr = new AuditTrailMgr();
                string AuditMessage = LabelMgr.GetParameterizedLabel("Msg_ReportDeleted_1", new string[] { ReportName });
                auditMgr.SaveAuditTrail(AuditTrailFunctionType.ScheduleAndBatchJob, AuditTrailEventName.DeleteReport, false, UserRoleMgr.GetCurrentLoginUserID(), "", "", AuditMessage);
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }

        /// <summary>
        /// Matches the job by "BatchReports" category and name, which equals the report view name;
        /// its first schedule is detached only when it is one of the three named report schedules,
        /// and the shared schedule itself is kept.
        /// </summary>
        private void DeleteSQLJob(string JobName)
        {
            string connectionString = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
            SqlConnection serverConnection = new SqlConnection(connectionString);
            Server srv = new Server(new ServerConnection(serverConnection));

            JobServer js = srv.JobServer;

            foreach (var tmpJob in js.Jobs)
            {
                Job job = (Job)tmpJob;
                if (job.Category == "BatchReports" && job.Name == JobName)
                {
                    if (job.HasSchedule)
                    {
                        if (job.JobSchedules[0].Name == "REPORT_SCHD_Daily" || job.JobSchedules[0].Name == "REPORT_SCHD_First Day of Week" || job.JobSchedules[0].Name == "REPORT_SCHD_First Day of Month")
                        {
                            job.RemoveSharedSchedule(job.JobSchedules[0].ID, true);
                        }
                    }
                    job.Drop();
                    // Only the first matching job is dropped.
                    break;
                }
            }


        }
    }
}
