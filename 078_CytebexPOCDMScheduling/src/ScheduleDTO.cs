/*
 * Holds a schedule's settings as public fields with no behavior; active dates and times are
 * strings, while ID, DateCreated, IsEnabled, JobCount and IsAssigned are typed values.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Scheduling
{
    public class ScheduleDTO
    {
        #region public properties

        public string ActiveStartDate;

        public string ActiveStartTimeOfDay;

        public string ActiveEndDate;

        public string ActiveEndTimeOfDay;

        public string Name;

        public string Description;

        public string FreqType;

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<string> FrequencyIntervals;

        public int ID;

        public DateTime DateCreated;

        public bool IsEnabled;

        public int JobCount;

        public bool IsAssigned;

        #endregion
    }
}
