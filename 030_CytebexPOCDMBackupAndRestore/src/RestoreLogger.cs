/*
 * Writes one audit-trail entry for the outcome of a restore job, found by polling job history from
 * a one-shot timer. ResetTimer records a start time and schedules _LogAuditTrail for 60 s later.
 * The callback looks for a RESTORE history row run after that time; it re-arms after 1 ms while
 * none exists and after 60 s on any error. Once a row is found it builds a status message, saves
 * it unless it equals the newest restore entry, and disarms the timer. The single shared instance
 * holds the timer and start time, so each ResetTimer call replaces both.
 */
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Cytebex.POC.DM.BackupAndRestore
{
    /// <summary>
    /// Instance class to log restore operation audit trail
    /// </summary>
    public class RestoreLogger
    {
        #region Private Fields
        private static readonly RestoreLogger _instance = new RestoreLogger();

        /// <summary>
        /// The timer
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Only job runs with a RunDateTime strictly later than this moment count as the result
        /// being waited for.
        /// </summary>
        private DateTime _startDateTime;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Singleton instance of restore logger
        /// </summary>
        public static RestoreLogger Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion Public Properties

        #region Restore Logger Constructor

        /// <summary>
        /// Private constructor
        /// </summary>
        RestoreLogger()
        {
        }

        #endregion Restore Logger Constructor

        #region Public Methods

        /// <summary>
        /// Reset and start a background thread to log restore operations
        /// </summary>
        public void ResetTimer()
        {
            _startDateTime = DateTime.Now;
            TimerCallback timerDelegate = new TimerCallback(_LogAuditTrail);
            // A due time of 60000 ms with period -1 fires the callback once; later runs happen
            // only through _timer.Change.
            _timer = new Timer(timerDelegate, null, 60000, -1);
        }

        private string _FormatTime(DateTime? dt)
        {
            // A missing time gives an empty string, so the message still builds.
            if (!dt.HasValue)
            {
                return string.Empty;
            }
            string timeFormat = DateUtilities.GetTimeFormat();
            // Any setting other than "24" uses the 12-hour form: 14:05 becomes "02:05 PM", while
            // "24" gives "14:05"; the invariant culture keeps the AM/PM text fixed.
            if (timeFormat != "24")
            {
                return dt.Value.ToString("hh:mm tt", CultureInfo.InvariantCulture);
            }
            else
            {
                return dt.Value.ToString("HH:mm", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Callback function for timer delegate to log and restore results from job history database
        /// </summary>
        /// <param name="state"></param>
        private void _LogAuditTrail(object state)
        {
            try
            {
                AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                string restore = AuditTrailFunctionType.Restore.ToString();
                // The newest existing restore entry by CreateTime, matched on function type
                // ignoring case, is kept for the duplicate check below.
                AuditTrailDO auditTrailDO = auditTrailMgr.LoadAuditTrail(c => string.Compare(c.FunctionType, restore, true) == 0).OrderByDescending(c => c.CreateTime).FirstOrDefault();
                List<JobHistoryDTO> results = DBScheduler.Instance.GetAllJobHistories("RESTORE");
                // The first row in the returned order that ran after the start time is taken; a
                // row with no RunDateTime never passes this test.
                JobHistoryDTO dto = results.Where(c => c.RunDateTime > _startDateTime).FirstOrDefault();

                if (dto == null)
                {
                    // With no such run yet, the timer fires again after 1 ms, so polling goes on
                    // until a run appears or an error occurs.
                    _timer.Change(1, -1);
                    return;
                }

                bool success = string.Compare(dto.Status, "Success", true) == 0 ? true : false;

                string step1Message = dto.Step1Message ?? string.Empty;
                // A long step description is cut to its first 1800 characters; it is shown only
                // when the run did not succeed.
                string message1 = string.Format(" Desc: {0} ", step1Message.Substring(0, step1Message.Length > 1800 ? 1800 : step1Message.Length));

                string tempMessage = success ? string.Empty : message1;

                string message = string.Format("Status: {0}. Restored at {1} {2}. {3} ", dto.Status, dto.RunDateTime.Value.ConvertToDateTimeString(), _FormatTime(dto.RunDateTime), tempMessage);
                // The full message is capped at 2000 characters; this cut text is what gets
                // compared with the stored description.
                message = message.Substring(0, message.Length > 2000 ? 2000 : message.Length);
                // A description equal to the newest one, ignoring case, means the outcome is
                // already logged, and polling stops.
                if (auditTrailDO == null || string.Compare(auditTrailDO.Description, message, true) != 0)
                {
                    auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Restore, AuditTrailEventName.Complete, success, "admin", string.Empty, string.Empty, message, null);
                    _timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
                else
                {
                    _timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
            catch (Exception)
            {
                // Any failure while reading or saving polls again after 60000 ms (60 s).
                _timer.Change(60000, -1);
            }
        }

        #endregion Public Methods
    }
}
