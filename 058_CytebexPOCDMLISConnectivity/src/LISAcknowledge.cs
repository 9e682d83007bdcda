/*
 * Turns LIS acknowledgements and timeouts into transfer-status updates for test records. Each
 * handler builds an LISTransferStatus (accepted, rejected, communication error or no response) and
 * passes it to UpdateTestRecordTransferStatus. That method parses the transfer id and writes the
 * status through RecordTransferMgr with source "LIS". Two System.Threading timers hold the
 * application and communication timeouts. The Reevaluate methods re-read those timeouts from
 * system config and re-arm a timer only when its value has changed. Initialize, UnInitialize and
 * HandleReceivedAckMessage are empty virtual hooks here, so the timers must be created elsewhere
 * before any Reevaluate call.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using System.Threading;

namespace Cytebex.POC.DM.LISConnectivity
{
    public class LISAcknowledge
    {
        /// <summary>
        /// Application timeout; ReevaluateApplicationTimeoutTimer reads its config value as
        /// minutes.
        /// </summary>
        public TimeSpan AppTimeout { get; set; }
        /// <summary>
        /// Communication timeout; ReevaluateCommunicationTimeoutTimer reads its config value as
        /// seconds.
        /// </summary>
        public TimeSpan CommTimeout { get; set; }

        /// <summary>
        /// The Reevaluate methods only call Change on these timers and never create them, so each
        /// must already exist when they run.
        /// </summary>
        protected Timer _commTimeoutTimer;
        protected Timer _appTimeoutTimer;

        /// <summary>
        /// Empty in this class. LISConnectivity passes a null commTimeout in OriginalMode and the
        /// configured seconds otherwise.
        /// </summary>
        public virtual void Initialize(TimeSpan? commTimeout, TimeSpan appTimeout)
        {
        }

        public virtual void UnInitialize()
        {
        }

        public virtual void HandleReceivedAckMessage(ORIAckDO ackMessage)
        {
        }

        /// <summary>
        /// Returns a polling period much shorter than the timeout: one tenth of it up to 500
        /// seconds, one hundredth above that, and never below 5 seconds. For example, 60 s gives 6
        /// s, 30 s gives 3 s raised to 5 s, 600 s gives 6 s, and 20 minutes (1200 s) gives 12 s.
        /// The boundary is exclusive, so exactly 500 s gives 50 s.
        /// </summary>
        protected TimeSpan CalculateTimeoutTimerInterval(TimeSpan timeout)
        {
            int divisor = timeout.TotalSeconds > 500.0 ? 100 : 10;
            double num = Math.Max(timeout.TotalSeconds/divisor, 5);
            return TimeSpan.FromSeconds(num);
        }

        protected void ReevaluateCommunicationTimeoutTimer()
        {
            int timeoutValue = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISCommunicationTimeout");
            TimeSpan newTimeout = TimeSpan.FromSeconds(timeoutValue);
            if (CommTimeout != newTimeout)
            {
                CommTimeout = newTimeout;
                // Timeout.Infinite for both arguments stops the timer. The next Change restarts it
                // with the new period as both the first delay and the repeat interval.
                _commTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                TimeSpan timerInterval = CalculateTimeoutTimerInterval(CommTimeout);
                _commTimeoutTimer.Change(timerInterval, timerInterval);
            }
        }

        protected void ReevaluateApplicationTimeoutTimer()
        {
            int timeoutValue = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISAppTimeout");
            TimeSpan newTimeout = TimeSpan.FromMinutes(timeoutValue);
            if (AppTimeout != newTimeout)
            {
                AppTimeout = newTimeout;
                // Same stop-then-restart as the communication timer, but the period is derived
                // from the minutes-based timeout.
                _appTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                TimeSpan timerInterval = CalculateTimeoutTimerInterval(AppTimeout);
                _appTimeoutTimer.Change(timerInterval, timerInterval);
            }
        }

        protected void HandleApplicationAcknowledge(ORIAckDO ackMessage)
        {
            // A null LISMessage is treated as empty, so the split below is skipped and the body
            // stays empty.
            string lisMessage = ackMessage.LISMessage ?? string.Empty;
            string transferStatusConstant = TestRecordConstants.TestTransferStatus_LISSent;
            string ackMessageBody = "";
            string patientFullName = "";
            string ackMessageDetail = "";
            string[] MsgCompSeps = new string[] { "^" };

            LISTransferStatus transferStatus = null;
            // Only "AA" counts as accepted. Every other MSA-1 code, including "CA", is stored as
            // rejected.
            switch (ackMessage.MSA_1) 
            {
                case "AA":

                    if (!String.IsNullOrEmpty(lisMessage))
                    {
                        // Components are '^'-separated: the first is the message body, the second
                        // the patient's full name, and any further ones are ignored. For example,
                        // "text^name^extra" gives body "text" and name "name", while a message
                        // without '^' is all body.
                        string[] acknowledeMsgs = lisMessage.Split(MsgCompSeps, StringSplitOptions.None);
                        if (acknowledeMsgs.Length == 1)
                        {
                            ackMessageBody = acknowledeMsgs[0];
                        }
                        else if (acknowledeMsgs.Length >= 2)
                        {
                            ackMessageBody = acknowledeMsgs[0];
                            patientFullName = acknowledeMsgs[1];
                        }
                    }
                    transferStatus = new LISTransferStatus
                    {
                        FlagConstant = transferStatusConstant,
                        Message = ackMessageBody,
                        TransferMessageId = ackMessage.AckControlID,
                        PatientFullName = patientFullName,
                        MessageAckTime = ackMessage.ReceivedDateTime
                    };
                    break;

                default:
                    // For "CA", _GetDetailErrorMessage returns an empty string, so that rejection
                    // carries no text.
                    transferStatusConstant = TestRecordConstants.TestTransferStatus_LISRejected;
                    ackMessageDetail = _GetDetailErrorMessage(ackMessage);
                    transferStatus = new LISTransferStatus
                    {
                        FlagConstant = transferStatusConstant,
                        Message = ackMessageDetail,
                        TransferMessageId = ackMessage.AckControlID,
                        PatientFullName = "",
                        MessageAckTime = ackMessage.ReceivedDateTime
                    };
                    break;
            }
            UpdateTestRecordTransferStatus(transferStatus);

        }

        /// <summary>
        /// Communication-level errors use the FlagName rejected constant rather than the
        /// transfer-status one. They carry LISMessage as the order number and set no patient name.
        /// </summary>
        protected void HandleCommunicationErrorAcknowledge(ORIAckDO ackMessage)
        {
            string ackMessageDetail = _GetDetailErrorMessage(ackMessage);
            LISTransferStatus transferStatus = new LISTransferStatus
            {
                FlagConstant = TestRecordConstants.FlagName_LISRejected,
                Message = ackMessageDetail,
                TransferMessageId = ackMessage.AckControlID,
                MessageAckTime = ackMessage.ReceivedDateTime,
                OrderNumber = ackMessage.LISMessage
            };
            UpdateTestRecordTransferStatus(transferStatus);
        }

        /// <summary>
        /// A timeout has no acknowledgement, so the record id itself becomes the transfer id and no
        /// ack time is set.
        /// </summary>
        protected void HandleApplicationTimeout(long recordId)
        {
            LISTransferStatus transferStatus = new LISTransferStatus
            {
                FlagConstant = TestRecordConstants.TestTransferStatus_LISNoResPonse,
                Message = TestRecordConstants.TestTransferStatus_LISNoResPonse_Label,
                TransferMessageId = recordId.ToString(),
            };
            UpdateTestRecordTransferStatus(transferStatus);
        }

        protected void UpdateTestRecordTransferStatus(LISTransferStatus transferStatus)
        {
            // TransferMessageId must be numeric text; Convert.ToInt64 throws a FormatException
            // otherwise.
            long transferId = Convert.ToInt64(transferStatus.TransferMessageId);
            var statusFlag = transferStatus.FlagConstant;
            RecordTransferMgr.GetInstance().UpdateLISStatus(transferId, statusFlag, transferStatus.Message, transferStatus.MessageAckTime,
                                                            transferStatus.PatientFullName, "LIS");
        }

        /// <summary>
        /// Formats "code (detail code): text" for every MSA-1 value except "AA" and "CA", which get
        /// an empty string. For example, "AE", "101" and "bad field" give "AE (101): bad field".
        /// </summary>
        private string _GetDetailErrorMessage(ORIAckDO ackMessage)
        {
            string ackMessageDetail = string.Empty;
            if (ackMessage.MSA_1 != "CA" && ackMessage.MSA_1 != "AA")
            {
                ackMessageDetail = string.Format("{0} ({1}): {2}", ackMessage.MSA_1, ackMessage.ORIErrorDetailCode, ackMessage.LISMessage);
            }
            return ackMessageDetail;
        }
    }
}
