/*
 * Performs the daily data trim once a configured time of day arrives. Each Execute reloads the
 * settings from system config through _Init and stops if trimming is disabled or the sizes are out
 * of range. It then checks disk space and the "IVISDM" role, dispatching an error if either check
 * fails, and calls TrimEngine.TrimDaily only when the scheduled time lies between now and one
 * minute ahead. A static flag makes calls return at once while a trim is in progress, and it is
 * cleared after Process returns. The constructor sets the "en-US" culture through GlobalMgr.
 */
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// Command to perform DataTrimming
    /// </summary>
    public class DataTrimmingCommand : ICommand, ICommandFactory
    {
        /// <summary>
        /// Static, so the flag is shared by every instance of this command rather than held per
        /// object.
        /// </summary>
        private static bool _isCurrentlyRunning = false;

        private DateTime _scheduledTime = DateTime.MinValue;
        private DateTime _curDt = DateTime.MinValue;
        private int _retentionSize;
        private int _trimmingSize;
        private bool _isTrimmingEnabled;

        /// <summary>
        /// Runs on every Execute, so config changes take effect on the next call. An empty size
        /// value becomes 0, and a non-numeric value makes Int32.Parse throw inside the Process
        /// delegate.
        /// </summary>
        private void _Init()
        {
            string retentionsize = DBUtility.GetSysConfigValue("RetentionSize");
            this._retentionSize = (retentionsize == String.Empty) ? 0 : Int32.Parse(retentionsize);

            string trimmingsize = DBUtility.GetSysConfigValue("TrimmingSize");
            this._trimmingSize = (trimmingsize == String.Empty) ? 0 : Int32.Parse(trimmingsize);

            string trimmingenabled = DBUtility.GetSysConfigValue("TrimmingEnabled");
            // Only the exact string "1" enables trimming; any other value, including empty,
            // disables it.
            this._isTrimmingEnabled = (trimmingenabled == "1");

            string trimmingscheduledtime = DBUtility.GetSysConfigValue("TrimmingScheduledTime");
            // A time-only string such as "02:00" parses to that time on today's date, which is
            // what the window check below compares against.
            this._scheduledTime = DateTime.Parse(trimmingscheduledtime);
            this._curDt = DateTime.Now;
        }

        /// <summary>
        /// DataTrimmingCommand Ctor
        /// </summary>
        public DataTrimmingCommand()
        {
            GlobalMgr.InitializeCulture("en-US");
        }

        #region ICommand Members

        /// <summary>
        /// execute method to perform data trimming
        /// </summary>
        public void Execute()
        {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            if (_isCurrentlyRunning)
            {
                return;
            }

            DMExceptionMgr.Process(delegate ()
            {
                // Settings are read inside the delegate, so a parse failure is reported under
                // "ErrUnableToPerformDataTrim" rather than escaping Execute.
                _Init();

                // Return if Trimming is not enabled in Sys Config
                if (!_isTrimmingEnabled || _trimmingSize <= 0 || _retentionSize < 0)
                {
                    // A trimming size of zero or less, or a negative retention, also skips the
                    // run. A retention of 0 passes.
                    return;
                }

                // Return if there is no adequate disk space
                if (!TrimCommands.HasEnoughDiskSpace())
                {
                    DMExceptionMgr.DispatchError("ErrUnableToInitDataTrimDiskSpaceInsufficient", false);
                    return;
                }

                // Return if there is no DataTrim role
                if (!TrimCommands.HasValidRoles("IVISDM"))
                {
                    DMExceptionMgr.DispatchError("ErrUnableToInitDataTrimRolesInsufficient", false);
                    return;
                }

                // Example: scheduled at 02:00 and now 01:59:30 gives +30 seconds, so the trim
                // runs. At 01:58 it gives +2 minutes, so nothing happens yet. At 02:00:10 it gives
                // a negative span and the run returns. A trim therefore needs at least one call
                // inside that one-minute window.
                TimeSpan timeSpan = this._scheduledTime.Subtract(DateTime.Now);

                if (timeSpan < TimeSpan.Zero)
                {
                    return;
                }

                if (timeSpan >= TimeSpan.Zero && timeSpan <= TimeSpan.FromMinutes(1))
                {
                    _isCurrentlyRunning = true;
                    TrimEngine.TrimDaily(_retentionSize, _trimmingSize);
                }
                return;
            }, "ErrUnableToPerformDataTrim", exceptionStatus);

            // Cleared after Process returns, whether the trim ran, was skipped or failed.
            _isCurrentlyRunning = false;

        }

        #region Unused members

        /// <summary>
        /// IntervalMinutes
        /// </summary>
        public int IntervalMinutes
        {
            get { return 0; }
        }

        /// <summary>
        /// IntervalSeconds
        /// </summary>
        public int IntervalSeconds
        {
            get { return 0; }
        }
        #endregion

        /// <summary>
        /// CommandName
        /// </summary>
        public string CommandName
        {
            get { return "DataTrimmingCommand"; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return "Performs daily data trimming of database tables."; }
        }

        /// <summary>
        /// IsExecuteOnStartup
        /// </summary>
        public bool IsExecuteOnStartup
        {
            get { return true; }
        }

        #endregion ICommand Members
    }
}
