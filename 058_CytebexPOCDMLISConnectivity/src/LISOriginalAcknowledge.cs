/*
 * Handles the single-stage acknowledgement mode, where only an application response is expected.
 * Initialize ignores commTimeout and creates just the application timeout timer. Incoming acks are
 * dispatched on MSA_1: application codes go to the application handler, CE and CR go to the
 * communication error handler, and any other code, including "CA", is ignored. Each timer tick
 * times out every pending record whose PendingTime is at least AppTimeout old.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;
using System.Threading;
namespace Cytebex.POC.DM.LISConnectivity
{
    public class LISOriginalAcknowledge : LISAcknowledge
    {
        #region L I S   C o n n e c t i v i t y

        #region C o m m u n i c a t i o n   Ac k n o w l e d g e

        /// <summary>
        /// The timer's first tick and its period both equal the interval derived from AppTimeout.
        /// </summary>
        public override void Initialize(TimeSpan? commTimeout, TimeSpan appTimeout)
        {
            AppTimeout = appTimeout;
            
            TimeSpan timerInterval = CalculateTimeoutTimerInterval(AppTimeout);
            _appTimeoutTimer = new System.Threading.Timer(this._AppTimeoutTimerCallback, null, timerInterval, timerInterval);
        }

        public override void UnInitialize()
        {
            // Stops callbacks first, then disposes. It assumes Initialize has already created the
            // timer.
            _appTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _appTimeoutTimer.Dispose();
        }

        public override void HandleReceivedAckMessage(ORIAckDO ackMessage)
        {
            // This mode reads MSA_1 rather than TypeCode, so the same acknowledgement object can
            // be routed differently than in the enhanced mode.
            if (ackMessage.MSA_1 == "AA" || ackMessage.MSA_1 == "AE" || ackMessage.MSA_1 == "AR")
            {
                this.HandleApplicationAcknowledge(ackMessage);
            }
            else if ((ackMessage.MSA_1 == "CE" || ackMessage.MSA_1 == "CR"))
            {
                this.HandleCommunicationErrorAcknowledge(ackMessage);
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        // Start of Timer callback functions

        private void _AppTimeoutTimerCallback(object state)
        {
            this.ReevaluateApplicationTimeoutTimer();

            List<TestRecordLISDO> testRecordLISList = TestResultsManagement.RecordTransferMgr.GetInstance().GetTestRecordLISRecords();
            DateTime tscNow = DateTime.Now;
            foreach (TestRecordLISDO testRecordLIS in testRecordLISList)
            {
                // With no communication-ack stage, the application wait is measured from
                // PendingTime. For example, with AppTimeout 5 min, a record pending since 09:00
                // times out on the first tick at or after 09:05.
                if (testRecordLIS.PendingTime != null)
                {
                    TimeSpan span = tscNow - testRecordLIS.PendingTime.Value;
                    if (span >= AppTimeout)
                    {
                        this.HandleApplicationTimeout(testRecordLIS.TestRecordPKID);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
