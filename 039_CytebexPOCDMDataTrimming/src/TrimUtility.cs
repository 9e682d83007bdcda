/*
 * Plans and watches the trimming of test data. Read-only helpers query TestRecordDO and
 * TablePartitionDO for date bounds, counts and IDs, and read the trimming settings. ExecuteTrim
 * builds a SQL Server Agent job that first takes a full backup and then runs DM.DataTrimApp.exe
 * with a date range and user, set to start one minute later. ExecuteTrim stamps the static
 * _dtStartTrimming when it finishes. IsTrimmingInProgress reads that stamp along with the process
 * list and the Agent job state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.OS;
using static Cytebex.POC.Framework.Extensions;
namespace Cytebex.POC.DM.DataTrimming {
    public class TrimUtility {
        /// <summary>
        /// DateTime.MinValue until ExecuteTrim runs in this process, so the time-window check in
        /// IsTrimmingInProgress stays false before then.
        /// </summary>
        static DateTime _dtStartTrimming = DateTime.MinValue;


        /// <summary>
        /// With partitions present, returns the day after the latest partition end, e.g. an end of
        /// March 31 gives April 1. Otherwise it returns the earliest test end time, or
        /// DateTime.MinValue when both tables are empty.
        /// </summary>
        public static DateTime GetStartTrimDate() {
            var dataAccessor = new DataAccessor();

            //Get the latest partition end date from TablePartitionDO
            DateTime lastestPartitionEndDT = dataAccessor.LoadQuery<TablePartitionDO>().Max(t => t.TestTimeEnd).GetValueOrDefault();

            //If there is an existing partition start trim from last partition date + 1
            if (lastestPartitionEndDT != DateTime.MinValue) {
                return lastestPartitionEndDT.AddDays(1);
            }
            //Else start trim from Test min start date 
            else {

                // GetValueOrDefault on an empty result gives a default DateTimeOffset, whose
                // DateTime is DateTime.MinValue. The offset is dropped, so the clock time is kept
                // as stored.
                DateTime minTestMeasureEndDt = dataAccessor.LoadQuery<TestRecordDO>().Min(t => t.MeasureEndTime).GetValueOrDefault().DateTime;
                return minTestMeasureEndDt;

            }
        }

        public static DateTime GetMinMeasureEndTime() {
            var dataAccessor = new DataAccessor();

            return dataAccessor.LoadQuery<TestRecordDO>().Min(t => t.MeasureEndTime).GetValueOrDefault().DateTime;
        }

        public static DateTime GetMaxMeasureEndTime() {
            var dataAccessor = new DataAccessor();

            return dataAccessor.LoadQuery<TestRecordDO>().Max(t => t.MeasureEndTime).GetValueOrDefault().DateTime;
        }

        /// <summary>
        /// The lower bound is inclusive.
        /// </summary>
        public static int GetTotalTestRecordCount(DateTime startDT) {

            using (var dataAccessor = new DataAccessor()) {

                return dataAccessor.LoadQuery<TestRecordDO>().Where(t => t.MeasureEndTime >= startDT).Count();

            }
        }

        /// <summary>
        /// Both bounds are inclusive, so a record ending exactly at endDT is counted.
        /// </summary>
        public static int GetTotalTestRecordCount(DateTime startDT, DateTime endDT) {

            using (var dataAccessor = new DataAccessor()) {

                return dataAccessor.LoadQuery<TestRecordDO>().Where(t => t.MeasureEndTime >= startDT && t.MeasureEndTime <= endDT).Count();

            }
        }

        public static int GetTotalTestRecordCount() {

            using (var dataAccessor = new DataAccessor()) {

                return dataAccessor.LoadQuery<TestRecordDO>().Count();

            }
        }

        /// <summary>
        /// Counts calendar months between the oldest and newest test end times, ignoring the day of
        /// the month.
        /// </summary>
        public static int GetTotalMonthsCurrentlyRetainedForTestRecords() {
            var dataAccessor = new DataAccessor();
            // The .Value calls below need at least one record; an empty table returns 0 instead.
            if (GetTotalTestRecordCount() == 0) {
                return 0;
            }

            DateTime minTestDt = dataAccessor.LoadQuery<TestRecordDO>().Min(c => c.MeasureEndTime).Value.DateTime;
            DateTime maxTestDt = dataAccessor.LoadQuery<TestRecordDO>().Max(c => c.MeasureEndTime).Value.DateTime;
            return GetMonthsBetween2Dates(minTestDt, maxTestDt);
        }

        public static bool IsTrimmingEnabled() {
            using (DataAccessor dataAccessor = DataAccessor.GetInstance()) {
                bool trimmingEnabled = false;

                // The setting name is matched case-insensitively. Only the exact value "1" turns
                // trimming on, so "true" or " 1" leave it off, and a missing row also means off.
                SysConfigValueDO trimmingEnabledConfig = dataAccessor.LoadQuery<SysConfigValueDO>()
                    .Where(s => string.Compare(s.Name, 
                        "TrimmingEnabled", true) == 0)
                        .FirstOrDefault();

                if (trimmingEnabledConfig == null) {
                    return trimmingEnabled;
                }

                trimmingEnabled =  trimmingEnabledConfig.Value == "1" ? true :  false;

                return trimmingEnabled;

            }
        }

        /// <summary>
        /// Reports true if any of three checks hits, tested in order: a trim was scheduled from
        /// this process within the last 75 seconds, the trim executable is running, or a queued
        /// trimming job's first step is in progress. Any exception makes it report false.
        /// </summary>
        public static bool IsTrimmingInProgress() {
            bool isTrimmingInProgress = false;

            try {

                // Covers the gap before the job starts. ExecuteTrim schedules the job one minute
                // ahead, so a stamp at 10:00:00 keeps this true until 10:01:15.
                if (DateTime.Now <= _dtStartTrimming.AddMinutes(1).AddSeconds(15)) {
                    return true;
                }

                if (Cytebex.POC.Common.Utilities.OS.App.IsRunning("DM.DataTrimApp")) {
                    return true;
                }

                Microsoft.SqlServer.Management.Smo.Agent.Job job = new Microsoft.SqlServer.Management.Smo.Agent.Job();


                if (DBScheduler.Instance.HasExistingScheduledJobsInQueue(EnumJobCategory.Trimming, out job)) {
                    // In jobs built by ExecuteTrim, step 0 is the backup step.
                    var jobStep = job.JobSteps[0];
                    if (jobStep.LastRunOutcome == Microsoft.SqlServer.Management.Smo.Agent.CompletionResult.InProgress) {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ) {
                isTrimmingInProgress = false;
            }

            return isTrimmingInProgress;

        }

        /// <summary>
        /// Create Partition Schemas for Calendar Year
        /// </summary>
        /// <param name="year"></param>
        public static void CreatePartitionSchemasForCalendarYr(int year, string targetDb, string dbOwner) {

            // The loop below runs this many times, i = 1 to 4.
            int months = 4; // How often would we like to create partition schema;
            DateTime dtStart = new DateTime(year, 1, 1).AtStartOfDay();
            List<string> schemaNames = new List<string>();
            schemaNames.Add("TORRELIXTestItemFlag");
            schemaNames.Add("TORRELIXTestItem");
            schemaNames.Add("APOCDMCriticalNotification");
            schemaNames.Add("TORRELIXExtraItem");
            schemaNames.Add("TORRELIXRecordTransfer");
            schemaNames.Add("TORRELIXRepeatRecordSet");
            schemaNames.Add("TORRELIXTestAnnotation");
            schemaNames.Add("TORRELIXTestRecordByLabelUI");
            schemaNames.Add("TORRELIXTestRecordFlag");
            schemaNames.Add("TORRELIXTestRecordInfo");
            schemaNames.Add("TORRELIXTestRecord");
            schemaNames.Add("APOCDMAuditTrail");



            // Each pass asks TrimCommands for the next schema index and names the schema targetDb
            // plus that index. For example, targetDb "IVISDM" and index 3 give "IVISDM3".
            for (int i = 1; i < months + 1; i++) {
                DateTime dtEnd = dtStart.AddMonths(i * months).AtEndOfDay();

                int nextSchemaIndex = TrimCommands.GetNextIVISDMSchemaIndexCmd(targetDb);
                string dbSchema = string.Format("{0}{1}", targetDb, nextSchemaIndex);

                // A schema is created only when none with that name exists for dbOwner, so repeat
                // runs do not fail on an existing name.
                if (!TrimCommands.HasExistingSchema(dbSchema, dbOwner)) {
                    TrimCommands.CreateDBSchema(dbSchema, dbOwner);
                }

            }
        }

        /// <summary>
        /// Get all of the ids for the TestRecords that need to be trimmed
        /// </summary>
        /// <param name="startDt"></param>
        /// <param name="endDt"></param>
        /// <returns></returns>
        public static List<long> GetTestRecordsThatNeedtoBeTrimmed(DateTime startDt, DateTime endDt) {
            // Both bounds are inclusive. Whole rows are loaded and only their IDs are copied out;
            // no match gives an empty list.
            List<long> testRecordIds = new List<long>();
            using (DataAccessor dataAccessor = new DataAccessor()) {
                List<TestRecordDO> testRecords = dataAccessor.LoadQuery<TestRecordDO>()
                    .Where(c => c.MeasureEndTime >= startDt && c.MeasureEndTime <= endDt).ToList();
                foreach (var item in testRecords)
                    testRecordIds.Add(item.ID);
            }
            return testRecordIds;
        }

        public static double GetDaysBetween2Dates(DateTime startDT, DateTime endDT) {
            // Fractional and signed: noon to the next midnight gives 0.5, and an end before the
            // start gives a negative value.
            return (endDT - startDT).TotalDays;
        }

        public static int GetMonthsBetween2Dates(DateTime startDT, DateTime endDT) {
            // Days are ignored. A start in month 11 and an end in month 2 of the next year give 1
            // * 12 + (2 - 11) = 3, while the 31st to the 1st of the next month gives 1.
            return (endDT.Year - startDT.Year) * 12 + (endDT.Month - startDT.Month);
        }

        /// <summary>
        /// Returns 0 when the setting is missing. int.Parse throws on a non-numeric value.
        /// </summary>
        public static int GetTrimmingSize() {
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
            if (appCacheMgr.GetSysConfigItemValue("TrimmingSize") != null) {
                return int.Parse( appCacheMgr.GetSysConfigItemValue("TrimmingSize").ToString() );
            }

            return 0;
        }

        public static int GetTrimmingRetentionSize() {
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
            if (appCacheMgr.GetSysConfigItemValue("RetentionSize") != null) {
                return int.Parse(appCacheMgr.GetSysConfigItemValue("RetentionSize").ToString());
            }

            return 0;
        }


        /// <summary>
        /// Loads every partition and scans them in memory; the first range that holds the time
        /// wins, with inclusive bounds. A partition with a null bound never matches. On false,
        /// partitionId is left at long.MinValue.
        /// </summary>
        public static bool ExistsPartitionForTestMeasureEndTime(DateTime testMeasureEndTime, out long partitionId) {
            using (DataAccessor dataAccessor = new DataAccessor()) {
                partitionId = long.MinValue;

                List<TablePartitionDO> lstPartitions = dataAccessor.LoadQuery<TablePartitionDO>().ToList();
                foreach (TablePartitionDO insPartition in lstPartitions) {
                    if (testMeasureEndTime >= insPartition.TestTimeStart && testMeasureEndTime <= insPartition.TestTimeEnd) {
                        partitionId = insPartition.ID;
                        return true;
                    }

                }

            }

            return false;
        }

        public static void Execute(Expression<Action> apiCallExp) {
            var start = DateTime.Now;
            // The expression body must be a method call; any other body makes this cast throw
            // before anything is logged.
            var methodName = ((MethodCallExpression)apiCallExp.Body).Method.Name;
            var action = apiCallExp.Compile();
            LogMgr.Instance.LogInfo(String.Format("Action: {0} started", methodName));
            try {
                action();
            }
            catch (Exception ex) {
                LogMgr.Instance.LogError(ex);
                // The bare throw rethrows with the original stack. The finally block still logs
                // the duration for failed calls.
                throw;
            }
            finally {
                var end = DateTime.Now;
                var Duration = (end - start).TotalSeconds;
                LogMgr.Instance.LogInfo(String.Format("Action: {0} Duration: {1} seconds", methodName, Duration.ToString()));
            }
        }

        public static void ExecuteTrim(DateTime startDT, DateTime endDT, string userId = "admin") {
            var dtStart = DateTime.Now;

            // Mono reads no machine-wide variables; there the setting comes from the process environment.
            string trimAppExePath = Environment.GetEnvironmentVariable("TrimAppEXE_Path", EnvironmentVariableTarget.Machine) ?? Environment.GetEnvironmentVariable("TrimAppEXE_Path");
            // If the variable is unset in both places, the null path concatenates as empty and
            // gives "\DM.DataTrimApp.exe".
            string fileName = trimAppExePath + "\\DM.DataTrimApp.exe";

            string jobName = string.Empty;
            string jobScheduleTrimName = string.Empty;
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();


            //ensure this unique job does not exist
            do {
                // Names are regenerated only while both the job name and the schedule name already
                // exist.
                jobName = string.Format("TRIM_{0}_{1}", "IVISDM", Scheduling.Utility.GenerateUniqueNameTimeStamp());

                jobScheduleTrimName = string.Format("AUTO_SCHD_TRIM_{0}_{1}", "IVISDM", Scheduling.Utility.GenerateUniqueNameTimeStamp());

            } while (DBScheduler.Instance.HasExistingJob(jobName) && DBScheduler.Instance.HasExistingJobSchedule(jobScheduleTrimName));

            //Backup the IVISDM DB first
            string dbBackupPath = appCacheMgr.GetSysConfigItemValue("DBBackupPath").ToString();
            string sqlCmdBackup = string.Empty;
            DMBackup.Instance.CreateFullDBBackupCmd("IVISDM",dbBackupPath,"admin", out sqlCmdBackup);
 
            // The Trimming category is what HasExistingScheduledJobsInQueue looks for in
            // IsTrimmingInProgress.
            Microsoft.SqlServer.Management.Smo.Agent.Job job = DBScheduler.Instance.AddJob(jobName, EnumJobCategory.Trimming);


            // Runs first. A failed backup quits the job, so the trim step never runs without a
            // backup.
            Microsoft.SqlServer.Management.Smo.Agent.JobStep backupStep = new Microsoft.SqlServer.Management.Smo.Agent.JobStep(job, "Create_IVISDM_DB_Full_Backup_Before_Trim") {
                Command = sqlCmdBackup,
                SubSystem = Microsoft.SqlServer.Management.Smo.Agent.AgentSubSystem.TransactSql,
                OnSuccessAction = Microsoft.SqlServer.Management.Smo.Agent.StepCompletionAction.GoToNextStep,
                OnFailAction = Microsoft.SqlServer.Management.Smo.Agent.StepCompletionAction.QuitWithFailure
            };
            backupStep.Create();

            // Double quotes are removed so the user ID cannot close its quoted argument on the
            // command line.
            string safeUserId = (userId ?? string.Empty).Replace("\"", string.Empty);
            // startDT and endDT are written with the current culture's default DateTime format, so
            // DM.DataTrimApp must parse that same format.
            Microsoft.SqlServer.Management.Smo.Agent.JobStep jsTrim = new Microsoft.SqlServer.Management.Smo.Agent.JobStep(job, "Create_IVISDM_Trim") {
                Command = string.Format("{0} \"{1}\"  \"{2}\"   \"{3}\" ", fileName, startDT, endDT, safeUserId),
                SubSystem = Microsoft.SqlServer.Management.Smo.Agent.AgentSubSystem.CmdExec,
                OnFailAction = Microsoft.SqlServer.Management.Smo.Agent.StepCompletionAction.QuitWithFailure
            };
            jsTrim.Create();


            // One minute after this method began, not after the job was built, so slow earlier
            // steps shorten the lead time.
            DateTime scheduleStart = dtStart.AddMinutes(1);
            // The schedule takes the date and the time of day separately, with seconds kept.
            int jobSchId = DBScheduler.Instance.CreateOneTimeJobSchedule(jobScheduleTrimName, scheduleStart.Date, new TimeSpan(scheduleStart.Hour, scheduleStart.Minute, scheduleStart.Second));

            DBScheduler.Instance.AssignJobToSchedule(jobName, jobSchId);

            // Starts the 75-second window that IsTrimmingInProgress checks.
            _dtStartTrimming = DateTime.Now; 

        }
    }
}
