/*
 * Helpers for the scheduling code: a job-category enum, checks of the SQL Server edition and of
 * the agent process, parsing of semicolon-separated schedule ids, and text formatting for times,
 * timestamped names and SMO job schedules. The edition check reads a stored configuration value
 * through SystemConfigMgr instead of querying the server, and the agent check asks the OS helper
 * about a process by name. Description calls ToReadableString for start times, so both give the
 * same 12-hour format.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Agent;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.Utilities.OS;


namespace Cytebex.POC.DM.Scheduling
{
    public enum EnumJobCategory
    {
        Backup,
        Restore,
        Scheduling,
        Trimming,
        Reporting,
        UnknownJobCat
    }

    public static class Utility
    {
        /// <summary>
        /// Accessor method to get the Edition attribute of the SQL Server Engine instance
        /// </summary>
        private static string GetSQLEdition()
        {
            // A new SystemConfigMgr is created on every call, and the edition is read from the
            // configuration entry named SQLEdition, not from the running server.
            SystemConfigMgr systemConfigManagement = new SystemConfigMgr();
            string SQLEdition = systemConfigManagement.GetSysConfigStringValue("SQLEdition").ToString();

            return SQLEdition;
        }

        /// <summary>
        /// Method to check whether SQL Express is running
        /// </summary>
        public static bool IsSQLExpressRunning()
        {
            // Compares the whole string, ignoring case: "express" gives true, while "Express
            // Edition" gives false.
            if (string.Compare(Utility.GetSQLEdition(), "Express", true) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Method to check whether SQL Server Agent is running or not
        /// </summary>
        public static bool IsSQLServerAgentRunning()
        {
            // The result simply mirrors App.IsRunning for the name SQLAGENT.
            if (!Cytebex.POC.Common.Utilities.OS.App.IsRunning("SQLAGENT"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method to parse string representation of semicolon-delimited SchedulIds
        /// </summary>
        public static bool TryParseScheduleIds(string scheduleIds, out List<int> listScheduleIds)
        {
            // The list is created before parsing, so after a failure the caller still gets a
            // non-null list holding the ids parsed before the bad entry.
            listScheduleIds = new List<int>();

            try
            {
                // Only the outer string is trimmed, and int.Parse allows spaces around each
                // number. "3;7;12" gives [3,7,12] and duplicates are kept, but a trailing
                // separator as in "3;7;" leaves an empty last piece that fails to parse.
                string[] stringScheduleIds = scheduleIds.Trim().Split(';');

                for (int counter = 0; counter < stringScheduleIds.Length; counter++)
                {
                    listScheduleIds.Add(int.Parse(stringScheduleIds[counter]));
                }

                return true;
            }
            catch
            {
                // Any exception ends up as false: a null input, a non-numeric piece, or a number
                // outside the Int32 range.
                return false;
            }
        }

        /// <summary>
        /// Method to add a string representation of hrs, mins in 12 hr format
        /// </summary>
        public static string ToReadableString(this TimeSpan span)
        {
            // Hours is the hour component, 0 to 23 for a non-negative span; whole days and seconds
            // are ignored.
            int hours = span.Hours;
            string merididum = "AM";

            // Traced: 0 becomes 12 AM, 12 stays 12 PM, 13 becomes 1 PM and 23 becomes 11 PM.
            if (hours >= 12)
            {
                if (hours > 12)
                    hours -= 12;
                merididum = "PM";
            }

            if (hours == 0)
                hours = 12;

            int mins = span.Minutes;

            string strMins = mins.ToString();

            // Minutes are padded to two digits, so 14:05 gives "2:05 PM ", and the trailing space
            // is kept in the result.
            if (mins == 0)
                strMins = "00";
            if (mins > 0 && mins < 10)
                strMins = string.Format("{0}{1}", "0", mins.ToString());

            string disp = string.Format("{0}:{1} {2} ", hours, strMins, merididum);

            return disp;
        }

        /// <summary>
        /// Method to generate unique name for any job/schedule with curr year/month/date/timestamp appended
        /// </summary>
        public static string GenerateUniqueNameTimeStamp()
        {
            // Uses local time at one-second resolution, so two calls within the same second return
            // the same name.
            DateTime dt = DateTime.Now;

            // MMM gives the upper-cased month abbreviation of the current culture. Day and hour
            // are not padded but minutes and seconds are, so 9:07:03 on the 5th of March gives
            // MAR_5_, then the year, then _90703.
            string month = dt.ToString("MMM").ToUpper();

            string day = dt.Day.ToString();

            string year = dt.Year.ToString();

            string hh = dt.TimeOfDay.Hours.ToString();

            int mm = dt.TimeOfDay.Minutes;

            int ss = dt.TimeOfDay.Seconds;

            string result = string.Empty;

            result = string.Format("{0}_{1}_{2}_{3}{4}{5}", month, day, year, hh,
                           (mm < 10 ? string.Format("0{0}", mm.ToString()) : mm.ToString()),
                           (ss < 10 ? string.Format("0{0}", ss.ToString()) : ss.ToString()));

            return result;
        }

        /// <summary>
        /// Method to return the schedule description of a schedule
        /// </summary>
        public static string Description(this JobSchedule jobSchedule)
        {
            // Builds a prefix from FrequencyTypes, then appends a suffix from
            // FrequencySubDayTypes. The checks are separate ifs, and a frequency type not listed
            // leaves the prefix empty.
            string scheduleDescription = string.Empty;

            if (jobSchedule.FrequencyTypes == FrequencyTypes.OneTime)
            {
                scheduleDescription = string.Format("Once on {0}/{1}/{2} at {3} ",
                                                jobSchedule.ActiveStartDate.Month.ToString(),
                                                jobSchedule.ActiveStartDate.Day.ToString(),
                                                jobSchedule.ActiveStartDate.Year.ToString(),
                                                jobSchedule.ActiveStartTimeOfDay.ToReadableString());
            }

            if (jobSchedule.FrequencyTypes == FrequencyTypes.Daily)
                scheduleDescription = "Everyday ";

            if (jobSchedule.FrequencyTypes == FrequencyTypes.Weekly)
                scheduleDescription = string.Format("Every {0} week(s) on ", jobSchedule.FrequencyRecurrenceFactor.ToString());

            if (jobSchedule.FrequencyTypes == FrequencyTypes.Monthly)
                scheduleDescription = string.Format("Every {0} months(s) on day {1} ", jobSchedule.FrequencyRecurrenceFactor.ToString(), jobSchedule.FrequencyInterval.ToString());
           
            if (jobSchedule.FrequencyTypes == FrequencyTypes.MonthlyRelative)
                scheduleDescription = string.Format("Every {0} months(s) on the {1} {2} ", jobSchedule.FrequencyRecurrenceFactor.ToString(), jobSchedule.FrequencyRelativeIntervals.ToString(), jobSchedule.FrequencyInterval.ToString());

            // The following are SubDayTypes to apply
            // None
            if (jobSchedule.FrequencySubDayTypes == FrequencySubDayTypes.Unknown)
                scheduleDescription += "No Sub-day interval defined";

            // Once
            if (jobSchedule.FrequencySubDayTypes == FrequencySubDayTypes.Once)
                scheduleDescription += string.Format("at {0}", jobSchedule.ActiveStartTimeOfDay.ToReadableString());

            // Second
            if (jobSchedule.FrequencySubDayTypes == FrequencySubDayTypes.Second)
                scheduleDescription += string.Format("every {0} second(s)", jobSchedule.FrequencySubDayInterval.ToString());

            // Hour
            if (jobSchedule.FrequencySubDayTypes == FrequencySubDayTypes.Hour)
                scheduleDescription += string.Format("every {0} hour(s)", jobSchedule.FrequencySubDayInterval.ToString());

            // Minutes
            if (jobSchedule.FrequencySubDayTypes == FrequencySubDayTypes.Minute)
                scheduleDescription += string.Format("every {0} minute(s)", jobSchedule.FrequencySubDayInterval.ToString());

            // Example: Daily with sub-day Once at 14:00 gives "Everyday at 2:00 PM "; Weekly every
            // 2 weeks with sub-day Hour interval 4 gives "Every 2 week(s) on every 4 hour(s)".
            return scheduleDescription;
        }
    }
}
