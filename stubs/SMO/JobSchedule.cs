// Stand-in for SMO's SQL Server Agent schedules (Microsoft.SqlServer.Management.Smo.Agent): shared
// schedules kept in the SQL Server stand-in's msdb.sysschedules, attached to jobs through
// sysjobschedules, with the next run the Agent stand-in (Agent.cs) starts the job at.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Microsoft.SqlServer.Management.Smo.Agent
{
    public class JobSchedule
    {
        private readonly JobServer _server;

        public JobSchedule(JobServer server, string name)
        {
            _server = server;
            Name = name;
            IsEnabled = true;
            FrequencyRecurrenceFactor = 1;
            ActiveEndDate = new DateTime(9999, 12, 31);
            ActiveEndTimeOfDay = new TimeSpan(23, 59, 59);
        }

        internal JobSchedule(JobServer server, DataRow r)
        {
            _server = server;
            ID = Convert.ToInt32(r["schedule_id"]);
            Name = (string)r["name"];
            IsEnabled = Convert.ToInt32(r["enabled"]) == 1;
            FrequencyTypes = (FrequencyTypes)Convert.ToInt32(r["freq_type"]);
            FrequencyInterval = Convert.ToInt32(r["freq_interval"]);
            FrequencySubDayTypes = (FrequencySubDayTypes)Convert.ToInt32(r["freq_subday_type"]);
            FrequencySubDayInterval = Convert.ToInt32(r["freq_subday_interval"]);
            FrequencyRelativeIntervals = (FrequencyRelativeIntervals)Convert.ToInt32(r["freq_relative_interval"]);
            FrequencyRecurrenceFactor = Convert.ToInt32(r["freq_recurrence_factor"]);
            ActiveStartDate = JobServer.IntDate(Convert.ToInt32(r["active_start_date"]));
            ActiveEndDate = JobServer.IntDate(Convert.ToInt32(r["active_end_date"]));
            ActiveStartTimeOfDay = JobServer.IntTime(Convert.ToInt32(r["active_start_time"]));
            ActiveEndTimeOfDay = JobServer.IntTime(Convert.ToInt32(r["active_end_time"]));
            DateCreated = Convert.ToDateTime(r["date_created"]);
            JobCount = Convert.ToInt32(r["job_count"]);
        }

        public int ID { get; private set; }
        public string Name { get; set; }
        public bool IsEnabled { get; set; }
        public FrequencyTypes FrequencyTypes { get; set; }
        public int FrequencyInterval { get; set; }
        public FrequencySubDayTypes FrequencySubDayTypes { get; set; }
        public int FrequencySubDayInterval { get; set; }
        public FrequencyRelativeIntervals FrequencyRelativeIntervals { get; set; }
        public int FrequencyRecurrenceFactor { get; set; }
        public DateTime ActiveStartDate { get; set; }
        public DateTime ActiveEndDate { get; set; }
        public TimeSpan ActiveStartTimeOfDay { get; set; }
        public TimeSpan ActiveEndTimeOfDay { get; set; }
        public DateTime DateCreated { get; private set; }
        public int JobCount { get; private set; }

        public void Create()
        {
            if (_server.SharedSchedules.Contains(Name)) throw new InvalidOperationException("The schedule '" + Name + "' already exists.");
            DateCreated = DateTime.Now;
            _server.Execute("INSERT INTO dbo.sysschedules (name, enabled, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, " +
                "active_start_date, active_end_date, active_start_time, active_end_time, date_created) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                Name, IsEnabled ? 1 : 0, (int)FrequencyTypes, FrequencyInterval, (int)FrequencySubDayTypes, FrequencySubDayInterval, (int)FrequencyRelativeIntervals,
                FrequencyRecurrenceFactor, JobServer.DateInt(ActiveStartDate), JobServer.DateInt(ActiveEndDate), JobServer.TimeInt(ActiveStartTimeOfDay),
                JobServer.TimeInt(ActiveEndTimeOfDay), DateCreated);
            ID = _server.SharedSchedules[Name].ID;
        }

        public void Drop()
        {
            _server.Execute("DELETE FROM dbo.sysjobschedules WHERE schedule_id = @p0", ID);
            _server.Execute("DELETE FROM dbo.sysschedules WHERE schedule_id = @p0", ID);
        }

        /// <summary>The first run at or after the given time (at the start time of day; runs within a
        /// day are not repeated), or null where none is left.</summary>
        internal DateTime? NextRun(DateTime from)
        {
            DateTime end = ActiveEndDate.Date.Add(ActiveEndTimeOfDay);
            for (DateTime day = (from.Date > ActiveStartDate.Date ? from.Date : ActiveStartDate.Date); day <= end && day.Year < 9999; day = day.AddDays(1))
            {
                DateTime at = day.Add(ActiveStartTimeOfDay);
                if (at < from) continue;
                if (at > end) return null;
                int every = Math.Max(1, FrequencyRecurrenceFactor);
                switch (FrequencyTypes)
                {
                    case FrequencyTypes.OneTime: return day == ActiveStartDate.Date ? at : (DateTime?)null;
                    case FrequencyTypes.Daily: if ((day - ActiveStartDate.Date).Days % Math.Max(1, FrequencyInterval) == 0) return at; break;
                    case FrequencyTypes.Weekly:
                        if ((FrequencyInterval & (1 << (int)day.DayOfWeek)) != 0 && ((day - ActiveStartDate.Date).Days / 7) % every == 0) return at;
                        break;
                    case FrequencyTypes.Monthly:
                        if (day.Day == FrequencyInterval && ((day.Year - ActiveStartDate.Year) * 12 + day.Month - ActiveStartDate.Month) % every == 0) return at;
                        break;
                    // Monthly-relative, agent-start and idle schedules, like any other frequency
                    // type not handled above, never get a next run here, while SQL Server Agent
                    // runs a monthly-relative schedule on its set weekday of the month and starts
                    // the others when the Agent starts or the processor goes idle.
                    default: return null;
                }
                if (FrequencyTypes == FrequencyTypes.OneTime) return null;
            }
            return null;
        }
    }

    public class JobScheduleCollection : IEnumerable<JobSchedule>
    {
        private readonly JobServer _server;
        private readonly Job _job;
        private List<JobSchedule> _schedules;

        internal JobScheduleCollection(JobServer server, Job job) { _server = server; _job = job; Refresh(); }

        public void Refresh()
        {
            string sql = "SELECT s.*, (SELECT count(*) FROM dbo.sysjobschedules c WHERE c.schedule_id = s.schedule_id) AS job_count FROM dbo.sysschedules s";
            var table = _job == null ? _server.Query(sql + " ORDER BY s.schedule_id")
                : _server.Query(sql + " WHERE s.schedule_id IN (SELECT schedule_id FROM dbo.sysjobschedules WHERE job_id = @p0) ORDER BY s.schedule_id", _job.JobID);
            _schedules = table.Rows.Cast<DataRow>().Select(r => new JobSchedule(_server, r)).ToList();
        }

        public void Refresh(bool refreshChildObjects) { Refresh(); }

        public int Count { get { return _schedules.Count; } }
        public bool Contains(string name) { return this[name] != null; }
        public JobSchedule this[string name] { get { return _schedules.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public JobSchedule this[int index] { get { return _schedules[index]; } }
        internal JobSchedule ById(int id) { return _schedules.FirstOrDefault(s => s.ID == id); }
        public IEnumerator<JobSchedule> GetEnumerator() { return _schedules.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
