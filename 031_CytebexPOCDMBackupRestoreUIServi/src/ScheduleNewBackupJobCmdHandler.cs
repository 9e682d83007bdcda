/*
 * Creates a SQL Server Agent job that runs a full or differential backup on an existing schedule.
 * It reads DbBackupType, DbSelect, ScheduleID and UserId, ignoring case, and builds a job name not
 * yet used on the server. It looks up the schedule by its numeric ID, asks DMBackup for the backup
 * command, and adds the job before attaching it to the schedule by name. Any exception thrown
 * along the way ends in an error response with the status message.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.Agent;

namespace Cytebex.POC.DM.BackupRestoreUIService
{
    internal class ScheduleNewBackupJobCmdHandler : BaseHandler, IBackupRestoreUICmd
    {
        public string CmdName => "ScheduleNewBackupJob";

        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;
                // The folder is only resolved here; unlike BackupDBImmedately, this handler does
                // not call CreatePath.
                var dbBackupDir = BackupAndRestore.Utility.TryGetBackupDirFolder();
                var dbBackupType = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "DbBackupType", true) == 0).Value;
                var dbSelection = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "DbSelect", true) == 0).Value;
                var scheduleID = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "ScheduleID", true) == 0).Value;
                var userId = request.Parameters.FirstOrDefault(n => string.Compare(n.Name, "UserId", true) == 0).Value;
                var jobName = string.Empty;
                var guid = string.Empty;
                // Each attempt makes a new time-stamp suffix. For DbSelect Sales and type full,
                // the name takes the form BACKUP_Sales_FULL_ followed by the suffix. The loop
                // repeats until DBScheduler reports no job with that name.
                do
                {
                    guid = Scheduling.Utility.GenerateUniqueNameTimeStamp();
                    jobName = string.Format("BACKUP_{0}_{1}_{2}", dbSelection, dbBackupType.ToString().ToUpper(), guid);
                } while (DBScheduler.Instance.HasExistingJob(jobName));

                JobSchedule sch = null;
                // int.Parse throws if ScheduleID is not a whole number. An ID that parses but is
                // not found raises the exception below, and neither case creates a job.
                if (!DBScheduler.Instance.GetJobSchedule(int.Parse(scheduleID), out sch))
                    throw new Exception(string.Format("The Job Schedule ID: '{0}' was not found on the server.", scheduleID));

                string backupCmd = null;
                // The type is compared ignoring case. Any type other than FULL or DIFFERENTIAL, or
                // a false return from the command builder, adds no job and still returns a
                // response with no error.
                if (string.Compare(dbBackupType, "FULL", true) == 0 && DMBackup.Instance.CreateFullDBBackupCmd(dbSelection, dbBackupDir, userId, out backupCmd))
                {
                    // The job is added first because the schedule assignment that follows refers
                    // to it by jobName.
                    DBScheduler.Instance.AddJob(jobName, backupCmd, AgentSubSystem.TransactSql);
                    DBScheduler.Instance.AssignJobToSchedule(jobName, sch.Name);
                }
                if (string.Compare(dbBackupType, "DIFFERENTIAL", true) == 0 && DMBackup.Instance.CreateDifferentialDBBackupCmd(dbSelection, dbBackupDir, userId, out backupCmd))
                {
                    DBScheduler.Instance.AddJob(jobName, backupCmd, AgentSubSystem.TransactSql);
                    DBScheduler.Instance.AssignJobToSchedule(jobName, sch.Name);
                }
            }, "ErrUnableToCreateSchedule", exceptionStatus);
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }
            return response;
        }
    }
}
