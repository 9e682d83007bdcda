/*
 * Assigns or removes a shared SQL Server Agent schedule on the Agent job that runs batch reports
 * for a report view, building that job first when the view has none. Process loads the view, opens
 * an SMO connection from the "ApplicationServices" profile and, for a view without a stored job
 * ID, ensures the "BatchReports" category, recreates the job by the view's name, adds its command
 * step and writes the job's ID back to the view. It then finds the job by that ID, detaches the
 * schedule stored on the view, attaches the requested one unless its ID is 0, and saves the new
 * schedule ID. An audit entry is written on success; otherwise the response carries the error
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data.SqlClient;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Scheduling;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.Agent;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class AssignScheduleHandler : BaseHandler
    {
        /// <summary>
        /// Parameters are read by position: report view primary key, schedule ID (0 means remove
        /// the schedule) and schedule name, which is used only in the audit message.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            // Declared outside the lambda so the audit step after it can use the values set
            // inside.
            string ReportName = string.Empty;
            string ScheduleName = string.Empty;
            int ScheduleID = 0;
            // UpdateReportViewTable receives this by value, so the job ID it finds is kept on the
            // report view, not in this variable.
            Guid? JobID = Guid.Empty;
             
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            // The outcome recorded in esDO decides below whether an audit entry or an error
            // response is produced.
            DMExceptionMgr.Process(() =>
            {
                long reportViewPKID = Convert.ToInt64(request.Parameters[0].Value);
                ScheduleID = Convert.ToInt32(request.Parameters[1].Value);
                ScheduleName = request.Parameters[2].Value; 
              
                DataAccessor da = DataAccessor.GetInstance();
                // OverwriteChanges makes Entity Framework take the stored values over any already
                // tracked for this row.
                ReportViewDO reportView = da.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges).Where(c => c.ID == reportViewPKID).FirstOrDefault();
                ReportName = reportView.Name;
                string connectionString = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
                SqlConnection serverConnection = new SqlConnection(connectionString);
                Server srv = new Server(new ServerConnection(serverConnection));

                JobServer js = srv.JobServer;
                // Order matters here: the category must exist before the job is created in it, and
                // the job before its step.
                if (reportView.JobTaskID == null)
                {
                    CreateJobCategory(js);
                    Job job = CreateJob(js, reportView);
                    CreateJobStep(job, reportView);
                    // Storing the new job's ID on the view is what lets GetJobByJobId below find
                    // the job just built.
                    UpdateReportViewTable(reportView, JobID, da);
                }
                Job YKJob = null;
                bool isJobExits = false;
                // When no job has this ID, the Agent schedule is left as it is and the view's
                // schedule ID is not saved.
                isJobExits = GetJobByJobId(reportView.JobTaskID.ToString(), js, out YKJob);

                if (isJobExits)
                {
                    //Removing schedule. so check JobID already have schedule
                    if (ScheduleID == 0)
                    {
                        if (YKJob.HasSchedule)
                        {
                            // The stored schedule is detached while the shared schedule itself is
                            // kept; a stored ID of 0 or null skips this.
                            if (reportView.ScheduleID > 0 && reportView.ScheduleID != null)
                            {
                                YKJob.RemoveSharedSchedule(Convert.ToInt32(reportView.ScheduleID), true);
                            }
                        }
                        response.Data = ReportConstants.Msg_ScheduleRemoved;
                    }
                    else
                    {
                        // Detaching the old schedule first makes a reassignment replace it rather
                        // than add a second one.
                        if (YKJob.HasSchedule)
                        {
                            if (reportView.ScheduleID > 0 && reportView.ScheduleID != null)
                            {
                                YKJob.RemoveSharedSchedule(Convert.ToInt32(reportView.ScheduleID), true);
                            }
                        }
                        YKJob.AddSharedSchedule(ScheduleID);
                        response.Data = ReportConstants.Msg_ScheduleAssigned;
                    }

                    // On removal this stores 0, so a later call finds nothing to detach.
                    reportView.ScheduleID = ScheduleID;
                    reportView.SetState(DOState.Modified);
                    da.SaveChanges(reportView);
                }
            }, esDO);

            if (esDO.Success)
            {
                IAuditTrailMgr auditMgr = new AuditTrailMgr();
                string AuditMessage = LabelMgr.GetParameterizedLabel("Msg_AssignScheduleToReport_2", new string[] { ScheduleName, ReportName });
                auditMgr.SaveAuditTrail(AuditTrailFunctionType.ScheduleAndBatchJob, AuditTrailEventName.AssignScheduleToReport, false, UserRoleMgr.GetCurrentLoginUserID(), "", "", AuditMessage);
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response; 
        }

        /// <summary>
        /// Scans the categories by exact name and creates "BatchReports" only when none matches.
        /// </summary>
        private void CreateJobCategory(JobServer jobServer)
        {
            JobCategoryCollection jcc = jobServer.JobCategories;
            bool CategoryExist = false;

            foreach (JobCategory JC in jcc)
            {
                if (JC.Name == "BatchReports")
                {
                    CategoryExist = true;
                    break;
                }
            }
            if (!CategoryExist)
            {
                JobCategory JC = new JobCategory(jobServer, "BatchReports");
                JC.Create();
            }

        }

        /// <summary>
        /// Job names equal report view names, so a "BatchReports" job with this name is dropped,
        /// after detaching its first schedule, and a new one created; later lookups by name depend
        /// on this.
        /// </summary>
        private Job CreateJob(JobServer jobServer, ReportViewDO reportView)
        {
            foreach (var tmpJob in jobServer.Jobs)
            {
                Job job = (Job)tmpJob;
                if (job.Category == "BatchReports" && job.Name == reportView.Name)
                {
                    if (job.HasSchedule)
                    {
                        job.RemoveSharedSchedule(job.JobSchedules[0].ID, true);
                    }
                    job.Drop();
                    break;
                }
            }

            Job YKJob = new Job(jobServer, reportView.Name);
            YKJob.Category = "BatchReports";
            YKJob.Create();
            // Targets the local server so the Agent there runs the job.
            YKJob.ApplyToTargetServer("(local)");
            return YKJob;
        }

        /// <summary>
        /// Builds a single CmdExec step; with the variable set to C:\Tools, view ID 42 and base
        /// directory D:\App\, the command is C:\Tools\Cytebex.POC.DM.RunBatchReports.exe 42
        /// "D:\App\BatchReports".
        /// </summary>
        private void CreateJobStep(Job YKJob, ReportViewDO reportView)
        {
            string BatchReportsBinDirPath = AppDomain.CurrentDomain.BaseDirectory;
            string jobOutputFilePath = BatchReportsBinDirPath + "BatchReports";
            JobStep YKJS1 = new JobStep(YKJob, "Step1");
            // Read from machine-level environment variables, not the process or user ones.
            string BatchReportsEXE_Path = Environment.GetEnvironmentVariable("BatchReportsEXE_Path", EnvironmentVariableTarget.Machine);
            string EXE_Path = BatchReportsEXE_Path + @"\Cytebex.POC.DM.RunBatchReports.exe " + reportView.ID + " \"" + jobOutputFilePath + "\"";
            YKJS1.SubSystem = AgentSubSystem.CmdExec;
            YKJS1.Command = EXE_Path;
            YKJS1.OnFailAction = StepCompletionAction.QuitWithFailure;
            YKJS1.Create();
        }

        /// <summary>
        /// Finds the new job in DM_V_Jobs by category, compared without regard to case, and by
        /// exact name, then stores its ID on this view and on any "AdhocView" row with the same
        /// name, so both views share one job.
        /// </summary>
        private void UpdateReportViewTable(ReportViewDO reportView, Guid? JobID, DataAccessor da)
        {
            using (IVISDM_BCKUP_RESTORE_MGREntities dc = new IVISDM_BCKUP_RESTORE_MGREntities())
            {                
                var job = dc.DM_V_Jobs.Where(c => c.CategoryName.ToUpper() == "BatchReports".ToUpper() && c.JobName == reportView.Name).FirstOrDefault();
                if (job != null)
                {
                    JobID = job.JobID;
                    reportView.JobTaskID = JobID;
                    reportView.SetState(DOState.Modified);
                    da.SaveChanges(reportView);

                    ReportViewDO adhocReport = da.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges).Where(c => c.Name == reportView.Name && c.ViewType == "AdhocView").FirstOrDefault();
                    if (adhocReport != null)
                    {
                        adhocReport.JobTaskID = JobID;
                        adhocReport.SetState(DOState.Modified);
                        da.SaveChanges(adhocReport);
                    }
                }
            }
        }

        private bool GetJobByJobId(string jobId, JobServer server, out Job job)
        {
            job = null;
            // Refreshing picks up a job created earlier in the same request.
            server.Jobs.Refresh();
            IEnumerator enumerator = server.Jobs.GetEnumerator();
            while (enumerator.MoveNext() && enumerator.Current != null)
            {
                job = (Job)enumerator.Current;
                Guid jobIdGuid = job.JobID;
                // Compared as upper-case strings; a null JobTaskID gives an empty string, which
                // matches no job.
                if (jobIdGuid.ToString().ToUpper() == jobId.Trim().ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
    }  
}
