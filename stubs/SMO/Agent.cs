// Stand-in for Microsoft.SqlServer.Management.Smo.Agent and for SQL Server Agent itself (a host
// program): jobs, steps, categories and schedules are kept in tables of the SQL Server stand-in's
// msdb (sysjobs, sysjobsteps, syscategories, sysschedules, sysjobschedules, sysjobhistory). A
// timer in the process that uses a JobServer runs the jobs whose schedule is due: T-SQL steps on
// the stand-in, command-line steps as processes, each run written to sysjobhistory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo.Agent
{
    public enum FrequencyTypes { Unknown = 0, OneTime = 1, Daily = 4, Weekly = 8, Monthly = 16, MonthlyRelative = 32, AutoStart = 64, OnIdle = 128 }
    public enum FrequencySubDayTypes { Unknown = 0, Once = 1, Second = 2, Minute = 4, Hour = 8 }
    public enum FrequencyRelativeIntervals { First = 1, Second = 2, Third = 4, Fourth = 8, Last = 16 }
    public enum WeekDays { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, WeekDays = 62, WeekEnds = 65, EveryDay = 127 }
    public enum MonthlyRelativeWeekDays { Sunday = 1, Monday = 2, Tuesday = 3, Wednesday = 4, Thursday = 5, Friday = 6, Saturday = 7, Day = 8, Weekday = 9, WeekendDay = 10 }
    public enum AgentSubSystem { TransactSql = 1, ActiveScripting = 2, CmdExec = 3 }
    public enum StepCompletionAction { QuitWithSuccess = 1, QuitWithFailure = 2, GoToNextStep = 3, GoToStep = 4 }
    public enum CompletionResult { Failed = 0, Succeeded = 1, Retry = 2, Cancelled = 3, InProgress = 4, Unknown = 5 }
    public enum JobExecutionStatus { Executing = 1, WaitingForWorkerThread = 2, BetweenRetries = 3, Idle = 4, Suspended = 5, WaitingForStepToFinish = 6, PerformingCompletionAction = 7 }

    public class JobServer
    {
        private static readonly object _lock = new object();
        private static Timer _agent;

        /// <summary>
        /// The first JobServer made in the process starts one shared timer that first fires after
        /// 15 seconds and then every 20 seconds to run due jobs. SMO's JobServer starts nothing of
        /// the kind, since SQL Server Agent runs jobs there as a service.
        /// </summary>
        internal JobServer(Server parent)
        {
            Parent = parent;
            // The msdb tables are made by Database/msdb.sql.
            lock (_lock)
                if (_agent == null) _agent = new Timer(s => RunDueJobs(), null, 15000, 20000);
        }

        public Server Parent { get; private set; }
        /// <summary>
        /// Every read builds a new JobCollection, and so queries sysjobs again, where SMO keeps one
        /// Jobs collection on the JobServer and updates it only on Refresh.
        /// </summary>
        public JobCollection Jobs { get { return new JobCollection(this); } }
        public JobScheduleCollection SharedSchedules { get { return new JobScheduleCollection(this, null); } }
        public JobCategoryCollection JobCategories { get { return new JobCategoryCollection(this); } }

        internal int Execute(string sql, params object[] args) { return Parent.ConnectionContext.Execute("msdb", sql, args); }

        internal DataTable Query(string sql, params object[] args)
        {
            var table = new DataTable();
            using (var conn = Parent.ConnectionContext.Open("msdb"))
            using (var cmd = Parent.ConnectionContext.Command(conn, sql, args))
                new SqlDataAdapter(cmd).Fill(table);
            return table;
        }

        internal static int DateInt(DateTime d) { return d.Year * 10000 + d.Month * 100 + d.Day; }
        internal static int TimeInt(TimeSpan t) { return t.Hours * 10000 + t.Minutes * 100 + t.Seconds; }
        internal static DateTime IntDate(int d) { return d <= 0 ? DateTime.MinValue : new DateTime(d / 10000, d / 100 % 100, d % 100); }
        internal static TimeSpan IntTime(int t) { return new TimeSpan(t / 10000, t / 100 % 100, t % 100); }

        /// <summary>Takes each due schedule of an enabled job (only one process can take it, as the
        /// update checks the run it read), moves it on to its next run and runs the job.</summary>
        private void RunDueJobs()
        {
            try
            {
                DateTime now = DateTime.Now;
                foreach (DataRow row in Query("SELECT js.job_id, js.schedule_id, js.next_run_date, js.next_run_time FROM dbo.sysjobschedules js JOIN dbo.sysjobs j ON j.job_id = js.job_id " +
                    "JOIN dbo.sysschedules s ON s.schedule_id = js.schedule_id WHERE j.enabled = 1 AND s.enabled = 1 AND js.next_run_date > 0").Rows)
                {
                    int date = Convert.ToInt32(row["next_run_date"]), time = Convert.ToInt32(row["next_run_time"]);
                    if (IntDate(date).Add(IntTime(time)) > now) continue;
                    var schedule = SharedSchedules.ById(Convert.ToInt32(row["schedule_id"]));
                    DateTime? next = schedule == null ? null : schedule.NextRun(now.AddSeconds(1));
                    if (Execute("UPDATE dbo.sysjobschedules SET next_run_date = @p0, next_run_time = @p1 WHERE job_id = @p2 AND schedule_id = @p3 AND next_run_date = @p4 AND next_run_time = @p5",
                        next.HasValue ? DateInt(next.Value) : 0, next.HasValue ? TimeInt(next.Value.TimeOfDay) : 0, row["job_id"], row["schedule_id"], date, time) != 1) continue;
                    var job = Jobs.ById((Guid)row["job_id"]);
                    if (job != null) job.Run();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SQL Server Agent stand-in: " + e.Message);
            }
        }
    }

    public class JobCategory
    {
        private readonly JobServer _server;
        public JobCategory(JobServer server, string name) { _server = server; Name = name; }
        public string Name { get; private set; }
        public void Create() { _server.Execute("INSERT INTO dbo.syscategories (name) VALUES (@p0)", Name); }
    }

    public class JobCategoryCollection : IEnumerable<JobCategory>
    {
        private readonly JobServer _server;
        internal JobCategoryCollection(JobServer server) { _server = server; }
        public bool Contains(string name) { return _server.Query("SELECT category_id FROM dbo.syscategories WHERE name = @p0", name).Rows.Count > 0; }
        public IEnumerator<JobCategory> GetEnumerator()
        {
            return _server.Query("SELECT name FROM dbo.syscategories ORDER BY category_id").Rows.Cast<DataRow>().Select(r => new JobCategory(_server, (string)r["name"])).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Job
    {
        private JobServer _server;
        private bool _enabled = true;

        /// <summary>
        /// A job made this way has no server, and this stub gives no Parent to set later, so Create
        /// and every query throw a NullReferenceException. SMO's parameterless Job is given its
        /// Parent afterwards.
        /// </summary>
        public Job() { }

        public Job(JobServer server, string name) { _server = server; Name = name; JobID = Guid.NewGuid(); }

        internal Job(JobServer server, DataRow row)
        {
            _server = server;
            JobID = (Guid)row["job_id"];
            Name = (string)row["name"];
            _enabled = Convert.ToInt32(row["enabled"]) == 1;
            Category = row["category"] as string;
        }

        public string Name { get; set; }
        public Guid JobID { get; private set; }
        public string Category { get; set; }
        /// <summary>Kept by Create or Alter.</summary>
        public bool IsEnabled { get { return _enabled; } set { _enabled = value; } }

        public JobExecutionStatus CurrentRunStatus
        {
            // The status is worked out from the stored step outcomes: Executing while any step is
            // marked InProgress, and Idle otherwise. It never reports states such as
            // BetweenRetries, which SMO can read from SQL Server Agent.
            get { return JobSteps.Any(s => s.LastRunOutcome == CompletionResult.InProgress) ? JobExecutionStatus.Executing : JobExecutionStatus.Idle; }
        }

        public List<JobStep> JobSteps
        {
            get
            {
                return _server.Query("SELECT * FROM dbo.sysjobsteps WHERE job_id = @p0 ORDER BY step_id", JobID).Rows.Cast<DataRow>()
                    .Select(r => new JobStep(this, r)).ToList();
            }
        }

        public JobScheduleCollection JobSchedules { get { return new JobScheduleCollection(_server, this); } }

        /// <summary>The earliest next run the Agent keeps for the job's enabled schedules, or DateTime.MinValue where none is left.</summary>
        public DateTime NextRunDate
        {
            get
            {
                return _server.Query("SELECT js.next_run_date, js.next_run_time FROM dbo.sysjobschedules js JOIN dbo.sysschedules s ON s.schedule_id = js.schedule_id " +
                    "WHERE js.job_id = @p0 AND s.enabled = 1 AND js.next_run_date > 0", JobID).Rows.Cast<DataRow>()
                    .Select(r => JobServer.IntDate(Convert.ToInt32(r["next_run_date"])).Add(JobServer.IntTime(Convert.ToInt32(r["next_run_time"])))).DefaultIfEmpty(DateTime.MinValue).Min();
            }
        }
        public bool HasSchedule { get { return JobSchedules.Count > 0; } }
        public bool HasStep { get { return JobSteps.Count > 0; } }
        internal JobServer Server { get { return _server; } }

        private int CategoryId()
        {
            var rows = _server.Query("SELECT category_id FROM dbo.syscategories WHERE name = @p0", Category ?? "[Uncategorized (Local)]").Rows;
            if (rows.Count == 0) { new JobCategory(_server, Category ?? "[Uncategorized (Local)]").Create(); return CategoryId(); }
            return Convert.ToInt32(rows[0][0]);
        }

        public void Create()
        {
            // A duplicate name throws InvalidOperationException here. SMO instead reports the
            // server's error wrapped in a FailedOperationException.
            if (_server.Jobs.Contains(Name)) throw new InvalidOperationException("The job '" + Name + "' already exists.");
            _server.Execute("INSERT INTO dbo.sysjobs (job_id, name, enabled, category_id, date_created, date_modified) VALUES (@p0, @p1, @p2, @p3, @p4, @p4)",
                JobID, Name, _enabled ? 1 : 0, CategoryId(), DateTime.Now);
        }

        public void Alter()
        {
            _server.Execute("UPDATE dbo.sysjobs SET name = @p1, enabled = @p2, category_id = @p3, date_modified = @p4 WHERE job_id = @p0", JobID, Name, _enabled ? 1 : 0, CategoryId(), DateTime.Now);
        }

        /// <summary>Jobs run on this one server.</summary>
        public void ApplyToTargetServer(string serverName) { }

        /// <summary>
        /// Does nothing, so Name, Category and IsEnabled are not reloaded, although JobSteps,
        /// JobSchedules and NextRunDate query msdb on every read. SMO's Refresh reloads the job's
        /// properties from the server.
        /// </summary>
        public void Refresh() { }

        public void AddSharedSchedule(int scheduleId)
        {
            var schedule = _server.SharedSchedules.ById(scheduleId);
            if (schedule == null) throw new InvalidOperationException("The schedule " + scheduleId + " does not exist.");
            DateTime? next = schedule.NextRun(DateTime.Now);
            _server.Execute("INSERT INTO dbo.sysjobschedules (schedule_id, job_id, next_run_date, next_run_time) VALUES (@p0, @p1, @p2, @p3)",
                scheduleId, JobID, next.HasValue ? JobServer.DateInt(next.Value) : 0, next.HasValue ? JobServer.TimeInt(next.Value.TimeOfDay) : 0);
        }

        public void RemoveSharedSchedule(int scheduleId, bool keepUnusedSchedules)
        {
            _server.Execute("DELETE FROM dbo.sysjobschedules WHERE job_id = @p0 AND schedule_id = @p1", JobID, scheduleId);
            if (!keepUnusedSchedules && _server.Query("SELECT job_id FROM dbo.sysjobschedules WHERE schedule_id = @p0", scheduleId).Rows.Count == 0)
                _server.Execute("DELETE FROM dbo.sysschedules WHERE schedule_id = @p0", scheduleId);
        }

        public void RemoveAllJobSchedules() { _server.Execute("DELETE FROM dbo.sysjobschedules WHERE job_id = @p0", JobID); }
        public void RemoveAllJobSteps() { _server.Execute("DELETE FROM dbo.sysjobsteps WHERE job_id = @p0", JobID); }

        public void Drop() { Drop(false); }

        public void Drop(bool keepUnusedSchedules)
        {
            foreach (var schedule in JobSchedules.ToList()) RemoveSharedSchedule(schedule.ID, keepUnusedSchedules);
            RemoveAllJobSteps();
            _server.Execute("DELETE FROM dbo.sysjobhistory WHERE job_id = @p0", JobID);
            _server.Execute("DELETE FROM dbo.sysjobs WHERE job_id = @p0", JobID);
        }

        /// <summary>Runs the steps in order as their completion actions say, writing each step's
        /// outcome and then the job's (step 0) to the history.</summary>
        internal void Run()
        {
            DateTime start = DateTime.Now;
            var steps = JobSteps;
            bool ok = true;
            string message = "The job succeeded.";
            for (int i = 0; i < steps.Count; i++)
            {
                var step = steps[i];
                step.Outcome(CompletionResult.InProgress);
                DateTime stepStart = DateTime.Now;
                string error = step.Execute();
                step.Outcome(error == null ? CompletionResult.Succeeded : CompletionResult.Failed);
                History(step.ID, step.Name, error ?? "The step succeeded.", error == null ? 1 : 0, stepStart);
                var action = error == null ? step.OnSuccessAction : step.OnFailAction;
                if (action == StepCompletionAction.QuitWithFailure || (action == StepCompletionAction.QuitWithSuccess && error != null))
                {
                    ok = action != StepCompletionAction.QuitWithFailure;
                    message = ok ? message : "The job failed. The step '" + step.Name + "' failed: " + error;
                    break;
                }
                // GoToStep breaks neither way, so it acts as GoToNextStep here, since this stub
                // keeps no target step. SQL Server Agent goes to the step given by OnSuccessStep
                // or OnFailStep.
                if (action == StepCompletionAction.QuitWithSuccess) break;
            }
            History(0, "(Job outcome)", message, ok ? 1 : 0, start);
        }

        private void History(int stepId, string stepName, string message, int status, DateTime start)
        {
            var took = DateTime.Now - start;
            _server.Execute("INSERT INTO dbo.sysjobhistory (job_id, step_id, step_name, message, run_status, run_date, run_time, run_duration) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                JobID, stepId, stepName, message.Length > 4000 ? message.Substring(0, 4000) : message, status,
                JobServer.DateInt(start), JobServer.TimeInt(start.TimeOfDay), JobServer.TimeInt(new TimeSpan(took.Hours, took.Minutes, took.Seconds)));
        }
    }

    public class JobCollection : IEnumerable<Job>
    {
        private readonly JobServer _server;
        private List<Job> _jobs;

        internal JobCollection(JobServer server) { _server = server; Refresh(); }

        public void Refresh()
        {
            _jobs = _server.Query("SELECT j.job_id, j.name, j.enabled, c.name AS category FROM dbo.sysjobs j LEFT JOIN dbo.syscategories c ON c.category_id = j.category_id ORDER BY j.name")
                .Rows.Cast<DataRow>().Select(r => new Job(_server, r)).ToList();
        }

        public int Count { get { return _jobs.Count; } }
        public bool Contains(string name) { return this[name] != null; }
        public Job this[string name] { get { return _jobs.FirstOrDefault(j => string.Equals(j.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        internal Job ById(Guid id) { return _jobs.FirstOrDefault(j => j.JobID == id); }
        public IEnumerator<Job> GetEnumerator() { return _jobs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class JobStep
    {
        private readonly Job _job;

        public JobStep(Job job, string name) { _job = job; Name = name; OnSuccessAction = StepCompletionAction.QuitWithSuccess; OnFailAction = StepCompletionAction.QuitWithFailure; }

        internal JobStep(Job job, DataRow row)
        {
            _job = job;
            ID = Convert.ToInt32(row["step_id"]);
            Name = (string)row["step_name"];
            SubSystem = (AgentSubSystem)Enum.Parse(typeof(AgentSubSystem), (string)row["subsystem"]);
            Command = row["command"] as string;
            OnSuccessAction = (StepCompletionAction)Convert.ToInt32(row["on_success_action"]);
            OnFailAction = (StepCompletionAction)Convert.ToInt32(row["on_fail_action"]);
            LastRunOutcome = (CompletionResult)Convert.ToInt32(row["last_run_outcome"]);
        }

        public int ID { get; private set; }
        public string Name { get; set; }
        public AgentSubSystem SubSystem { get; set; }
        public string Command { get; set; }
        public StepCompletionAction OnSuccessAction { get; set; }
        public StepCompletionAction OnFailAction { get; set; }
        public CompletionResult LastRunOutcome { get; private set; }

        public void Create()
        {
            ID = _job.JobSteps.Count + 1;
            _job.Server.Execute("INSERT INTO dbo.sysjobsteps (job_id, step_id, step_name, subsystem, command, on_success_action, on_fail_action, last_run_outcome) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                _job.JobID, ID, Name, SubSystem.ToString(), Command, (int)OnSuccessAction, (int)OnFailAction, (int)CompletionResult.Unknown);
        }

        internal void Outcome(CompletionResult result)
        {
            LastRunOutcome = result;
            _job.Server.Execute("UPDATE dbo.sysjobsteps SET last_run_outcome = @p0 WHERE job_id = @p1 AND step_id = @p2", (int)result, _job.JobID, ID);
        }

        /// <summary>Runs the step; null when it succeeded, else why it failed.</summary>
        internal string Execute()
        {
            try
            {
                if (SubSystem == AgentSubSystem.TransactSql)
                {
                    var context = _job.Server.Parent.ConnectionContext;
                    using (var conn = context.Open("master"))
                    using (var cmd = context.Command(conn, Command))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                    }
                    return null;
                }
                // CmdExec: the program, quoted or up to the first space (its Windows path in this system's
                // form), then its arguments; it runs in its own folder, where the programs find their logs.
                string command = Command.Trim(), file, args;
                if (command.StartsWith("\"")) { int end = command.IndexOf('"', 1); file = command.Substring(1, end - 1); args = command.Substring(end + 1); }
                else { int end = command.IndexOf(' '); file = end < 0 ? command : command.Substring(0, end); args = end < 0 ? "" : command.Substring(end + 1); }
                file = file.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                using (var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)) }))
                {
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode == 0 ? null : "Process exit code " + process.ExitCode + ". " + output;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
