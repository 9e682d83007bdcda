/*
 * Tracks delivery of patient test records to an LIS. GetUnsendTestRecords returns the patient
 * records whose transfer status is still LIS pending. UpdateTransferStatus applies one incoming
 * status message to one record in three steps. It sets the record's LIS status through the
 * record-transfer manager, then creates or updates the matching per-receiver transfer row and
 * saves it, and then writes an audit entry. Both helpers share the caller's DataAccessor, and
 * reloads use OverwriteChanges so any already-tracked entity is refreshed from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Data.Objects;

namespace Cytebex.POC.DM.ISManagement
{
    public class TransferStatusUpdater
    {
        /// <summary>
        /// Identifies one transfer row by record key, receiver name and protocol. Status, when
        /// non-empty, overrides the status derived from the message.
        /// </summary>
        public class RecordTransferInfo
        {
            public string Status { get; set; }
            public string ReceiverName { get; set; }
            public string Protocol { get; set; }
            public long TestRecordPKID { get; set; }
        }
        public static List<TestRecordDO> GetUnsendTestRecords()
        {
            List<TestRecordDO> result = new List<TestRecordDO>();
            DataAccessor accessor = DataAccessor.GetInstance();
            // Keeps only records whose test type name equals PATIENT and whose transfer status
            // equals the LIS pending constant.
            IEnumerable<TestRecordDO> resultRecords = accessor.Load(new TestRecordDO()).Where(c => c.TestType.Name.Equals("PATIENT") && c.TransferStatus.Equals(TestRecordConstants.TestTransferStatus_LISPending));
            // When nothing matches, the initial empty list is returned, so callers get an empty
            // list rather than null.
            if (resultRecords != null && resultRecords.Count() > 0)
            {
                result = resultRecords.ToList<TestRecordDO>();
            }
            return result; ;
        }

        public static void UpdateTransferStatus(RecordTransferInfo info, StatusISMessageDO statusMessage)
        {
            DataAccessor accessor = DataAccessor.GetInstance();
            // If no record has this key, nothing is updated and no audit entry is written.
            TestRecordDO testRecordDO = accessor.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID.Equals(info.TestRecordPKID)).FirstOrDefault();

            if (testRecordDO != null)
            {
                // With a null status message this call does nothing, and only the transfer row is
                // saved, using info.Status if one is given.
                _UpdateTestRecordTransferRelatedFields(testRecordDO, statusMessage);
                _UpdateRecordTransferEntry(accessor, testRecordDO, info, statusMessage);

                if (statusMessage != null)
                {
                    // Auditing needs a message because the entry records the message's error type.
                    AuditTrailUpdater.UpdateAuditTrail(testRecordDO, statusMessage);
                }
            }
        }

        private static void _UpdateTestRecordTransferRelatedFields(TestRecordDO testRecordDO, StatusISMessageDO statusMessage)
        {
            if (statusMessage != null)
            {
                // Example: an ErrorType of OK gives LIS sent, and any other error type gives LIS
                // rejected.
                string status = statusMessage.ErrorType == ErrorTypeCode.OK ? TestRecordConstants.TestTransferStatus_LISSent : TestRecordConstants.TestTransferStatus_LISRejected;

                IRecordTransferUpdateMgr mgr = RecordTransferMgr.GetInstance();
                mgr.UpdateLISStatus(testRecordDO.ID, status, string.Empty, string.Empty, "LIS");
                TraceLog.LogInfo("TransferStatusUpdater", "PatientTestRecordMgr::UpdateLISStatus called.");
            }
        }

        private static void _UpdateRecordTransferEntry(DataAccessor accessor, TestRecordDO testRecordDO, RecordTransferInfo info, StatusISMessageDO statusMessage)
        {
            try
            {
                // At most one row is taken per record, receiver and protocol. If none matches, a
                // new row in the waiting state is created and attached to the record's transfer
                // list.
                RecordTransferDO recordTransferDO = accessor.LoadQuery<RecordTransferDO>(MergeOption.OverwriteChanges).Where(c => c.TestRecord.ID.Equals(info.TestRecordPKID) && c.ReceiverName.Equals(info.ReceiverName) && c.TransferMethod.Equals(info.Protocol)).FirstOrDefault();
                if (recordTransferDO == null)//new one
                {
                    recordTransferDO = new RecordTransferDO()
                    {
                        ReceiverName = info.ReceiverName,
                        TransferMethod = info.Protocol,
                        WaitingState = true,
                        Type = TestRecordConstants.TransferStatusType_LIS
                    };
                    // The DOState set here separates a new row from an existing one for the save
                    // below.
                    recordTransferDO.SetState(DOState.New);
                    if (testRecordDO.RecordTransfers == null)
                        testRecordDO.RecordTransfers = new List<RecordTransferDO>();
                    testRecordDO.RecordTransfers.Add(recordTransferDO);
                }
                else
                {
                    recordTransferDO.SetState(DOState.Modified);
                }
                recordTransferDO.TestRecord = testRecordDO;
                recordTransferDO.TestRecordPKID = testRecordDO.ID;

                // An explicit info.Status wins. Otherwise OK maps to SYNCED and any other error
                // type to FAILED. If neither applies, the row's current status is left unchanged.
                if (!string.IsNullOrEmpty(info.Status))
                {
                    recordTransferDO.Status = info.Status;
                }
                else if (statusMessage != null)
                {
                    recordTransferDO.Status = statusMessage.ErrorType == ErrorTypeCode.OK ? TransferStatusFlag.SYNCED.ToString() : TransferStatusFlag.FAILED.ToString();
                }

                if (statusMessage != null)
                {
                    // The message's receiver and protocol only fill blank fields, so a row created
                    // from info keeps the values from info.
                    if (string.IsNullOrEmpty(recordTransferDO.ReceiverName))
                        recordTransferDO.ReceiverName = statusMessage.ISType;
                    if (string.IsNullOrEmpty(recordTransferDO.TransferMethod))
                        recordTransferDO.TransferMethod = statusMessage.Protocol;

                    recordTransferDO.Acknowledge = (statusMessage.ErrorType == ErrorTypeCode.OK ? "Y" : "N");
                    recordTransferDO.Success = (statusMessage.ErrorType == ErrorTypeCode.OK);
                    recordTransferDO.ReceivedMessage = statusMessage.Description;
                    recordTransferDO.TransferDate = statusMessage.CreationTime;
                    // Any status message ends the waiting state, whether it reports success or
                    // failure.
                    recordTransferDO.WaitingState = false;
                }

                accessor.SaveChanges(recordTransferDO);
                TraceLog.LogInfo("TransferStatusUpdater", "RecordTransfer table updated.");
            }
            catch (Exception e)
            {
                // Only the exception message is logged, at info level, and it is not rethrown, so
                // UpdateTransferStatus still goes on to write the audit entry.
                TraceLog.LogInfo("TransferStatusUpdater", "Update RecordTransfer table exception: " + e.Message);
            }
        }


    }
}
