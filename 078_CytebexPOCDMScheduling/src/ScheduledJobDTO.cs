/*
 * Holds job fields and schedule fields side by side as public members with no behavior; the job's
 * DateCreated is a string while ScheduleCreated is a DateTime.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Scheduling
{
    public class ScheduledJobDTO
    {
        #region public properties

        public int ID;
        public string JobName;
        public bool JobEnabled;
        public string DateCreated;
        public string ScheduleName;
        public string FreqType;
        public DateTime ScheduleCreated;
        public string ActiveStartDate;
        public string ActiveStartTime;
        public string ActiveEndDate;
        public string ActiveEndTime;
        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public List<string> FrequencyIntervals;
        public int RetriesAttempted;
        public string NextRunDate;
        public string NextRunTime;
        #endregion
    }
}
