/*
 * Manages SQL Server Agent jobs and shared schedules through SMO, and reads job history and
 * scheduled-job views through an entity context, turning raw Agent codes into display text. The
 * static initializer builds a single instance. That instance opens one SMO Server from the
 * "ApplicationServices" connection string and keeps it in a static field that every Agent call
 * goes through. Callers create a shared schedule (weekly, daily, monthly by day, monthly relative
 * or one-time), which returns the server-assigned schedule ID; they create a job with AddJob and
 * then attach it to schedules by ID or name. Schedule names carry a SchedulingTypes prefix that
 * GetAllSchedules filters on and strips, and the Decode and Format helpers turn frequency codes,
 * weekday bit masks and HHMMSS or yyyymmdd integers into DTO text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Transactions;
using Cytebex.POC.DM.Scheduling;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Agent;
using System.Globalization;
using Cytebex.POC.DM.Utilities;
using System.Reflection;
using System.Security.Principal;
namespace Cytebex.POC.DM.Scheduling
{
    public class DBScheduler
    {
        public const string EXISTING_JOB_NAME_CONFLICT = "The Job Name: '{0}' conficts with an existing job name on server. Please use a different job name.";
        /// <summary>
        /// Both conflict formats take the name in {0}; the monthly creators pass the name as the
        /// user entered it, without the SchedulingTypes prefix, even though the conflict check runs
        /// on the prefixed name.
        /// </summary>
        public const string EXISTING_SCHEDULE_NAME_CONFLICT = "The Job Schedule name: '{0}' conficts with an existing schedule name on server. Please use a different name.";
        public const string NO_SCHEDULENAME_PROVIDED = "No Schedule name was provided.";
        public const string SCHEDULEID_NOTFOUND = "The Job Schedule ID: '{0}' was not found on the server.";
        private const string CONST_DB_MASTER = "MASTER";
        /// <summary>
        /// Maps a filter type to the prefix put in front of schedule names, so schedules of
        /// different kinds can share one Agent server and still be told apart. The monthly creators
        /// look the request's FilterType up here with the default, case-sensitive comparer. "ALL"
        /// and any key not found both add nothing, because a failed TryGetValue leaves null and
        /// string.Format writes null as an empty string. For example FilterType "BACKUP" with
        /// ScheduleName "Nightly" is stored as "BACKUP_SCHD_Nightly".
        /// </summary>
        public static Dictionary<string, string> SchedulingTypes = new Dictionary<string, string>
        {
            {"ALL",string.Empty },
            {"REPORTING","REPORT_SCHD_" },
            {"BACKUP","BACKUP_SCHD_" },
            {"RESTORE","RESTORE_SCHD_" }
        };


        /// <summary>
        /// Reads the "LockOutUsers" row of SysConfigurations, matching the name case-insensitively.
        /// It returns true only when that row exists and its Value is "TRUE" in any case; a missing
        /// row or any other value gives false.
        /// </summary>
        public bool IsLockOutUsers()
        {
            // The context is opened per call and disposed by the using block, so nothing is held
            // between calls.
            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                var item = dB_bckuprestoremgrEntities.SysConfigurations
                .Where(p => string.Compare(p.Name, "LockOutUsers", true) == 0)
                .FirstOrDefault();

                if (item != null)
                    if (string.Compare(item.Value, "TRUE", true) == 0)
                        return true;
            }
            return false;
        }
        //enum runs at month DB, equals FreqInterval.
        private Dictionary<string, int> _FrequenceyIntervalWeekly = new Dictionary<string, int>
       {
           {"SUNDAY",1},
           {"MONDAY",2},
           {"TUESDAY",4},
           {"WEDNESDAY" ,8 },
           {"THURSDAY" ,16 },
           {"FRIDAY" ,32 },
           {"SATURDAY" ,64 },
       };
        //Enum CalendarMonthly, equals Frequency relative interval
        private Dictionary<string, int> _FrequenceyIntervalRelativeMonthly = new Dictionary<string, int>
        {
            {"SUNDAY",Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Sunday)},
            {"MONDAY",Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Monday)},
            {"TUESDAY",Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Tuesday)},
            {"WEDNESDAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Wednesday)},
            {"THURSDAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Thursday) },
            {"FRIDAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Friday) },
            {"SATURDAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Saturday) },
            {"DAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Day) },
            {"WEEKDAY" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.Weekday) },
            {"WEEKEND" ,Convert.ToInt32(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays.WeekendDay) },
        };

        /// <summary>
        /// Private, so the only instance is the one built by the static initializer. An exception
        /// thrown here surfaces as a type initialization failure on the first use of the class.
        /// </summary>
        private DBScheduler()
        {
            // The SqlConnection is handed to ServerConnection unopened; SMO opens it when the
            // first property or collection is read.
            string connectionString =Cytebex.POC.Common.DBConnectionProfileMgr.ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(connectionString);            
            // The Server goes into a static field, so a replacement instance set through Instance
            // still talks to the same server.
            _server = new Server(new ServerConnection(cnn));

           //clear it out for express.
            if (connectionString.ToUpper().Contains("SQLEXPRESS"))
                return;
                            
            // Reached only when the connection string does not name SQLEXPRESS; Express editions
            // ship without SQL Server Agent, so the category step is skipped there. The categories
            // must exist before AddJob sets a job's Category to one of the EnumJobCategory names.
            CreateCategories();
        }
        //Thread Safe Singleton
        public static DBScheduler Instance { get { return _dbScheduler; } set { _dbScheduler = value; } }
        /// <summary>
        /// Built once by the static initializer through the private constructor; the Instance
        /// setter can swap it, and a null set there makes every later Instance call return null.
        /// </summary>
        private static DBScheduler _dbScheduler = new DBScheduler();
        /// <summary>
        /// Shared by every instance; the schedule creators and queue checks read _server.JobServer
        /// directly, while the other members go through the JobServer property, which reads the
        /// same object.
        /// </summary>
        private static Server _server;
        private Microsoft.SqlServer.Management.Smo.Agent.JobServer JobServer { get { return _server.JobServer; } }

        /// <summary>
        /// Creates one Agent job category for each EnumJobCategory member, using the member name as
        /// the category name, and skips names the server already holds. It can therefore run again
        /// without creating duplicates.
        /// </summary>
        private void CreateCategories()
        {
           foreach(var x in Enum.GetValues(typeof(EnumJobCategory)))
           {
               if (!this.JobServer.JobCategories.Contains(x.ToString()))
               {
                   JobCategory category = new JobCategory(JobServer, x.ToString());
                   category.Create();
               }
        }
        
        }
        /// <summary>
        /// Creates an empty job in the given category and targets it at the local server. The job
        /// has no steps or schedules, and the caller gets the live SMO Job object to add them.
        /// </summary>
        public Job AddJob(string nameOfJob, EnumJobCategory jobCategory=EnumJobCategory.UnknownJobCat)
        {
            Job job = new Job(JobServer, nameOfJob);
           
            job.Category = jobCategory.ToString();
            // Create must run before ApplyToTargetServer, because a target server can only be
            // attached to a job that already exists on the server.
            job.Create();
            job.ApplyToTargetServer("(local)");
          
            return job;
        }
        /// <summary>
        /// Same creation and targeting as the other AddJob, plus a single step named "_step 1" that
        /// runs the command in the given subsystem. A successful run ends the job with success and
        /// a failed run ends it with failure, so no later steps are reached. Errors from SMO
        /// surface as exceptions; the method never returns false.
        /// </summary>
        public bool AddJob(string nameOfJob, string command, AgentSubSystem agentSubsystem, EnumJobCategory jobCategory = EnumJobCategory.UnknownJobCat)
        {
            Job job = new Job(JobServer, nameOfJob);

            job.Category = jobCategory.ToString();
            job.Create();

            job.ApplyToTargetServer("(local)");

            // The step is built only after job.Create, since a JobStep needs its parent job to
            // exist on the server.
            JobStep step = new JobStep(job, "_step 1");
            step.SubSystem = agentSubsystem;
            step.OnSuccessAction = StepCompletionAction.QuitWithSuccess;
            step.OnFailAction = StepCompletionAction.QuitWithFailure;
            step.Command = command;
            step.Create();
            return true;
        }

        #region Private Methods
       /// <summary>
       /// Finds the shared schedule by ID, then scans every job on the server and collects those
       /// whose JobSchedules hold a schedule of the same name. It returns false both when the ID is
       /// unknown and when no job uses the schedule. assignedJobs is always a new list, empty in
       /// both false cases.
       /// </summary>
       public bool HasJobAssignedToSchedule(int scheduleId, out List<Job> assignedJobs)
       {
            JobSchedule js = null;
            assignedJobs = new List<Job>();           
            if (!GetJobSchedule(scheduleId, out js))
                return false;

            var x = _server.JobServer.SharedSchedules[js.Name];
            JobCollection col = _server.JobServer.Jobs;
            // Matching is by schedule name rather than ID, so a job's schedule counts as assigned
            // whenever its name equals the shared schedule's name.
            foreach (Job job in col)
            {
                if (job.JobSchedules.Contains(js.Name))
                    assignedJobs.Add(job);
            }
            if (assignedJobs.Count > 0)
                return true;
            return false;
       }
       /// <summary>
       /// Reads CurrentRunStatus as held on the given Job object; only the Executing state counts
       /// as running.
       /// </summary>
       public bool IsJobCurrentlyRunning(Job job)
       {
           if (job.CurrentRunStatus == JobExecutionStatus.Executing)
               return true;
           return false;
       }
       /// <summary>
       /// Returns the first enabled job in the category that is executing, matching the category
       /// case-insensitively. When none is executing, job stays null and the result is false;
       /// scheduled but idle jobs are not reported by this overload.
       /// </summary>
       public bool HasExistingScheduledJobsInQueue(EnumJobCategory jobCategory, out Job job)
       {

           job = null;          
           // Refreshing the collection first makes the scan see jobs added or removed on the
           // server since the SMO objects were loaded.
           _server.JobServer.Jobs.Refresh();
           JobCollection col = _server.JobServer.Jobs;
           
           var currentTime = DateTime.Now;
           foreach (Job jx in col)
           {
               if (jx.IsEnabled && string.Compare(jx.Category, jobCategory.ToString(), true) == 0)
               {
                   if (IsJobCurrentlyRunning(jx))
                   {
                       job = jx;
                       return true;                       
                   }
               }
           }
           return false;
       }
       /// <summary>
       /// Returns true when an enabled job of the category is executing; pendingScheduleDT stays
       /// null in that case. Otherwise it returns true when the job has an enabled schedule and its
       /// next run, as the Agent keeps it, is at or after now; a recurring schedule whose window
       /// opened before today counts while it still has a run left.
       /// </summary>
       public bool HasExistingScheduledJobsInQueue(EnumJobCategory jobCategory, out DateTime? pendingScheduleDT)
       {
           // Reset first, so a caller that gets false, or true because a job is running, never
           // sees a date left over from before.
           pendingScheduleDT = null;
           _server.JobServer.Jobs.Refresh();
           JobCollection col = _server.JobServer.Jobs;

           var currentTime = DateTime.Now;
           foreach (Job jx in col)
           {
               if (jx.IsEnabled && string.Compare(jx.Category, jobCategory.ToString(), true) == 0)
               {
                   if (IsJobCurrentlyRunning(jx))//allows for the system to double recheck the job for a running status. 
                       return true;
                   else
                   {
                       // Any enabled schedule leads to the same test, because the date checked is
                       // the job's own NextRunDate rather than a per-schedule date; the outcome
                       // for a job is the same at each enabled schedule.
                       foreach (JobSchedule js in jx.JobSchedules)
                       {
                           if (js.IsEnabled)
                           {
                               // NextRunDate is compared with local time taken once before the
                               // loop, so all jobs are judged against the same instant.
                               DateTime nextRunDT = jx.NextRunDate;
                               if (nextRunDT >= currentTime)
                               {
                                   pendingScheduleDT = nextRunDT;
                                   return true;
                               }
                          
                           }
                       }
                   }
               }
           }
           return false;
       }
        #endregion

        #region Public Methods
        /// <summary>
        /// Tries each schedule ID in turn and drops only schedules that exist and have no jobs
        /// assigned. Every ID that cannot be dropped appends an explanation to message, and the
        /// other IDs are still processed. The result is true only when message stayed empty, so an
        /// empty ID list returns true with an empty message.
        /// </summary>
        public bool DeleteSchedules(List<int> scheduleIds, out string message)
        {
            List<Job> jobs = new List<Job>();

            message = string.Empty;
            JobSchedule js = null;

            foreach (int scheduleId in scheduleIds)
            {
                // A fresh lookup per ID sets js before it is used, and HasJobAssignedToSchedule
                // looks the schedule up again by the same ID to collect the jobs for the message.
                if (!GetJobSchedule(scheduleId, out js))
                    message += string.Format("Was not able to find schedule: {0}; ", scheduleId);
                else if (HasJobAssignedToSchedule(scheduleId, out jobs))
                {
                    message += string.Format("Schedule:{0} cannot be deleted because the following jobs are currently assigned to the schedule: ", js.Name);
                    int count = 0;
                    foreach (Job jx in jobs)
                    {
                        message += string.Format("{0};", jx.Name);
                        if (count < jobs.Count - 1)
                            message += ";";
                        count++;
                    }
                    message += string.Format(" Please un-assigned those jobs before deleting the schedule.");
                }
                else
                    js.Drop();
            }


            // The message doubles as the error flag: any text appended above turns the result to
            // false.
            if (string.IsNullOrEmpty(message))
                return true;
            return false;
        }
        /// <summary>
        /// use named job
        /// </summary>
        /// <param name="nameOfJob"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public bool AssignJobToSchedule(string nameOfJob, int scheduleId)
        {       
            Job job = null;
            JobSchedule js = null;
            // The schedule is checked before the job, so an unknown schedule returns false without
            // scanning jobs.
            if (!GetJobSchedule(scheduleId, out js))
                return false;
            if (!GetJobByName(nameOfJob, out job))
                return false;
            // AddSharedSchedule attaches the existing shared schedule by its server ID rather than
            // copying it, so one schedule can drive many jobs.
            job.AddSharedSchedule(js.ID);
            return true;
        }
        /// <summary>
        /// Detaches every schedule from the job. Reloading the job and its schedule collection
        /// first makes the removal act on the server's current set, including schedules attached
        /// since the Job object was loaded.
        /// </summary>
        public void RemoveAllSchedulesFromJob(Job job)
        {
            //refresh them on the server
            job.Refresh();
            // The schedule collection is refreshed on its own because refreshing the Job does not
            // reload its child collections.
            job.JobSchedules.Refresh();
            //remove each schedule
            job.RemoveAllJobSchedules();
            
        }
        /// <summary>
        /// Uses Jobid
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="scheduleIds"></param>
        /// <returns></returns>
        public bool AssignJobToSchedule(string jobId, List<int> scheduleIds)
        {
            Job job = null;
            // Unlike the name-based overloads, a missing job throws rather than returning false.
            if (!GetJobByJobId(jobId, out job))
                throw new Exception("Unable to find Job");
            // The empty-list check comes before the removal, so a rejected call leaves the job's
            // current schedules untouched. Once it passes, all old schedules are removed and then
            // each ID is added, so the job ends up with exactly the given schedules.
            if (scheduleIds.Count == 0)
                throw new Exception("No ScheduleIds to assign job to.");
            //remove all old schedules from it.
            RemoveAllSchedulesFromJob(job);
            //add all new schedules

            foreach (int scheduleId in scheduleIds)
            {
                // IDs are not checked here; an ID with no shared schedule surfaces as an SMO
                // exception after the old schedules are already gone.
                job.AddSharedSchedule(scheduleId);
            }
            return true;
        }

        /// <summary>
        /// uses named job and jobschedule
        /// </summary>
        /// <param name="nameOfJob"></param>
        /// <param name="nameOfSchedule"></param>
        /// <returns></returns>
        public bool AssignJobToSchedule(string nameOfJob, string nameOfSchedule)
        {
            Job job = null;
            JobSchedule js = null;
            // Schedule and job names are both matched case-insensitively through the lookups, and
            // a miss on either returns false without changing anything.
            if (!GetJobSchedule(nameOfSchedule, out js))
                return false;
            if (!GetJobByName(nameOfJob, out job))
                return false;
            job.AddSharedSchedule(js.ID);           
            return true;
        }
	
        /// <summary>
        /// Returns false when no job of that name is in the collection; otherwise it removes the
        /// job's steps, drops the job and returns true.
        /// </summary>
        public bool DeleteJob(string nameOfJob)
        {
            if (!JobServer.Jobs.Contains(nameOfJob))
                return false;
            Job job = JobServer.Jobs[nameOfJob];
            
            //remove job steps
            if (job.HasStep)
                 job.RemoveAllJobSteps();            

            // The steps are removed before the drop whenever the job has any.
            job.Drop(true);
            return true;
        }

        /// <summary>
        /// Alter sends the changed IsEnabled flag to the server; setting the property alone changes
        /// only the local SMO object.
        /// </summary>
        public bool DisableJob(string nameOfJob)
        {
            if (!JobServer.Jobs.Contains(nameOfJob))
                return false;
            Job job = JobServer.Jobs[nameOfJob];
            
            job.IsEnabled = false;
            job.Alter();
            return true;
        }
        /// <summary>
        /// Same as DisableJob with the flag set to true; an unknown name returns false.
        /// </summary>
        public bool EnableJob(string nameOfJob)
        {
            if (!JobServer.Jobs.Contains(nameOfJob))
                return false;
            Job job = JobServer.Jobs[nameOfJob];

            job.IsEnabled = true;
            job.Alter();
            return true;
        }
        /// <summary>
        /// Loads every row of the job history view into memory and maps each to a DTO in view
        /// order. Duration becomes "N mins " with a trailing space, or "0 mins" when null. Enabled
        /// is true only for the value 1. RunTime and RunDate pass through FormatTime and FormatDate
        /// as strings, so a null value becomes an empty string and formats to empty text.
        /// </summary>
        public List<JobHistoryDTO> ViewJobHistoryAll()
        {
            List<JobHistoryDTO> results = new List<JobHistoryDTO>();

            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                   // ToList runs the query once and closes the reader before the mapping loop
                   // starts calling the format helpers.
                   var jobSet = dB_bckuprestoremgrEntities.DM_V_Job_History.ToList();
                    foreach (DM_V_Job_History dmJob in jobSet )
                    {
                        //default it to 0 if we didn't get anything from the DB.  but only 1 job should be returned here
                        var jobHistoryDTO = new JobHistoryDTO
                        {
                            JobName = dmJob.JobName,
                            Duration =dmJob.Duration==null?"0 mins": string.Format("{0} mins ",dmJob.Duration ),
                            Enabled = dmJob.Enabled==1?true:false,
                            RetriesAttempted = dmJob.RetriesAttempted,
                            RunTime = FormatTime(dmJob.RunTime.ToString()),
                            RunDate =FormatDate(dmJob.RunDate.ToString()),
                            RunOutCome =dmJob.RunOutCome ,
                            ServerName = dmJob.ServerName ,
                            Status =dmJob.Status,
                            Step1Message =dmJob.Step1Message
                        };
                            results.Add(jobHistoryDTO);                       
                    }                
                return results;
            }
        }
        /// <summary>
        /// Scans all jobs for a case-insensitive name match and stops early at a null entry.
        /// Callers must go by the return value: job is set to each scanned entry, so after a false
        /// result it holds the last job scanned rather than null whenever any job was scanned.
        /// </summary>
        private bool GetJobByName(string jobName,out Job job)
        {
            job = null;
            foreach (Job jx in JobServer.Jobs)
            {
                if (jx == null)
                    break;
                job = jx;
                if (string.Compare(jx.Name, jobName, true) == 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Refreshes the job collection, then compares each job's GUID text with the trimmed input,
        /// both upper-cased. The GUID is written in its hyphenated form without braces, so the
        /// input must use that form; a braced or unhyphenated ID never matches. As in GetJobByName,
        /// job holds the last job scanned when the result is false.
        /// </summary>
        private bool GetJobByJobId(string jobId, out Job job)
        {
            job = null;
            JobServer.Jobs.Refresh();
            foreach (Job jx in JobServer.Jobs)
            {
                if (jx == null)
                    break;
                job = jx;
                if (jx.JobID.ToString().ToUpper() == jobId.Trim().ToUpper())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True when a job of that name exists, matched case-insensitively; the found job is
        /// discarded.
        /// </summary>
        public bool HasExistingJob(string jobName)
        {
            Job job;
            return GetJobByName(jobName, out job);

        }
        /// <summary>
        /// True when a shared schedule of that name exists, matched case-insensitively; used to
        /// reject duplicate names before a schedule is created.
        /// </summary>
        public bool HasExistingJobSchedule(string jobScheduleName)
        {
            JobSchedule js;
            return GetJobSchedule(jobScheduleName, out js);
        }
        /// <summary>
        /// Rebuilds a code-to-name table from the FrequencyTypes enum on each call and looks the
        /// code up in it. An unknown code returns null rather than an empty string, because
        /// TryGetValue overwrites the out value with null on a miss.
        /// </summary>
        public string DecodeFreqTypeGetLiteral(int freqTypeCode)
        {
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes));
            Dictionary<int, String> literal = new Dictionary<Int32, String>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes freqType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes)item;
                literal.Add((int)item, freqType.ToString());
            }

            string freqTypeLiteral = string.Empty;
            literal.TryGetValue(freqTypeCode, out freqTypeLiteral);

            return freqTypeLiteral;
        }
        /// <summary>
        /// Same table as DecodeFreqTypeGetLiteral, returning the enum value itself. On a miss
        /// TryGetValue writes the enum's zero value, which replaces the initial Unknown.
        /// </summary>
        public FrequencyTypes DecodeFreqTypeGetEnum(int freqTypeCode)
        {
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes));
            Dictionary<int, FrequencyTypes> literal = new Dictionary<Int32, FrequencyTypes>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes freqType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes)item;
                literal.Add((int)item, freqType);
            }

            FrequencyTypes freqTypeLiteral = FrequencyTypes.Unknown;
            literal.TryGetValue(freqTypeCode, out freqTypeLiteral);

            return freqTypeLiteral;
        }
        /// <summary>
        /// Matches the text against every FrequencySubDayTypes member name, ignoring case, and
        /// returns the first match. On no match the out value stays Unknown and the result is
        /// false; the monthly creators do not check that result and assign Unknown as it comes.
        /// </summary>
        public bool DecodeFreqSubDayType(string freqSubDayType, out FrequencySubDayTypes freqSubDayTypeEnum)
        {
            freqSubDayTypeEnum = FrequencySubDayTypes.Unknown;
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes));
            
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes freqSubType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes)item;
               
                if (string.Compare(freqSubDayType, freqSubType.ToString(), true) == 0)
                {
                    freqSubDayTypeEnum = freqSubType;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same case-insensitive name match over FrequencyRelativeIntervals; on no match the out
        /// value stays First and the result is false, which is why the relative monthly creator
        /// sets the interval only when this returns true.
        /// </summary>
        public bool DecodeFreqRelativeIntervalType(string freqRelativeInterval, out FrequencyRelativeIntervals freqRelativeIntervalEnum)
        {
            freqRelativeIntervalEnum = FrequencyRelativeIntervals.First;
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencyRelativeIntervals));

            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencyRelativeIntervals freqType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencyRelativeIntervals)item;

                if (string.Compare(freqRelativeInterval, freqType.ToString(), true) == 0)
                {
                    freqRelativeIntervalEnum = freqType;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gives the same result as DecodeFreqTypeGetEnum, including the zero value for an unknown
        /// code.
        /// </summary>
        public FrequencyTypes DecodeFreqTypeEnum(int freqTypeCode)
        {
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes));
            Dictionary<int, FrequencyTypes> literal = new Dictionary<Int32, FrequencyTypes>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes freqType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencyTypes)item;
                literal.Add((int)item, freqType);
            }

            FrequencyTypes freqTypeEnum = FrequencyTypes.Unknown;
            literal.TryGetValue(freqTypeCode, out freqTypeEnum);

            return freqTypeEnum;
        }
        /// <summary>
        /// Title-cases the input with the current thread's culture and then looks it up
        /// case-sensitively by member name. The input must be lower or mixed case: "minute" becomes
        /// "Minute" and matches, but ToTitleCase leaves an all-capital word as it is, so "MINUTE"
        /// misses. A miss returns the enum's zero value.
        /// </summary>
        public FrequencySubDayTypes DecodeFreqSubDayTypeEnum(string freqSubDayTypeCode)
        {
            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes));
            Dictionary<string, FrequencySubDayTypes> literal = new Dictionary<string, FrequencySubDayTypes>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes freqType = (Microsoft.SqlServer.Management.Smo.Agent.FrequencySubDayTypes)item;
                literal.Add(item.ToString(), freqType);
            }

            CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            TextInfo textInfo = currentCulture.TextInfo;
            FrequencySubDayTypes freqSubDayTypeEnum = FrequencySubDayTypes.Unknown;
            literal.TryGetValue(textInfo.ToTitleCase(freqSubDayTypeCode), out freqSubDayTypeEnum);
           
            return freqSubDayTypeEnum;
        }
       
        /// <summary>
        /// Linear search of the shared schedules as the JobServer currently holds them, without a
        /// refresh; a miss returns false and a null schedule.
        /// </summary>
        public bool GetJobSchedule(int jobScheduleId, out JobSchedule jobSchedule)
        {
            jobSchedule = null;
            var sharedJobs = JobServer.SharedSchedules;
            foreach (JobSchedule jobSchx in sharedJobs)
            {
                if (jobSchx.ID == jobScheduleId)
                {
                    jobSchedule = jobSchx;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same search by name, ignoring case; the schedule creators use it after Create to read
        /// back the ID the server assigned.
        /// </summary>
        public bool GetJobSchedule(string jobScheduleName, out JobSchedule jobSchedule)
        {
            jobSchedule = null;            
            var sharedJobs = JobServer.SharedSchedules;
            foreach (JobSchedule jobSchx in sharedJobs)
            {
                if (string.Compare(jobSchx.Name,jobScheduleName,true)==0)
                {
                    jobSchedule = jobSchx;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds up the weekday bit values from _FrequenceyIntervalWeekly, Sunday 1 through Saturday
        /// 64, after upper-casing each name, to give the Agent's weekly frequency interval. For
        /// example ["Monday", "Friday"] gives 2 + 32 = 34. Names not in the table are skipped, and
        /// an empty list gives 0.
        /// </summary>
        private int FrequencyBitWiseEncoder(List<string> weekDays)
        {
            int result = 0, day = 0;
            foreach (string s in weekDays)
            {
                if (_FrequenceyIntervalWeekly.TryGetValue(s.ToUpper(), out day))
                {
                    result = result + day;
                }

            }
            return result;
        }
        /// <summary>
        /// Turns a duration into "M mins S secs"; a null duration is treated as zero and gives "0
        /// mins 0 secs".
        /// </summary>
        private string FormatTimeDuration(TimeSpan? _duration)
        {
            TimeSpan duration = _duration ?? new TimeSpan();
            var min = duration.TotalMinutes;
            var minutes = Math.Floor(duration.TotalSeconds / 60);
            // Minutes are the floor of total seconds over 60 and seconds the remainder, so 125
            // seconds gives "2 mins 5 secs"; fractions of a second remain in the seconds figure.
            var seconds = duration.TotalSeconds % 60;


            return string.Format("{0} mins {1} secs", minutes, seconds);
        }
        /// <summary>
        /// Returns history rows newest first by RunDateTime, either all of them or only those whose
        /// category matches case-insensitively. Unlike ViewJobHistoryAll, Duration is copied as
        /// stored and RunDateTime is carried along for sorting on the caller's side.
        /// </summary>
        public List<JobHistoryDTO> GetAllJobHistories(string category = null)
        {
            var jobHistoryDTOList = new List<JobHistoryDTO>();
            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                // A null category means no filter; an empty string is still a filter, and matches
                // only rows whose category is empty.
                var dmDashBoardJobs = category == null ? dB_bckuprestoremgrEntities.DM_V_Job_History.OrderByDescending(h =>h.RunDateTime).ToList()
                        : dB_bckuprestoremgrEntities.DM_V_Job_History.Where(j=>string.Compare(j.CategoryName,category,true)==0).OrderByDescending(h => h.RunDateTime).ToList();
                
               
                foreach (DM_V_Job_History dmJob in dmDashBoardJobs)
                {
                    //default it to 0 if we didn't get anything from the DB.  but only 1 job should be returned here
                    var jobHistoryDTO = new JobHistoryDTO
                    {
                        JobName = dmJob.JobName,
                        Duration =dmJob.Duration,
                        Enabled = dmJob.Enabled == 1 ? true : false,
                        RetriesAttempted = dmJob.RetriesAttempted,
                        RunDateTime = dmJob.RunDateTime,
                        RunTime = FormatTime(dmJob.RunTime.ToString()),
                        RunDate = FormatDate(dmJob.RunDate.ToString()),
                        RunOutCome = dmJob.RunOutCome,
                        ServerName = dmJob.ServerName,
                        Status = dmJob.Status,
                        Step1Message = dmJob.Step1Message
                    };
                    
                    jobHistoryDTOList.Add(jobHistoryDTO);
                }
            }
            return jobHistoryDTOList;
        }
        /// <summary>
        /// Lists the name of every WeekDays enum member whose bits are all set in the mask, in enum
        /// order. For example mask 34 gives Monday and Friday. A member that combines several days
        /// is listed too when all its days are set, alongside the single days.
        /// </summary>
        public List<string> WeeklyFrequencyBitWiseDecoder(int frequencyMask)
        {
            List<string> wdays = new List<string>();

            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.WeekDays));
            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.WeekDays wday = (Microsoft.SqlServer.Management.Smo.Agent.WeekDays)item;
                dict.Add(wday.ToString(), (int)item);
            }


            foreach (KeyValuePair<string, int> kvp in dict)
            {
                // The test is a full-bit match: a multi-bit member counts only when every one of
                // its bits is present.
                if ((frequencyMask & kvp.Value) == kvp.Value)
                {
                    wdays.Add(kvp.Key);
                }
            }

            return wdays;
        }
        /// <summary>
        /// Unlike the weekly decoder, this is an exact lookup: the mask must equal one
        /// MonthlyRelativeWeekDays value, and anything else gives an empty string.
        /// </summary>
        public string MonthlyRelativeFrequencyBitWiseDecoder(int frequencyMask)
        {
            List<string> wdays = new List<string>();

            Array values = Enum.GetValues(typeof(Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays));
            Dictionary<int, string> dict = new Dictionary<int, string>();
            foreach (var item in values)
            {
                Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays wday = (Microsoft.SqlServer.Management.Smo.Agent.MonthlyRelativeWeekDays)item;
                dict.Add((int)item, wday.ToString());
            }


            if (dict.ContainsKey(frequencyMask))
            {
                return dict[frequencyMask];
            }
            return string.Empty;
        }
        /// <summary>
        /// Takes an Agent date held as an eight-digit yyyymmdd integer in text form and rebuilds it
        /// as MM/dd/yyyy before parsing with the invariant culture. Empty text gives an empty
        /// string. Any other length than eight digits makes Substring or ParseExact throw.
        /// </summary>
        private string FormatDate(string fmtDate)
        {
            if (fmtDate.Length == 0)
                return string.Empty;

            var year = fmtDate.Substring(0, 4);
            var month = fmtDate.Substring(4, 2);
            var day = fmtDate.Substring(6, 2);

            string yyyymmdd = string.Format("{0}/{1}/{2}", month, day, year);
            string format = "MM/dd/yyyy";
            DateTime dateTime = DateTime.ParseExact(yyyymmdd, format, CultureInfo.InvariantCulture);

            // The parsed date is then rendered by the project's date extension, so the display
            // format is decided there, not here.
            return dateTime.ConvertToDateString();
        }
        /// <summary>
        /// True only when the configured time format is exactly "HH:mm"; any other format string,
        /// including other 24-hour patterns, selects the 12-hour output.
        /// </summary>
        private bool Is24HourSupported()
        {
            var timeFormat = DateUtilities.GetTimeFormat();
            if (timeFormat == "HH:mm")
                return true;
            return false;
        }
        /// <summary>
        /// Turns an Agent time held as an HHMMSS integer with leading zeros dropped into "h:mm
        /// AM/PM " with a trailing space. The length of the text tells which parts are present, and
        /// seconds are discarded.
        /// </summary>
        private string FormatTime12Hour(string fmtTime)
        {
            fmtTime = fmtTime.Trim();
            var ampm = "AM"; var hr = "0"; var mm = "0";

            if (fmtTime.Length == 0)
                return string.Empty;
            //deal with midnight
            if (fmtTime == "0")
                return "12:00 AM";

            // Three or four digits mean the hour is zero and only minutes and seconds are present:
            // "500" is 00:05:00 and gives minutes "05", while "1500" gives minutes "15".
            if (fmtTime.Length == 3 || fmtTime.Length == 4)
            {
                ampm = "AM";
                mm = fmtTime.Length == 3 ? string.Format("0{0}", fmtTime.Substring(0, 1)) : fmtTime.Substring(0, 2);
            }
            // Five or six digits carry an hour: "93000" gives hour "9" and minutes "30", and
            // "143000" gives hour "14" and minutes "30"; the minutes always sit four characters
            // from the end.
            if (fmtTime.Length == 5 || fmtTime.Length == 6)
            {
                var length = fmtTime.Length;
                var index = fmtTime.Length - 4;
                hr = fmtTime.Length == 5 ? fmtTime.Substring(0, 1) : fmtTime.Substring(0, 2);
                mm = fmtTime.Substring(index, 2);
            }

            // Hours are read as integers from this point on: 12 stays as 12 but becomes PM.
            if (int.Parse(hr) == 12)
                ampm = "PM";

            if (int.Parse(hr) > 12)
            {
                ampm = "PM";
                hr = (int.Parse(hr) - 12).ToString();
            }
            // Hour 0 is written as 12 AM, so "1500" ends up as "12:15 AM " and "143000" as "2:30
            // PM ".
            if (int.Parse(hr) == 0)
            {
                ampm = "AM";
                hr = "12";
            }

            // Hours are not zero-padded, unlike minutes.
            return string.Format("{0}:{1} {2} ", hr, mm, ampm);
        }
        /// <summary>
        /// Same parsing as FormatTime12Hour, but the hour is kept as stored: "143000" gives
        /// "14:30", "93000" gives "9:30" and "1500" gives "0:15". The text "0" alone gives "00:00",
        /// and empty text gives an empty string.
        /// </summary>
        private string FormatTime24Hr(string fmtTime)
        {
            fmtTime = fmtTime.Trim();
            var hr = "0"; var mm = "0";

            if (fmtTime.Length == 0)
                return string.Empty;



            //deal with midnight
            if (fmtTime == "0")
                return "00:00";


            if (fmtTime.Length == 3 || fmtTime.Length == 4)
            {

                mm = fmtTime.Length == 3 ? string.Format("0{0}", fmtTime.Substring(0, 1)) : fmtTime.Substring(0, 2);
            }
            if (fmtTime.Length == 5 || fmtTime.Length == 6)
            {
                var length = fmtTime.Length;
                var index = fmtTime.Length - 4;
                hr = fmtTime.Length == 5 ? fmtTime.Substring(0, 1) : fmtTime.Substring(0, 2);
                mm = fmtTime.Substring(index, 2);
            }



            return string.Format("{0}:{1}", hr, mm);
        }
        /// <summary>
        /// Chooses the 24-hour or 12-hour form on every call from the configured time format, so a
        /// change in that setting takes effect without restarting.
        /// </summary>
        private string FormatTime(string fmtTime)
        {
            if (Is24HourSupported())
                return FormatTime24Hr(fmtTime);
            return FormatTime12Hour(fmtTime);
        }

        /// <summary>
        /// Reads the scheduled-jobs view newest first by creation date, optionally filtered by
        /// category ignoring case, and maps each row to a display DTO through the decode and format
        /// helpers.
        /// </summary>
        public List<ScheduledJobDTO> GetAllScheduledJobs(string category = null)
        {

            var scheduledJobDTOList = new List<ScheduledJobDTO>();
            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                var dmDashBoardJobs = category == null ?
                dB_bckuprestoremgrEntities.DM_V_Scheduled_Jobs.OrderByDescending(c=>c.date_created).ToList():
                 dB_bckuprestoremgrEntities.DM_V_Scheduled_Jobs.Where(c => string.Compare(c.CategoryName, category, true) == 0).OrderByDescending(c => c.date_created).ToList();
                    

                // A null ScheduleId becomes ID 0. Start and end dates of 0 become empty text. For
                // one-time schedules the next run date and time are left empty, and a next run
                // date of 0 is left empty too. Frequency intervals are decoded through the same
                // path that GetAllSchedules uses.
                foreach (DM_V_Scheduled_Jobs dmJob in dmDashBoardJobs)
                {
                    //default it to 0 if we didn't get anything from the DB.  but only 1 job should be returned here
                    var scheduledJobDTO = new ScheduledJobDTO
                    {   ID=dmJob.ScheduleId??0,                        
                        JobName = dmJob.JobName,
                        ScheduleName = dmJob.ScheduleName,
                        ScheduleCreated = dmJob.ScheduleCreated,
                        ActiveStartDate = dmJob.ActiveStartDate == 0 ? string.Empty : FormatDate(dmJob.ActiveStartDate.ToString()),
                        ActiveEndDate = dmJob.ActiveEndDate == 0 ? string.Empty : FormatDate(dmJob.ActiveEndDate.ToString()),
                        ActiveEndTime = FormatTime(dmJob.ActiveEndTime.ToString()),
                        ActiveStartTime = FormatTime(dmJob.ActiveStartTime.ToString()),
                        DateCreated = DateUtilities.ConvertToDateTimeString(dmJob.date_created),
                        FreqType = DecodeFreqTypeGetLiteral(dmJob.FreqType),
                        FrequencyIntervals = this.DecodeFrequencyInterval(DecodeFreqTypeGetEnum(dmJob.FreqType), dmJob.freq_interval),
                        JobEnabled = Convert.ToBoolean(dmJob.JobEnabled),
                        NextRunDate = dmJob.NextRunDate == 0 || DecodeFreqTypeGetLiteral(dmJob.FreqType).ToUpper() == "ONETIME" ? string.Empty : FormatDate(dmJob.NextRunDate.ToString()),
                        NextRunTime =DecodeFreqTypeGetLiteral(dmJob.FreqType).ToUpper() == "ONETIME" ? string.Empty : FormatTime(dmJob.NextRunTime.ToString())

                    };


                    scheduledJobDTOList.Add(scheduledJobDTO);
                }
            }
            return scheduledJobDTOList;
        }
        /// <summary>
        /// Throws when the job does not exist on the server. It then loads the whole scheduled-jobs
        /// view and keeps the schedule IDs of rows whose JobID text matches the input ignoring
        /// case; a null ScheduleId is reported as -1.
        /// </summary>
        public List<int> GetAssignedSchedulesByJobId(string jobId)
        {
            Job job = null;
            List<int> schedules = new List<int>();

            if (!GetJobByJobId(jobId, out job))
                throw new Exception("Unable to find Job");
            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {

                var ScheduledJob = dB_bckuprestoremgrEntities.DM_V_Scheduled_Jobs.ToList();
                foreach (var item in ScheduledJob)
                {
                    // Unlike GetJobByJobId, the input is not trimmed here, so surrounding spaces
                    // pass the existence check but match no rows.
                    if (string.Compare(item.JobID.ToString(), jobId, true) == 0)
                        schedules.Add(item.ScheduleId??-1);
                }
            }
            return schedules;
        }

        /// <summary>
        /// Formats a time of day as "h:mm AM/PM". For example 0:05 gives "12:05 AM", 9:07 gives
        /// "9:07 AM", 12:00 gives "12:00 PM" and 13:30 gives "1:30 PM".
        /// </summary>
        public string DateTimeConvertToReadable(TimeSpan ts)
        {
            var ampm = "PM";
            var hours = ts.Hours.ToString();
            var mins = ts.Minutes.ToString();

            // Midnight is written as hour 12; the AM set here is set again by the next check,
            // since 0 is also below 12.
            if(ts.Hours==0)
            {
                hours = "12";
                ampm = "AM";
            }

            if (ts.Hours < 12)
                ampm = "AM";


            // Only hours above 12 are reduced, so noon keeps "12" and the initial "PM".
            if (ts.Hours > 12)
            {
                hours = (ts.Hours - 12).ToString();
                ampm = "PM";
            }
            if (ts.Minutes == 0)
                mins = "00";
            // Every minute value from 0 to 9 gets a leading zero, which also covers the "00" case
            // above.
            if (ts.Minutes <= 9)
                mins = string.Format("0{0}", ts.Minutes.ToString());

            return string.Format("{0}:{1} {2}", hours, mins, ampm);
        }
        /// <summary>
        /// Returns the shared schedules whose upper-cased name contains Filtertype, with the filter
        /// text removed from the displayed name, newest first. Blank input returns null rather than
        /// an empty list or all schedules.
        /// </summary>
        public List<ScheduleDTO> GetAllSchedules(string Filtertype)
        {
            if (Filtertype.Trim() == string.Empty)
                return null;

            var results = new List<ScheduleDTO>();
            JobScheduleCollection scheduleCollection = _server.JobServer.SharedSchedules;
            // The collection is refreshed before reading, so schedules created or dropped on the
            // server since the last load are reflected.
            scheduleCollection.Refresh(true); //Bug ?#DM-96
            foreach (JobSchedule js in scheduleCollection)
            {                
                // Only the schedule name is upper-cased, so Filtertype must be given in upper
                // case, as the SchedulingTypes prefixes are.
                if(js.Name.ToUpper().Contains(Filtertype))
                {
                    // Replace is case-sensitive and removes every occurrence of the filter text,
                    // so "BACKUP_SCHD_Nightly" shows as "Nightly".
                    string JsName = js.Name.Replace(Filtertype,string.Empty); 
                    ScheduleDTO scheduleDTO = new ScheduleDTO
                    { ID = js.ID, 
                      Name =JsName, 
                      Description =js.Description(),
                       ActiveStartDate = js.ActiveStartDate.ConvertToDateString(), ActiveEndDate = js.ActiveEndDate.ConvertToDateString(),
                        ActiveStartTimeOfDay = Is24HourSupported()? js.ActiveStartDate.Date.Add(js.ActiveStartTimeOfDay).ToString("HH:mm", CultureInfo.InvariantCulture) : js.ActiveStartDate.Date.Add(js.ActiveStartTimeOfDay).ToString("hh:mm tt", CultureInfo.InvariantCulture)  ,//Missing 0 in single hour time.
                        ActiveEndTimeOfDay = Is24HourSupported() ? js.ActiveEndDate.Date.Add(js.ActiveEndTimeOfDay).ToString("HH:mm", CultureInfo.InvariantCulture) : js.ActiveEndDate.Date.Add(js.ActiveEndTimeOfDay).ToString("hh:mm tt", CultureInfo.InvariantCulture) , 
                        DateCreated=js.DateCreated , 
                        JobCount =js.JobCount,
                        FreqType =js.FrequencyTypes.ToString() ,
                        FrequencyIntervals =DecodeFrequencyInterval(js.FrequencyTypes, js.FrequencyInterval) ,
                        IsEnabled =js.IsEnabled ,IsAssigned =js.JobCount>0?true:false };
                    results.Add(scheduleDTO);
                }
            }

            // The comparer orders by DateCreated ascending, and the Reverse that follows turns
            // this into newest first.
            results.Sort(new SortJobScheduleComparer());//-1 if your x is less than y, 1 if greater, 0 if equal.
            results.Reverse();
            return results;
        }
        /// <summary>
        /// Turns a frequency type and its interval into display lines. OneTime gives "Once", Daily
        /// with 1 gives "Every 1 Day", Weekly gives the decoded day names, MonthlyRelative gives
        /// one weekday code name or an empty string, and Monthly with 15 gives "Day 15 ". Any other
        /// frequency type gives an empty list.
        /// </summary>
        private List<string> DecodeFrequencyInterval(FrequencyTypes frequencyType, int frequencyInterval)
        {
            List<string> frequencyInterv = new List<string>();
            string result = string.Empty;


            if (FrequencyTypes.OneTime == frequencyType)
            {
                result = string.Format("{0}", "Once");
                frequencyInterv.Add(result);
            }
            if (FrequencyTypes.Daily == frequencyType)
            {
                result = string.Format("Every {0} Day", frequencyInterval.ToString());
                frequencyInterv.Add(result);
            }
            if (FrequencyTypes.Weekly == frequencyType)
            {              
                // The weekly branch replaces the list instead of adding to it, since the decoder
                // returns one entry per day.
                frequencyInterv = this.WeeklyFrequencyBitWiseDecoder(frequencyInterval);
            }
           
            if (FrequencyTypes.MonthlyRelative == frequencyType)
            {                
                // The relative code is added even when it did not decode, leaving an empty string
                // as the single entry.
                result = this.MonthlyRelativeFrequencyBitWiseDecoder(frequencyInterval);
                frequencyInterv.Add(result);
            }
            if (FrequencyTypes.Monthly == frequencyType)
            {
                result = string.Format("Day {0} ", frequencyInterval);
                frequencyInterv.Add(result);
            }
            return frequencyInterv;
        }
        /// <summary>
        /// Returns jobScheduleId
        /// </summary>
        /// <param name="scheduleName"></param>
        /// <param name="activeStartDateTime"></param>
        /// <param name="activeEndDateTime"></param>
        /// <param name="frequencyRecurrenceFactorWeek">how many weeks gap, 1 for every week.</param>
        /// <param name="reOcurringDays">reoccurance Sunday,Monday,etc</param>
        /// <returns></returns>
        /// 
        public int CreateReOccurringJobScheduleWeekly(string scheduleName, DateTime activeStartDateTime, DateTime activeEndDateTime, int frequencyRecurrenceFactorWeek, List<string> reOcurringDays)
        {
            // The schedule is built locally; nothing reaches the server until Create below.
            JobSchedule js = new JobSchedule(_server.JobServer, scheduleName);
            js.FrequencyTypes = FrequencyTypes.Weekly;//Specifies jobs are repeated weekly on one or more days.
            // Only the date parts are kept here; the times of day are carried separately in
            // ActiveStartTimeOfDay and ActiveEndTimeOfDay.
            js.ActiveStartDate = activeStartDateTime.Date; //date is only allowed.
            js.ActiveEndDate = activeEndDateTime.Date;//date is only allowed.
            js.IsEnabled = true;
            js.FrequencyRecurrenceFactor = frequencyRecurrenceFactorWeek; //how many weeks gap, 1 for every week.
            // The weekday names become a bit mask, e.g. Monday and Friday give 34; names that
            // match no day contribute nothing.
            js.FrequencyInterval = FrequencyBitWiseEncoder(reOcurringDays);
            // Hours and minutes are taken from the DateTime arguments, and seconds are dropped.
            js.ActiveStartTimeOfDay = new TimeSpan(activeStartDateTime.Hour, activeStartDateTime.Minute, 0);
            js.ActiveEndTimeOfDay = new TimeSpan(activeEndDateTime.Hour, activeEndDateTime.Minute, 0);

            js.Create();            
            JobSchedule js2 = null;
            // The new schedule is read back by name to get the ID the server assigned. If the
            // lookup misses, js2 stays null and reading its ID throws a NullReferenceException.
            GetJobSchedule(scheduleName, out js2);
            return js2.ID;
        }
        //Runs every day, (every other day)
        //Runs every 5th day, (every other 5th day)
        public int CreateReOccurringJobScheduleDaily(string scheduleName, DateTime activeStartDate, DateTime activeEndDate, TimeSpan activeStartTimeOfDay)
        {
            // Daily with an interval of 1 runs every day between the given dates at the start
            // time. No end time or sub-day repetition is set, so the job fires once a day.
            JobSchedule js = new JobSchedule(_server.JobServer, scheduleName);
            js.FrequencyTypes = FrequencyTypes.Daily; //Specifies jobs are repeated daily
            js.ActiveStartDate = activeStartDate; //date is only allowed.
            js.ActiveEndDate = activeEndDate;//date is only allowed.
            js.IsEnabled = true;
            //1 well be every day.
            //2 is every other day.
            js.FrequencyInterval = 1;
            // The dates are assigned as passed, with any time part they carry; the run time comes
            // only from this TimeSpan.
            js.ActiveStartTimeOfDay = activeStartTimeOfDay;

            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(scheduleName, out js2);
            // As in the weekly creator, the ID is read back by name after Create.
            return js2.ID;
        }
        //Runs every 5 secs, between select times.
        public int CreateReOccurringJobScheduleDaily(string scheduleName, FrequencySubDayTypes frequencySubDayType, int frequencySubDayInterval, DateTime activeStartDate, DateTime activeEndDate, TimeSpan activeStartTimeOfDay, TimeSpan activeEndTimeOfDay)
        {
            // Daily every day, repeating within each day: for example Minute with 15 repeats every
            // 15 minutes between the start and end times of day, on each day from the start date
            // to the end date.
            JobSchedule js = new JobSchedule(_server.JobServer, scheduleName);
            js.FrequencyTypes = FrequencyTypes.Daily; //Specifies jobs are repeated daily
            js.FrequencyInterval = 1;
            //Inteval.  Seconds,Minutes,Hours
            //ends recurrence daily.
            js.FrequencySubDayInterval = frequencySubDayInterval;
            // The sub-day type decides the unit of frequencySubDayInterval (seconds, minutes or
            // hours) and so how often the run repeats within the day.
            js.FrequencySubDayTypes = frequencySubDayType;
            js.IsEnabled = true;

            js.ActiveStartDate = activeStartDate; //date is only allowed.
            js.ActiveStartTimeOfDay = activeStartTimeOfDay;
            js.ActiveEndDate = activeEndDate;//date is only allowed.
            // The end time bounds the daily repetition window; the last run happens at or before
            // this time each day.
            js.ActiveEndTimeOfDay = activeEndTimeOfDay;
            //next up is max time of 23:59:59            
            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(scheduleName, out js2);
            return js2.ID;
        }
        /// <summary>
        /// Builds a monthly schedule that runs on a fixed day of the month every N months, from the
        /// request's text fields. A missing name, a name that already exists after prefixing, and
        /// non-numeric day or month text all throw before Create. It returns the server-assigned
        /// schedule ID.
        /// </summary>
        public int CreateReOccurringJobScheduleMonthlyDayOccurrence(MonthlyScheduleRequestByDayDTO monthlyScheduleRequestByDayDto)
        {
            var IsEnabled = true;
            // The far end date used when the request asks for no end date; its time of day is
            // midnight.
            DateTime activeEndDate = new DateTime(9999, 12, 31);
            DateTime startDiteTime = DateTime.Parse(monthlyScheduleRequestByDayDto.StartDateTime);

            // A HasNoEndDate that does not parse as a Boolean leaves false, so the end date is
            // then parsed from EndDateTime, and DateTime.Parse throws when that text is not a
            // date.
            Boolean.TryParse(monthlyScheduleRequestByDayDto.HasNoEndDate, out IsEnabled);
            if (!IsEnabled)
                activeEndDate = DateTime.Parse(monthlyScheduleRequestByDayDto.EndDateTime);

            var validDBNamePrefix = "ALL";

            // The prefix comes from SchedulingTypes; see the rules there for unknown filter types.
            SchedulingTypes.TryGetValue(monthlyScheduleRequestByDayDto.FilterType, out validDBNamePrefix);          
           
            if(monthlyScheduleRequestByDayDto.ScheduleName == string.Empty)
                throw new Exception(NO_SCHEDULENAME_PROVIDED);


            // The stored name is prefix plus user name, and this full name is what the duplicate
            // check and the read-back below use.
            string jobScheduleNameString = string.Format("{0}{1}", validDBNamePrefix, monthlyScheduleRequestByDayDto.ScheduleName);
         
            // The name lookup ignores case, so two names that differ only in case count as a
            // conflict.
            if (HasExistingJobSchedule(jobScheduleNameString))
                throw new Exception(string.Format(EXISTING_SCHEDULE_NAME_CONFLICT,monthlyScheduleRequestByDayDto.ScheduleName));

            JobSchedule js = new JobSchedule(_server.JobServer, jobScheduleNameString);


            //Day Occurrence, Monthly Occurence.
            //Setup UI for Occurence day (if user enters occurs 10th every 1 months.)                       
            js.FrequencyTypes = FrequencyTypes.Monthly; //Specifies jobs are repeated monthly on a date in the calendar.
            js.ActiveStartDate = startDiteTime;
            js.ActiveEndDate = activeEndDate;//date is only allowed.
            js.IsEnabled = true;
            // The recurrence factor is the number of months between runs, and the interval is the
            // day of the month: IntervalDay "10" with IntervalMonths "1" runs on the 10th of every
            // month.
            js.FrequencyRecurrenceFactor = int.Parse(monthlyScheduleRequestByDayDto.IntervalMonths);
            js.FrequencyInterval = int.Parse(monthlyScheduleRequestByDayDto.IntervalDay);
            js.ActiveStartTimeOfDay =startDiteTime.TimeOfDay;
            // The end time of day is taken from the end date, which is midnight when there is no
            // end date.
            js.ActiveEndTimeOfDay = activeEndDate.TimeOfDay;
            //time of day
            if (string.Compare(monthlyScheduleRequestByDayDto.DailyOccurenceType, "OccursOnceAt", true) == 0)
            {
                // OccursOnceAt runs once per scheduled day, at the start time of day.
                js.FrequencySubDayTypes = FrequencySubDayTypes.Once;
            }
            if (string.Compare(monthlyScheduleRequestByDayDto.DailyOccurenceType, "OccursEvery", true) == 0)
            {
                FrequencySubDayTypes freqSubyType = FrequencySubDayTypes.Unknown;
                // For OccursEvery, an unrecognised sub-day type leaves Unknown, which is assigned
                // as it is. When DailyOccurenceType matches neither value, no sub-day settings are
                // made at all.
                this.DecodeFreqSubDayType(monthlyScheduleRequestByDayDto.FreqSubdayType, out freqSubyType);
                js.FrequencySubDayTypes = freqSubyType;
                //minute,hour,second
                js.FrequencySubDayInterval = int.Parse(monthlyScheduleRequestByDayDto.FreqSubdayInterval);
            }

            // Create sends the schedule to the server; the ID is then read back by the prefixed
            // name.
            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(jobScheduleNameString, out js2);
            return js2.ID;
        }

        /// <summary>
        /// Builds a monthly schedule that runs on a relative day, such as a given occurrence of a
        /// weekday, every N months. Name prefixing, the duplicate-name check and the sub-day
        /// handling follow CreateReOccurringJobScheduleMonthlyDayOccurrence. Dates here go through
        /// DateUtilities with a fixed "00:00" time argument rather than DateTime.Parse.
        /// </summary>
        public int CreateReOccurringJobScheduleMonthlyRelativeOccurrence(MonthlyScheduleRequestRelativeDTO monthlyScheduleRequestRelativeDto)
        {
            var IsEnabled = true;
            DateTime startDiteTime = DateTime.Now;

            DateTime activeEndDate = new DateTime(9999, 12, 31);

            // The start date is converted with the project's date helper, passing "00:00" as the
            // time text.
            startDiteTime = DateUtilities.ConvertToDateTime(monthlyScheduleRequestRelativeDto.StartDateTime,"00:00");
                
            // As in the day-based creator, text that is not a Boolean counts as false and leads to
            // reading EndDateTime.
            Boolean.TryParse(monthlyScheduleRequestRelativeDto.HasNoEndDate, out IsEnabled);            
            // An end date that converts to DateTime.MinValue is ignored, leaving the far end date
            // in place.
            if (!IsEnabled)
                if (DateUtilities.ConvertToDateTime(monthlyScheduleRequestRelativeDto.EndDateTime, "00:00") != DateTime.MinValue)
                    activeEndDate = DateUtilities.ConvertToDateTime(monthlyScheduleRequestRelativeDto.EndDateTime,"00:00");

            var validDBNamePrefix = "ALL";

            // Same prefix lookup as the day-based creator, with the same result for unknown filter
            // types.
            SchedulingTypes.TryGetValue(monthlyScheduleRequestRelativeDto.FilterType, out validDBNamePrefix);

            if (monthlyScheduleRequestRelativeDto.ScheduleName == string.Empty)
                throw new Exception(NO_SCHEDULENAME_PROVIDED);


            string jobScheduleNameString = string.Format("{0}{1}", validDBNamePrefix, monthlyScheduleRequestRelativeDto.ScheduleName);

            if (HasExistingJobSchedule(jobScheduleNameString))
                throw new Exception(string.Format(EXISTING_SCHEDULE_NAME_CONFLICT, monthlyScheduleRequestRelativeDto.ScheduleName));
            

            JobSchedule js = new JobSchedule(_server.JobServer, jobScheduleNameString);

            //Day Occurrence, Monthly Occurence.
            //Setup UI for Occurence day (if user enters occurs 10th every 1 months.)                       
            js.FrequencyTypes = FrequencyTypes.MonthlyRelative; //Specifies jobs are repeated monthly on a relative day of the month.
            FrequencyRelativeIntervals frequencyRelativeInterval = FrequencyRelativeIntervals.First;
            // The relative interval (first, second and so on) is decoded from its name, and it is
            // applied further down only when the decode succeeded.
            bool ok = DecodeFreqRelativeIntervalType(monthlyScheduleRequestRelativeDto.FrequencyRelativeInterval, out frequencyRelativeInterval);
            js.ActiveStartDate = startDiteTime.Date;
            js.ActiveEndDate = activeEndDate.Date;//date is only allowed.
            js.IsEnabled = true;
            //FrequencyInternal specifies the specific day of the month to run the job.
            js.FrequencyInterval = int.Parse(monthlyScheduleRequestRelativeDto.FrequencyDayInterval);
            // FrequencyDayInterval supplies the weekday code and this value the months between
            // runs. For example, with the relative interval "Second", Tuesday's code and "1", the
            // job runs on the second Tuesday of each month.
            js.FrequencyRecurrenceFactor = int.Parse(monthlyScheduleRequestRelativeDto.FrequencyMonthInterval);
            // On a failed decode the property is left as SMO initialised it, rather than set to
            // the First that the decoder wrote.
            if (ok)
                js.FrequencyRelativeIntervals = frequencyRelativeInterval;
            js.ActiveStartTimeOfDay = startDiteTime.TimeOfDay;
            // Both times of day come from DateTime values; the end time is midnight when there is
            // no end date.
            js.ActiveEndTimeOfDay = activeEndDate.TimeOfDay;
            //time of day
            if (string.Compare(monthlyScheduleRequestRelativeDto.DailyOccurenceType, "OccursOnceAt", true) == 0)
            {
                js.FrequencySubDayTypes = FrequencySubDayTypes.Once;
            }
            if (string.Compare(monthlyScheduleRequestRelativeDto.DailyOccurenceType, "OccursEvery", true) == 0)
            {
                FrequencySubDayTypes freqSubyType = FrequencySubDayTypes.Unknown;
                this.DecodeFreqSubDayType(monthlyScheduleRequestRelativeDto.FreqSubdayType, out freqSubyType);
                js.FrequencySubDayTypes = freqSubyType;
                //minute,hour,second
                js.FrequencySubDayInterval = int.Parse(monthlyScheduleRequestRelativeDto.FreqSubdayInterval);
            }

            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(jobScheduleNameString, out js2);
            return js2.ID;
        }
      
        /// <summary>
        /// Runs every month with a recurrence factor of 1. The one day named (a week day, Day,
        /// Weekday or Weekend) becomes its MonthlyRelativeWeekDays code; several days throw, as
        /// one monthly relative schedule holds one code. No relative interval is set here.
        /// </summary>
        public int CreateReOccurringJobScheduleMonthlyRelativeOccurence(string scheduleName, bool isEnabled, DateTime activeStartDate, DateTime activeEndDate, TimeSpan activeStartTimeOfDay, List<string> reOcurringDays)
        {
            JobSchedule js = new JobSchedule(_server.JobServer, scheduleName);
            js.FrequencyTypes = FrequencyTypes.MonthlyRelative;//Specifies jobs are repeated monthly on relavitve weekday, weekend, day.
            js.ActiveStartDate = activeStartDate; //date is only allowed.
            js.ActiveEndDate = activeEndDate;//date is only allowed.
            // Unlike the other creators, the enabled flag is taken from the caller here.
            js.IsEnabled = isEnabled;
            js.FrequencyRecurrenceFactor = 1;
            // Single throws when the list is empty or holds more than one name. A name not in
            // _FrequenceyIntervalRelativeMonthly, matched after upper-casing, throws a
            // KeyNotFoundException before anything reaches the server.
            js.FrequencyInterval = _FrequenceyIntervalRelativeMonthly[reOcurringDays.Single().ToUpper()];
            js.ActiveStartTimeOfDay = activeStartTimeOfDay;

            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(scheduleName, out js2);
            return js2.ID;
        }

        /// <summary>
        /// Runs once at the given date and time of day. The end is set to the same date and time,
        /// so the active window has no length and nothing can repeat.
        /// </summary>
        public int CreateOneTimeJobSchedule(string scheduleName, DateTime activeStartDate, TimeSpan activeStartTimeOfDay)
        {
            JobSchedule js = new JobSchedule(_server.JobServer, scheduleName);
            js.FrequencyTypes = FrequencyTypes.OneTime;//Specifies the job runs once.
            js.IsEnabled = true;
            js.ActiveStartDate = activeStartDate;
            js.ActiveStartTimeOfDay = activeStartTimeOfDay;
            //Always end on same time.
            js.ActiveEndDate = activeStartDate;
            // With start and end equal, the schedule's window closes at its single run.
            js.ActiveEndTimeOfDay = activeStartTimeOfDay;
            // A sub-day interval of 0 means no repetition within the day.
            js.FrequencySubDayInterval = 0;
            js.Create();
            JobSchedule js2 = null;
            GetJobSchedule(scheduleName, out js2);
            return js2.ID;
        }
        /// <summary>
        /// Returns the first history row whose job name matches ignoring case, mapped like
        /// ViewJobHistoryAll, or null when no row matches. With no ordering on the query, which row
        /// counts as first is left to the database.
        /// </summary>
        public JobHistoryDTO ViewJobHistory(string jobName)
        {

            using (var dB_bckuprestoremgrEntities = new IVISDM_BCKUP_RESTORE_MGREntities())
            {
                
                    // FirstOrDefault reads at most one row.
                    var jobHistory = dB_bckuprestoremgrEntities.DM_V_Job_History.Where(j=> string.Compare(j.JobName,jobName,true)==0).FirstOrDefault();
                    if (jobHistory != null)
                    {
                        //default it to 0 if we didn't get anything from the DB.  but only 1 job should be returned here
                        var jobHistoryDTO = new JobHistoryDTO
                        {
                            JobName = jobHistory.JobName,
                            Duration =jobHistory.Duration == null ? "0 mins": string.Format("{0} mins ",jobHistory.Duration ),
                            Enabled = jobHistory.Enabled == 1 ? true : false,
                            RetriesAttempted = jobHistory.RetriesAttempted,

                            RunTime = FormatTime(jobHistory.RunTime.ToString()),
                            RunDate = FormatDate(jobHistory.RunDate.ToString()),
                            RunOutCome = jobHistory.RunOutCome,
                            ServerName = jobHistory.ServerName,
                            Status = jobHistory.Status,
                            Step1Message = jobHistory.Step1Message

                        };
                        
                        return jobHistoryDTO;
                    }                
                return null;
            }

        }
        public void ViewJobStatus()
        {

        }
        #endregion

        /// <summary>
        /// Orders schedule DTOs by DateCreated, earliest first; GetAllSchedules reverses the sorted
        /// list so the newest comes first.
        /// </summary>
        private class SortJobScheduleComparer : IComparer<ScheduleDTO>
        {
            int IComparer<ScheduleDTO>.Compare(ScheduleDTO x, ScheduleDTO y)
            {
                // Equal creation times compare as 0, so List.Sort may leave such schedules in any
                // order.
                if (x.DateCreated > y.DateCreated)
                {
                    return 1;
                }
                else if (x.DateCreated < y.DateCreated)
                {
                    return -1;
                }
                else 
                {
                    return 0;
                }
            }
        }

    }
}
