/*
 * Queues operator certification emails when system config "CertificationEmail" is "1". Execute
 * wraps the config read and OperatorMgr.QueueOperatorEmail in DMExceptionMgr.Process and logs
 * completion when the status reports success. A static flag, set inside the delegate and cleared
 * after Process returns, makes overlapping calls return at once. The properties give a 1440-minute
 * interval and a run on startup.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ServicesMgr
{
    class MonitorOperatorCertificationsDueOrExpiredCommand : ICommand, ICommandFactory
    {

        private static bool _isCurrentlyRunning = false;

        #region ICommand Members

        public void Execute()
        {
            if (_isCurrentlyRunning)
            {
                return;
            }

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            
            DMExceptionMgr.Process(delegate ()
            {
                _isCurrentlyRunning = true;

                string certificationsEmail = DBUtility.GetSysConfigValue("CertificationEmail");
                // Any other value, including empty, skips queuing, yet "completed" is still logged
                // because Process succeeds.
                if (certificationsEmail == "1")
                {
                    OperatorMgr.QueueOperatorEmail();

                }
            }, "ErrUnableMonitorOperatorCertificationDueOrExpired", exceptionStatus);

            if (exceptionStatus.Success)
            {
                LogMgr.Instance.LogInfo(string.Format("{0} completed.", CommandName));
            }

            // Cleared after Process returns, whatever the outcome.
            _isCurrentlyRunning = false;
        }

        public string CommandName
        {
            get
            {
                return this.GetType().Name;
            }
        }

        public string Description
        {
            get
            {
                return "Checks for system for expired or due Operator Certificaitons.";
            }
        }

        public int IntervalMinutes
        {
            get
            {
                // 1440 minutes equals 24 hours.
                return 1440;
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
