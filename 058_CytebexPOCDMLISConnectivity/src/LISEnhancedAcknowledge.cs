/*
 * Tracks the two-stage acknowledgements that come back for records sent to the LIS. A
 * communication accept ("CA") stamps the record's communication ack time, and communication errors
 * and all application acks go to the base class handlers. Two periodic timers then scan all LIS
 * records. Records still lacking a communication ack after CommTimeout are marked as no-response.
 * Records already communication-acked but unanswered for AppTimeout get an application timeout.
 * Initialize creates both timers and must run before UnInitialize, which stops and disposes them.
 */
using System;
using System.Threading;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
namespace Cytebex.POC.DM.LISConnectivity
{
    public class LISEnhancedAcknowledge : LISAcknowledge
    {
        #region L I S   C o n n e c t i v i t y

        #region C o m m u n i c a t i o n   Ac k n o w l e d g e

        /// <summary>
        /// A null commTimeout leaves CommTimeout at whatever value it already holds. Both timers'
        /// first tick and period equal the interval that CalculateTimeoutTimerInterval derives from
        /// their own timeout.
        /// </summary>
        public override void Initialize(TimeSpan? commTimeout, TimeSpan appTimeout)
        {
            if (commTimeout.HasValue)
            {
                CommTimeout = commTimeout.Value;
            }
            AppTimeout = appTimeout;

            TimeSpan timerInterval = CalculateTimeoutTimerInterval(CommTimeout);
            _commTimeoutTimer = new System.Threading.Timer(this._CommTimeoutTimerCallback, null, timerInterval, timerInterval);

            // Each timer ticks at an interval derived from its own timeout, so the application check
            // runs at AppTimeout's pace.
            TimeSpan timerInterval2 = CalculateTimeoutTimerInterval(AppTimeout);
            _appTimeoutTimer = new System.Threading.Timer(this._AppTimeoutTimerCallback, null, timerInterval2, timerInterval2);
        }

        public override void UnInitialize()
        {
            // Setting both due time and period to Infinite stops further callbacks before the
            // timer is disposed.
            _commTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _commTimeoutTimer.Dispose();

            _appTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _appTimeoutTimer.Dispose();
        }

        public override void HandleReceivedAckMessage(ORIAckDO ackMessage)
        {
            // Codes are compared exactly. Any TypeCode outside these six, such as a lower-case or
            // empty code, is ignored.
            if (ackMessage.TypeCode == "CA" || ackMessage.TypeCode == "CE" || ackMessage.TypeCode == "CR")
            {
                this._HandleCommunicationAcknowledge(ackMessage);
            }
            else if (ackMessage.TypeCode == "AA" || ackMessage.TypeCode == "AE" || ackMessage.TypeCode == "AR")
            {
                this.HandleApplicationAcknowledge(ackMessage);
            }
        }

        private void _HandleCommunicationAcknowledge(ORIAckDO ackMessage)
        {
            if (ackMessage.TypeCode == "CA")
            {
                // AckControlID carries the record ID. Convert.ToInt64 throws on a non-numeric
                // value, so a malformed ack stops here before any time is stored.
                long recordId = Convert.ToInt64(ackMessage.AckControlID);

                DateTime ackTime = RecordTransferMgr.ProcessAckDTT(ackMessage.ReceivedDateTime);

                // Once CommunicationAckTime is set, the record drops out of the communication
                // timeout scan and becomes eligible for the application timeout scan.
                TestResultsManagement.RecordTransferMgr.GetInstance().SetLISCommAckTime(recordId, ackTime);
            }
            else
            {
                this.HandleCommunicationErrorAcknowledge(ackMessage);
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        // Start of Timer callback functions


        private void _CommTimeoutTimerCallback(object state)
        {
            this.ReevaluateCommunicationTimeoutTimer();

            List<TestRecordLISDO> testRecordLISList = TestResultsManagement.RecordTransferMgr.GetInstance().GetTestRecordLISRecords();
            // A single "now" is taken per tick, so every record is measured against the same
            // instant. For example, with CommTimeout 30 s, PendingTime 10:00:00 and a tick at
            // 10:00:31, the span is 31 s, which is at least 30 s, so the record times out.
            DateTime tscNow = DateTime.Now;
            foreach (TestRecordLISDO testRecordLIS in testRecordLISList)
            {
                if (testRecordLIS.PendingTime != null && testRecordLIS.CommunicationAckTime == null)
                {
                    TimeSpan span = tscNow - testRecordLIS.PendingTime.Value;
                    if (span >= CommTimeout)
                    {
                        // Nothing in this loop clears PendingTime, so whether a record is reported
                        // again on the next tick depends on what SetLISCommTimeout stores.
                        TestResultsManagement.RecordTransferMgr.GetInstance().SetLISCommTimeout(testRecordLIS.TestRecordPKID);

                        // Now update test transfer status too
                        LISTransferStatus testTransferStatus = new LISTransferStatus
                        {
                            FlagConstant = TestRecordConstants.TestTransferStatus_LISNoResPonse,
                            Message = TestRecordConstants.TestTransferStatus_LISNoResPonse_Label,
                            TransferMessageId = testRecordLIS.TestRecordPKID.ToString()
                        };
                        this.UpdateTestRecordTransferStatus(testTransferStatus);
                    }
                }
            }
        }

        private void _AppTimeoutTimerCallback(object state)
        {
            this.ReevaluateApplicationTimeoutTimer();

            List<TestRecordLISDO> testRecordLISList = TestResultsManagement.RecordTransferMgr.GetInstance().GetTestRecordLISRecords();
            DateTime tscNow = DateTime.Now;
            foreach (TestRecordLISDO testRecordLIS in testRecordLISList)
            {
                // The application wait is measured from the communication ack, not from
                // PendingTime, so only records that passed the first stage are checked.
                if (testRecordLIS.PendingTime != null && testRecordLIS.CommunicationAckTime != null)
                {
                    TimeSpan span = tscNow - testRecordLIS.CommunicationAckTime.Value;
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
