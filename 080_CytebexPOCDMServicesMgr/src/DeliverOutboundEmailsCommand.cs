/*
 * Delivers queued outbound email. Execute takes the shared EMailService from
 * DeliverOutboundEmailServiceMgr, refreshes its send client and then processes the queued emails,
 * all inside DMExceptionMgr.Process. A status object decides whether "completed" is logged. A
 * static flag makes overlapping calls return at once; it is set inside the delegate and cleared
 * after Process returns. The properties give a one-minute interval and a run on startup.
 */
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ServicesMgr
{
    public class DeliverOutboundEmailsCommand : ICommand, ICommandFactory
    {
        private static bool _isCurrentlyRunning = false;

        #region ICommand Members

        public void Execute()
        {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            if (_isCurrentlyRunning)
            {
                return;
            }
            
            DMExceptionMgr.Process(delegate ()
            {
                // The flag is set only once Process starts the delegate, so Execute's own check
                // does not see it before this point.
                _isCurrentlyRunning = true;
                LogMgr.Instance.LogInfo(string.Format("{0} started.", CommandName));

                EMailService sendClient = DeliverOutboundEmailServiceMgr.Instance;
                // The send client is refreshed before the queue is processed on every run.
                sendClient.RefreshSendClient();
                sendClient.ProcessQueuedEmails();

                LogMgr.Instance.LogInfo(string.Format("{0} ended.", CommandName));
                return;
            }, "ErrUnableToDeliverOutboundEmail", exceptionStatus);

            if (exceptionStatus.Success)
            {
                LogMgr.Instance.LogInfo(string.Format("{0} completed.", CommandName));
            }

            // Cleared on success and failure alike, once Process has returned.
            _isCurrentlyRunning = false;
        }

        public string CommandName
        {
            get
            {
                return "DeliverOutboundEmailsCommand";
            }
        }

        public string Description
        {
            get
            {
                return "Delivers Outbound Emails from [dbo].[APOCDMEMailHistory] queue.";
            }
        }

        public int IntervalMinutes
        {
            get
            {
                return 1;
            }
        }

        public int IntervalSeconds
        {
            get
            {
                return 0;
            }
        }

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
