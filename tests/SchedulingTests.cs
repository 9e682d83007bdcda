using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using Microsoft.SqlServer.Management.Smo.Agent;
using Xunit;

namespace Cytebex.Tests
{
    // A weekly schedule, a full backup job on it, the job list and the job's deletion, through the
    // scheduling and backup handlers through the web dispatcher; SQL Server Agent is the
    // stand-in of stubs/SMO, which keeps jobs in the SQL Server stand-in's msdb.
    // ScheduleNewBackupJob files its job under the default category, UnknownJobCat.
    // A monthly relative schedule keeps its day's relative code (078 DBScheduler).
    public class SchedulingTests
    {
        [Fact]
        public void WeeklyBackupJobIsListedOnItsScheduleUntilDeleted()
        {
            string schedule = "wk" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var created = DispatcherTests.Dispatch("DBSchedulerUI", "AddRecurringWeeklyTimeSchedule", "ScheduleName", schedule, "StartDateTime", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd 02:30"),
                "EndDateTime", "", "NoEndDate", "true", "RecurrenceDays", "Monday;Friday", "FrequencyRecurrenceFactorWeek", "1");
            Assert.False(created.Error, created.Data as string);
            int scheduleId = (int)created.Data;

            var job = DispatcherTests.Dispatch("BackupRestoreUI", "ScheduleNewBackupJob", "DbBackupType", "FULL", "DbSelect", "IVISDM", "ScheduleID", scheduleId.ToString(), "UserId", "admin");
            Assert.False(job.Error, job.Data as string);

            var listed = DispatcherTests.Dispatch("DBSchedulerUI", "LoadAllScheduledJobs", "Category", "UnknownJobCat");
            Assert.False(listed.Error, listed.Data as string);
            var entry = ((List<ScheduledJobDTO>)listed.Data).Single(j => j.ID == scheduleId);
            Assert.StartsWith("BACKUP_IVISDM_FULL_", entry.JobName);
            Assert.Equal(new[] { "Monday", "Friday" }, entry.FrequencyIntervals.Select(d => d.Trim()).ToArray(), StringComparer.OrdinalIgnoreCase);
            Assert.True(entry.JobEnabled);

            var deleted = DispatcherTests.Dispatch("DBSchedulerUI", "DeleteJob", "JobName", entry.JobName);
            Assert.False(deleted.Error, deleted.Data as string);
            listed = DispatcherTests.Dispatch("DBSchedulerUI", "LoadAllScheduledJobs", "Category", "UnknownJobCat");
            Assert.DoesNotContain((List<ScheduledJobDTO>)listed.Data, j => j.JobName == entry.JobName);
            Assert.False(DBScheduler.Instance.HasExistingJob(entry.JobName));

            // the schedule, now without a job, can go too
            Assert.False(DispatcherTests.Dispatch("DBSchedulerUI", "DeleteSchedule", "ScheduleIds", scheduleId.ToString()).Error);
            Assert.False(DBScheduler.Instance.HasExistingJobSchedule(schedule));
        }

        // A monthly schedule on the first Wednesday keeps Wednesday's relative day code, not the
        // weekly bit of Wednesday (8, the code of any day).
        [Fact]
        public void AMonthlyRelativeScheduleOnWednesdayKeepsWednesday()
        {
            string schedule = "mr" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int scheduleId = DBScheduler.Instance.CreateReOccurringJobScheduleMonthlyRelativeOccurence(schedule, true, DateTime.Today.AddDays(1), new DateTime(9999, 12, 31), new TimeSpan(2, 30, 0), new List<string> { "Wednesday" });

            JobSchedule stored;
            Assert.True(DBScheduler.Instance.GetJobSchedule(scheduleId, out stored));
            Assert.Equal((int)MonthlyRelativeWeekDays.Wednesday, stored.FrequencyInterval);
            Assert.False(DispatcherTests.Dispatch("DBSchedulerUI", "DeleteSchedule", "ScheduleIds", scheduleId.ToString()).Error);
        }

        // A job on a daily schedule whose window opened yesterday runs again at midnight, so its
        // category has a job waiting, due then.
        [Fact]
        public void AJobOnADailyScheduleStartedYesterdayIsStillInTheQueue()
        {
            string name = "dq" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int scheduleId = DBScheduler.Instance.CreateReOccurringJobScheduleDaily(name, DateTime.Today.AddDays(-1), new DateTime(9999, 12, 31), TimeSpan.Zero);
            DBScheduler.Instance.AddJob(name, "SELECT 1", AgentSubSystem.TransactSql, EnumJobCategory.Scheduling);
            Assert.True(DBScheduler.Instance.AssignJobToSchedule(name, scheduleId));
            try
            {
                DateTime? pending;
                Assert.True(DBScheduler.Instance.HasExistingScheduledJobsInQueue(EnumJobCategory.Scheduling, out pending));
                Assert.Equal(DateTime.Today.AddDays(1), pending);
            }
            finally
            {
                Assert.False(DispatcherTests.Dispatch("DBSchedulerUI", "DeleteJob", "JobName", name).Error);
                Assert.False(DispatcherTests.Dispatch("DBSchedulerUI", "DeleteSchedule", "ScheduleIds", scheduleId.ToString()).Error);
            }
        }
    }
}
