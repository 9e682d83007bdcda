/*
 * Backs up the IVISDM database in three ways. The first builds a T-SQL script that shrinks the
 * files, backs up to a file named by the current time and writes an audit row. The second adds
 * that script as a SQL Agent job with a one-time schedule one minute ahead. The third runs an SMO
 * Backup at once; its progress and completion events update static fields and add a backup history
 * row. The instance, the SMO server, the progress percent, the job name, the start time and the
 * duration are all static, so each call overwrites what the last one stored.
 */
using System;
using System.Data.SqlClient;
using System.IO;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.Agent;
using Cytebex.POC.Common.DBConnectionProfileMgr;

namespace Cytebex.POC.DM.BackupAndRestore
{
    public class DMBackup
    {
        private const string CONST_DB_MASTER = @"MASTER";
        public static int percentageCompleted = 0;
        private static string _jobName = "";
        private static TimeSpan _jobDuration;
        private static DateTime _jobStartDateTime;

        /// <summary>
        /// Any Server is built off of Server Connection. Database server is built off of
        /// sql connection.
        /// </summary>
        private DMBackup()
        {
            string conn =
                 ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");

            SqlConnection sqlCon = new SqlConnection(conn);

            _server = new Microsoft.SqlServer.Management.Smo.Server(
                new ServerConnection(sqlCon));
        }

        /// <summary>
        /// Static initializers run in textual order, so the constructor's assignment to _server
        /// stands, because _server has no initializer of its own.
        /// </summary>
        private static DMBackup _dbBackup = new DMBackup();
        private static Microsoft.SqlServer.Management.Smo.Server _server;

        /// <summary>
        /// Every field the methods use is static, so swapping the instance through the setter
        /// leaves _server and the job state as they are.
        /// </summary>
        public static DMBackup Instance
        {
            get
            {
                return _dbBackup;
            }
            set
            {
                _dbBackup = value;
            }
        }

        /// <summary>
        /// Gives access to SQL Server Agent on the shared _server connection.
        /// </summary>
        private JobServer JobServer
        {
            get
            {
                return _server.JobServer;
            }
        }
        
        /// <summary>
        /// BackupImmediately resets this to 0, and CompletionStatus writes each percent SMO
        /// reports.
        /// </summary>
        public static int PercentageCompleted
        {
            get
            {
                return DMBackup.percentageCompleted;
            }
            set
            {
                DMBackup.percentageCompleted = value;
            }
        }

        /// <summary>
        /// Holds the name last generated by ScheduleBackupDBImmediate or BackupImmediately;
        /// BackupCompleted reads it when it writes the history row.
        /// </summary>
        private static string DatabaseJobName
        {
            get { return DMBackup._jobName; }
            set { DMBackup._jobName = value; }
        }

        private static DateTime JobStartDateTime
        {
            get { return DMBackup._jobStartDateTime; }
            set { DMBackup._jobStartDateTime = value; }
        }

