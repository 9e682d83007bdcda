/*
 * Holds one job-history record as public fields with no behavior; the run date appears both as a
 * string and as a nullable DateTime.
 */
using System;

namespace Cytebex.POC.DM.Scheduling
{
    public class JobHistoryDTO
    {
        #region public properties
        public string  JobName;
        public bool Enabled;
        public string RunDate;
        /// <summary>
        /// Nullable, so a record can leave this unset while RunDate still carries a string.
        /// </summary>
        public DateTime? RunDateTime;
        public string Duration;
        public string RunTime;
        public string ServerName;
        public string Status;
        public int RetriesAttempted;
        public string RunOutCome;
        public string Step1Message;
        #endregion
    }
}
