/*
 * Runs the automatic database backup as a scheduled command. Execute calls the backup processor
 * inside DMExceptionMgr.Process, passing the error key and an ExceptionStatusDO that reports how
 * the run went. "Started" and "ended" are logged inside the delegate, while "completed" is logged
 * only after Process returns with Success set. The properties give the scheduler an interval of 60
 * minutes and 0 seconds, and no run on startup.
 */
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// command to perform Auto Database Backup
    /// </summary>
    public class AutoDBBackupCommand : ICommand, ICommandFactory
    {
        #region ICommand Members

        /// <summary>
        /// execute
        /// </summary>
        public void Execute()
        {
            // Process fills this status object, and it is read after Process returns to decide
            // whether to log completion.
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate ()
            {
                LogMgr.Instance.LogInfo(string.Format("{0} started.", CommandName));

                // The processor is fetched through the static Instance() call on every run rather
                // than kept in a field.
                AutoDBBackupProcessor autoDBBackupProcessor = AutoDBBackupProcessor.Instance();
                autoDBBackupProcessor.ExecuteBackup();

                LogMgr.Instance.LogInfo(string.Format("{0} ended.", CommandName));
                return;
            }, "ErrUnableToPerformBackup", exceptionStatus);

            // If ExecuteBackup throws, neither "ended" nor "completed" is written, and the failure
            // goes to Process under "ErrUnableToPerformBackup".
            if (exceptionStatus.Success)
            {
                LogMgr.Instance.LogInfo(string.Format("{0} completed.", CommandName));
            }
        }

        /// <summary>
        /// CommandName
        /// </summary>
        public string CommandName
        {
            get
            {
                return "AutoDBBackupCommand";
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return "Calls BackupRestoreMgr.BackupNow to take database backup. ";
            }
        }

        /// <summary>
        /// IntervalMinutes
        /// </summary>
        public int IntervalMinutes
        {
            get
            {
                return 60;
            }
        }

        /// <summary>
        /// IntervalSeconds
        /// </summary>
        public int IntervalSeconds
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// IsExecuteOnStartup
        /// </summary>
        public bool IsExecuteOnStartup
        {
            get
            {
                return false;
            }
        }

        #endregion ICommand Members
    }
}