        private static TimeSpan JobDuration
        {
            get { return DMBackup._jobDuration; }
            set { DMBackup._jobDuration = value; }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' T-SQL literal, e.g. a'b
        /// becomes a''b. Null is returned as it is, and String.Format renders it as empty.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so the value can sit inside [...], e.g. db]x becomes db]]x.
        /// </summary>
        private static string SqlIdentifier(string value)
        {
            return value == null ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// Matches enum names without regard to case, so "full" and "FULL" both give Full. An
        /// unknown or null text gives Undefined.
        /// </summary>
        public BackupType FindBackupTypeEnum(string type)
        {
            foreach (BackupType t1 in Enum.GetValues(typeof(BackupType)))
            {
                if (string.Compare(t1.ToString(), type, true) == 0)
                {
                    return t1;
                }
            }

            return BackupType.Undefined;
        }

        /// <summary>
        /// Before we do anything with file system, we need to make sure there is a directory present for us.
        /// </summary>
        /// <param name="filePath">Full directory path</param>
        public void CreatePath(string filePath)
        {
            // A creation failure is passed to DispatchError under the key
            // "ErrUnableToFindBackupPath" rather than rethrown here.
            if (!Directory.Exists(filePath))
            {
                try
                {
                    Directory.CreateDirectory(filePath);
                }
                catch (Exception ex)
                {
                    /// Report error to party.

                    ExceptionManagement.DMExceptionMgr.DispatchError(
                        "ErrUnableToFindBackupPath", ex, true);
                }
            }
        }

        /// <summary>
        /// DIRECT DATABASE OPERATION. Generates the SQL cmd
        /// </summary>
        public bool CreateFullDBBackupCmd(string databaseName, string filePath,
            string userId, out string cmd)
        {
            // Shrink runs right away, while the script is being built. The script also shrinks
            // again when it runs later. The method always returns true.
            cmd = string.Empty;
            /// Make sure the directory exists
            CreatePath(filePath);

            /// make sure the log and compress fragments in database
            DBMaintenance.Instance.Shrink();

            // The script always runs in IVISDM and backs up IVISDM; databaseName only names the
            // files the script shrinks.
            cmd = "USE IVISDM; ";

            cmd += "BEGIN TRY  ";
            // The file name is built from parts of the current server time.
            cmd += " declare @curTime datetime = CURRENT_TIMESTAMP; ";
            cmd += " declare @year nvarchar(4) = datepart(year, @curtime); ";
            cmd += " declare @month nvarchar(3) = LEFT(datename(MM, @curTime),3); ";
            cmd += " declare @day nvarchar(2) =  cast(datepart(day,  @curTime) as nvarchar);  ";
            cmd += " declare @hour nvarchar(2) =  cast(datepart(hour,  @curTime) as nvarchar); ";
            cmd += " declare @min nvarchar(2) =  cast(datepart(minute,  @curTime) as nvarchar); ";
            cmd += " declare @sec nvarchar(2) =  cast(datepart(second,  @curTime) as nvarchar); ";
            // Only the time parts get a leading zero, so the time is always six digits but the day
            // may be one digit. For example, 9:05:07 on day 3 of March gives
            // "BACKUP_IVISDM_FULL_MAR_3_<year>_090507.BAK" after upper().
            cmd += "	if(len(@hour) = 1) set @hour = '0' + @hour; ";
            cmd += "	if(len(@min) = 1)  set @min= '0' + @min; ";
            cmd += "	if(len(@sec) = 1)  set @sec= '0' + @sec; ";
            cmd += " declare @fileName nvarchar(50) = @month + '_' + @day + '_' + @year + '_' + @hour+@min+@sec + '.bak';";
            cmd += " set @fileName =  'BACKUP_IVISDM_FULL_' + upper(@fileName); ";
            // The C# "\\" puts one backslash between filePath and the file name. Quotes in
            // filePath are doubled.
            cmd += String.Format(" declare @path nvarchar(max) = '{0}\\'+@fileName; ", SqlLiteral(filePath));
            /// compression
            cmd += String.Format("ALTER DATABASE [{0}] SET RECOVERY SIMPLE WITH NO_WAIT;  ", SqlIdentifier(databaseName));
            // The shrink targets the logical files "<databaseName>_log" and "<databaseName>",
            // between a switch to simple recovery and a switch back to full.
            cmd += String.Format("DBCC SHRINKFILE('{0}_log', 0, TRUNCATEONLY); ", SqlLiteral(databaseName));
            cmd += String.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY); ", SqlLiteral(databaseName));
            cmd += String.Format("ALTER DATABASE [{0}] SET RECOVERY FULL WITH NO_WAIT; ", SqlIdentifier(databaseName));

            // WITH INIT overwrites any backup sets already in that file instead of adding to them.
            cmd += " BACKUP DATABASE IVISDM TO DISK = @path WITH INIT; ";
            // The success row puts userId in both userid and objectid, and sets isException and
            // acked to 0.
            cmd += " insert into[IVISDM].[dbo].[APOCDMAuditTrail] ";
            cmd += " (FunctionType, userid, objectname, objectid, eventname, devicepkid, detail, sptransferred, isException, ";
            cmd += " ExceptionPkid, acked, CreateTime, SequenceNum) ";
            cmd += String.Format(" values ('Backup', '{0}',  'IVISDM', '{0}', 'BackupFull', NULL, 'Status: Success.  File:'+@fileName+ ' created.', 0, 0, null, 0, SYSDATETIMEOFFSET(), newid()) ", SqlLiteral(userId));
            cmd += "END TRY ";
            cmd += "BEGIN CATCH ";
            // The failure message is 49 characters, so it fits nvarchar(50). The catch row differs
            // from the success row only in this detail and acked = 1.
            cmd += " declare @errorFullDesc nvarchar(50) = 'Status: Failed. Please check DB Maintenance page.'; ";
            cmd += " insert into[IVISDM].[dbo].[APOCDMAuditTrail] ";
            cmd += " (FunctionType, userid, objectname, objectid, eventname, devicepkid, detail, sptransferred, isException, ";
            cmd += " ExceptionPkid, acked, CreateTime, SequenceNum) ";
            cmd += String.Format(" values ('Backup', '{0}',  'IVISDM', '{0}', 'BackupFull', NULL,@errorFullDesc, 0, 0, null, 1, SYSDATETIMEOFFSET(), newid()); ", SqlLiteral(userId));
            // The rethrow passes the original error on after the audit row is written, so whatever
            // runs the script sees it fail.
            cmd += " throw; ";
            cmd += "END CATCH ";

            return true;
        }

        /// <summary>
        /// DIRECT DATABASE OPERATION. Generates the SQL cmd
        /// </summary>
        public bool CreateDifferentialDBBackupCmd(string databaseName, string filePath,
            string userId, out string cmd)
        {
            // Works like the full-backup builder. The differences are the "DIFFERENTIAL" file
            // prefix, WITH DIFFERENTIAL and the BackupDifferential event name.
            cmd = string.Empty;
            /// Make sure the directory exists
            CreatePath(filePath);

            /// make sure the log and compress fragments in database
            DBMaintenance.Instance.Shrink();

            cmd = "USE IVISDM; ";

            cmd += "BEGIN TRY  ";
            cmd += " declare @curTime datetime = CURRENT_TIMESTAMP; ";
            cmd += " declare @year nvarchar(4) = datepart(year, @curtime); ";
            cmd += " declare @month nvarchar(3) = LEFT(datename(MM, @curTime),3); ";
            cmd += " declare @day nvarchar(2) =  cast(datepart(day,  @curTime) as nvarchar);  ";
            cmd += " declare @hour nvarchar(2) =  cast(datepart(hour,  @curTime) as nvarchar); ";
            cmd += " declare @min nvarchar(2) =  cast(datepart(minute,  @curTime) as nvarchar); ";
            cmd += " declare @sec nvarchar(2) =  cast(datepart(second,  @curTime) as nvarchar); ";
            cmd += "	if(len(@hour) = 1) set @hour = '0' + @hour; ";
            cmd += "	if(len(@min) = 1)  set @min= '0' + @min; ";
            cmd += "	if(len(@sec) = 1)  set @sec= '0' + @sec; ";
            cmd += " declare @fileName nvarchar(50) = @month + '_' + @day + '_' + @year + '_' + @hour+@min+@sec + '.bak';";
            cmd += " set @fileName =  'BACKUP_IVISDM_DIFFERENTIAL_' + upper(@fileName); ";
            cmd += String.Format(" declare @path nvarchar(max) = '{0}\\'+@fileName; ", SqlLiteral(filePath));
            /// compression
            cmd += String.Format("ALTER DATABASE [{0}] SET RECOVERY SIMPLE WITH NO_WAIT;  ", SqlIdentifier(databaseName));
            cmd += String.Format("DBCC SHRINKFILE('{0}_log', 0, TRUNCATEONLY); ", SqlLiteral(databaseName));
            cmd += String.Format("DBCC SHRINKFILE('{0}', 0, TRUNCATEONLY); ", SqlLiteral(databaseName));
            cmd += String.Format("ALTER DATABASE [{0}] SET RECOVERY FULL WITH NO_WAIT; ", SqlIdentifier(databaseName));

            // Without INIT, a new backup set is added to the end if the file already exists. SQL
            // Server needs an earlier full backup of the database for this to succeed.
            cmd += " BACKUP DATABASE IVISDM TO DISK = @path WITH DIFFERENTIAL; ";

            cmd += " insert into[IVISDM].[dbo].[APOCDMAuditTrail] ";
            cmd += " (FunctionType, userid, objectname, objectid, eventname, devicepkid, detail, sptransferred, isException, ";
            cmd += " ExceptionPkid, acked, CreateTime, SequenceNum) ";
            cmd += String.Format(" values ('Backup', '{0}',  'IVISDM', '{0}', 'BackupDifferential', NULL, 'Status: Success. File:'+@fileName+ ' created.', 0, 0, null, 0, SYSDATETIMEOFFSET(), newid()) ", SqlLiteral(userId));
            cmd += "END TRY ";
            cmd += "BEGIN CATCH ";
                cmd += " declare @errorFullDesc nvarchar(50) = 'Status: Failed. Please check DB Maintenance page.'; ";
                cmd += " insert into[IVISDM].[dbo].[APOCDMAuditTrail] ";
                cmd += " (FunctionType, userid, objectname, objectid, eventname, devicepkid, detail, sptransferred, isException, ";
                cmd += " ExceptionPkid, acked, CreateTime, SequenceNum) ";
                // The catch path writes the same failure row as the full backup, with acked = 1,
                // then rethrows.
                cmd += String.Format(" values ('Backup', '{0}',  'IVISDM', '{0}', 'BackupDifferential', NULL,@errorFullDesc, 0, 0, null, 1, SYSDATETIMEOFFSET(),newid()); ", SqlLiteral(userId));
                cmd += " throw; ";
            cmd += "END CATCH ";

            return true;
        }

        /// <summary>
        /// Any type other than Full or Differential, Undefined included, returns false and leaves
        /// cmd empty. userId defaults to "admin".
        /// </summary>
        public bool CreateDBBackupCmd(BackupType backupType, string targetDatabase,
            string filePath, out string cmd, string userId = "admin")
        {
            cmd = string.Empty;

            switch (backupType)
            {
                case BackupType.Full:
                    {
                        if (!CreateFullDBBackupCmd(targetDatabase, filePath, userId, out cmd))
                        {
                            return false;
                        }
                    }
                    break;

                case BackupType.Differential:
                    {
                        if (!CreateDifferentialDBBackupCmd(targetDatabase, filePath, userId, out cmd))
                        {
                            return false;
                        }
                    }
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Shrinks the database, picks new job and schedule names, and builds the backup script for
        /// backupDirPath. It then adds the script as a T-SQL Agent job and attaches it to a new
        /// one-time schedule.
        /// </summary>
        public void ScheduleBackupDBImmediate(BackupType backupType, string targetDatabase,
            string backupDirPath, string userId)
        {
            string cmdStr = string.Empty;
            string jobName = string.Empty;
            string tempFileName = string.Empty;
            string scheduleName = string.Empty;

            /// Make sure database is compressed
            DBMaintenance.Instance.Shrink();

            // The names are generated again only while all three checks hold: the path exists, the
            // job name is taken and the schedule name is taken. jobName combines the backup folder
            // with tempFileName, which is empty here.
            do
            {
                // This sets the static DatabaseJobName, which is also the name the job is added
                // and assigned under.
                DatabaseJobName = string.Format(@"BACKUP_{0}_{1}_{2}", targetDatabase, backupType.ToString().ToUpper(), Scheduling.Utility.GenerateUniqueNameTimeStamp());
                jobName = BackupAndRestore.Utility.TryGetBackupDirFolder() + @"\" + tempFileName;
                scheduleName = string.Format(@"AUTO_SCHD_BACKUP_{0}_{1}_{2}", targetDatabase, backupType.ToString().ToUpper(), Scheduling.Utility.GenerateUniqueNameTimeStamp());
            }
            while (File.Exists(jobName) &&
                   (Scheduling.DBScheduler.Instance.HasExistingJob(DatabaseJobName) &&
                    Scheduling.DBScheduler.Instance.HasExistingJobSchedule(scheduleName)
                   )
                  );

            /// make sure directory is out there
            CreatePath(BackupAndRestore.Utility.TryGetBackupDirFolder());

            /// build the backup command
            if (!CreateDBBackupCmd(backupType, targetDatabase, backupDirPath,
                    out cmdStr, userId))
            {
                // The backup-script builders always return true, so only a type they don't handle,
                // such as Undefined, reaches this throw.
                throw new Exception("Unable to create restore schedule cmd");
            }

            /// Add into Scheduler
            Scheduling.DBScheduler.Instance.AddJob(DatabaseJobName, cmdStr,
                                                   AgentSubSystem.TransactSql, Scheduling.EnumJobCategory.Backup);

            /// Create a one-time schedule
            // The start time is one minute from now, on the date it falls on (at 23:59:30 that is
            // 00:00:30 tomorrow).
            DateTime startTime = DateTime.Now.AddMinutes(1);
            // The date and the time of day go to the scheduler separately, seconds included. The
            // returned id is used to attach the job.
            int scheduleId = Scheduling.DBScheduler.Instance.CreateOneTimeJobSchedule(
                scheduleName, new DateTime(startTime.Year, startTime.Month, startTime.Day), new TimeSpan(startTime.Hour, startTime.Minute, startTime.Second));

            /// Now we want it to happen right away!
            Scheduling.DBScheduler.Instance.AssignJobToSchedule(DatabaseJobName, scheduleId);
        }

        /// <summary>
        /// DIRECT DATABASE OPERATION
        /// </summary>
        public void BackupImmediately(BackupType backupType, string targetDatabase, string backupDirPath)
        {
            // The start time is recorded before validation, so both the failure row and
            // BackupCompleted can use it.
            JobStartDateTime = DateTime.Now;


            // Undefined is rejected before any files or SMO objects are touched.
            if (backupType == BackupType.Undefined)
            {
                throw new Exception("Backup type is undefined.");
            }

            /// reset the progress
            PercentageCompleted = 0;

            /// create a backup
            Backup dbBackup = new Backup();

            /// database backup
            dbBackup.Action = BackupActionType.Database;

            /// target database
            dbBackup.Database = targetDatabase;

            try
            {
                /// Make sure the directory exists
                CreatePath(backupDirPath);

                /// create file name
                string fileName = string.Empty;
                string tempFileName = string.Empty;


                // Generates names until none is taken on disk, e.g.
                // "<dir>\IVISDM_FULL_<stamp>.BAK". The "IVISDM_" prefix is used whatever
                // targetDatabase is.
                do
                {
                    DatabaseJobName = string.Format("IVISDM_{0}_{1}", backupType.ToString().ToUpper(), Scheduling.Utility.GenerateUniqueNameTimeStamp());
                    fileName = backupDirPath + @"\" + string.Format("{0}.BAK", DatabaseJobName);
                }
                while (File.Exists(fileName));
     
                // A differential backup goes ahead only if a full backup of the database is found
                // in backupDirPath.
                if (backupType == BackupType.Differential)
                {
                    /// Make sure the latest full dump is there
                    if (!BackupAndRestore.Utility.FindAbsoluteLastFullBackup(
                        targetDatabase, backupDirPath, out tempFileName))
                    {
                        throw new Exception("Was not able to find a previous Full Backup. " +
                            "Please create a new Full Backup first before creating a Differential Backup.");
                    }
                }

                /// add device 
                dbBackup.Devices.AddDevice(fileName, DeviceType.File);

                /// --------------------------------------------
                string conn =
                    ConnProfileMgr.DBConnectionStringLookUp(
                                    "ApplicationServices");
                // The backup runs on a new SMO server with its own connection. _server still
                // supplies the server name for the history row.
                SqlConnection sqlCon = new SqlConnection(conn);
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(
                        new ServerConnection(sqlCon));
                /// ---------------------------------------------

                /// Tell SQL to backup without stepping on log
                dbBackup.NoRecovery = false;

                /// set the event percentage completion
                dbBackup.PercentComplete += new PercentCompleteEventHandler(
                    CompletionStatus);

                /// is called complete
                dbBackup.Complete += new ServerMessageEventHandler(BackupCompleted);

                /// If its differential, then we want incremental backup
                dbBackup.Incremental = (backupType == BackupType.Full) ? false : true;

                /// do the sql backup.
                /// if failure, it will throw an exception. Letting the upper level code
                /// catch the exception.
                dbBackup.SqlBackup(server);
            }
            catch (Exception ex)
            {
                TimeSpan tt;
                // Only the time of day of the start is kept, e.g. a 14:03:27 start becomes a
                // 14:03:27 span.
                tt = new TimeSpan(JobStartDateTime.Hour, JobStartDateTime.Minute,
                    JobStartDateTime.Second);

                // runDateTime is the moment of failure, and the step message carries the
                // exception's stack trace.
                AddEntryToHistory(DatabaseJobName, "ON-DEMAND", JobDuration, DateTime.Now, tt,
                    _server.Name, ex.StackTrace.ToString(), "FAILED", @"On-Demand Database Creation Failed.");

                // The same exception object goes to the caller once the history row is saved.
                throw ex;
            }
        }

        private static void CompletionStatus(object sender, PercentCompleteEventArgs args)
        {
            // Stores SMO's latest percent, so callers read progress through the static property.
            PercentageCompleted = args.Percent;
        }

        private static void BackupCompleted(object sender, ServerMessageEventArgs args)
        {
            Backup bckup = (Backup)sender;

            /// Create an DTO entry into database, adding to planner history
            JobDuration = DateTime.Now - JobStartDateTime;

            string jobDurationInSeconds = JobDuration.TotalSeconds.ToString();
            TimeSpan tt;
            tt = new TimeSpan(JobStartDateTime.Hour, JobStartDateTime.Minute,
                JobStartDateTime.Second);

            // The success row uses the same category, run time and server name as the failure row
            // in BackupImmediately.
            AddEntryToHistory(DatabaseJobName, "ON-DEMAND", JobDuration, DateTime.Now, tt,
                _server.Name, "On-Demand Database Created Successfully.", "SUCCESS", @"Job completed successfully.");
        }

        /// <summary>
        /// Insert into TORRELIXBackupHistory entry
        /// </summary>
        /// <param name="jobName">Job name</param>
        /// <param name="category">job category</param>
        /// <param name="duration">Duration in seconds the job lasted</param>
        /// <param name="runDateTime">the date the job started</param>
        /// <param name="runTime">the time of day the job started</param>
        /// <param name="serverName">database server that attempted</param>
        /// <param name="step1Message">The error message</param>
        /// <param name="status">Maps to planner history status: Success, Failed, Cancelled,
        /// Pending</param>
        /// <param name="runOutcome">One-liner if the job successfully completed or failed</param>
        private static void AddEntryToHistory(string jobName,
                                              string category,
                                              TimeSpan duration,
                                              DateTime runDateTime,
                                              TimeSpan runTime,
                                              string serverName,
                                              string step1Message,
                                              string status,
                                              string runOutcome)
        {
            // Each call opens its own entity context, adds one history row, saves it and disposes
            // the context. An error from SaveChanges goes to the caller.
            using (var db = new Scheduling.IVISDM_BCKUP_RESTORE_MGREntities())
            {
                Scheduling.APOCDMDBackupHistory entry = new Scheduling.APOCDMDBackupHistory();
                entry.CategoryName = category;
                entry.Duration = duration;
                entry.JobName = jobName;
                entry.Status = status;
                entry.RunOutCome = runOutcome;
                entry.RunDateTime = runDateTime;
                entry.RunTime = runTime;
                entry.ServerName = serverName;
                entry.Step1Message = step1Message;

                db.APOCDMDBackupHistories.AddObject(entry);
                db.SaveChanges();
            }
        }
    }
}
