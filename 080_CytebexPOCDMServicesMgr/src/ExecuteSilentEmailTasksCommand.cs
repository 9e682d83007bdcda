/*
 * Runs the email service's silent tasks. Execute calls ExecuteSilentEmailTasks on the shared
 * EMailService inside DMExceptionMgr.Process with the "ErrUnableToExecuteSilentEmailTasks" key.
 * "Started" and "ended" are logged inside the delegate, and "completed" only when the status
 * reports Success. Unlike the delivery command, no running flag is kept, so nothing here stops
 * calls from overlapping. Both interval properties return 0, and IsExecuteOnStartup returns true.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// command to execute silent email tasks
    /// </summary>
    public class ExecuteSilentEmailTasksCommand : ICommand, ICommandFactory
    {
        #region ICommand Members

        /// <summary>
        /// execute
        /// </summary>
        public void Execute()
        {
            // Process fills this status, and the success check below reads it.
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate ()
            {
                LogMgr.Instance.LogInfo(string.Format("{0} started.", CommandName));

                // This reads the same DeliverOutboundEmailServiceMgr.Instance property that
                // DeliverOutboundEmailsCommand uses for queue delivery.
                EMailService emailSvc = DeliverOutboundEmailServiceMgr.Instance;
                emailSvc.ExecuteSilentEmailTasks();

                LogMgr.Instance.LogInfo(string.Format("{0} ended.", CommandName));
                return;
            }, "ErrUnableToExecuteSilentEmailTasks", exceptionStatus);

            // If the silent tasks throw, "ended" and "completed" are both skipped.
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
                return "ExecuteSilentEmailTasksCommand";
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return "Calls EmailService to Execute Silent Tasks.";
            }
        }

        /// <summary>
        /// IntervalMinutes
        /// </summary>
        public int IntervalMinutes
        {
            get
            {
                // Zero minutes and zero seconds, the same pair that InvalidCommand and
                // DataTrimmingCommand return.
                return 0;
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
        /// IsExecuteOnStartup - silent email command runs on start up.
        /// </summary>
        public bool IsExecuteOnStartup
        {
            get
            {
                return true;
            }
        }

        #endregion ICommand Members
    }
}
