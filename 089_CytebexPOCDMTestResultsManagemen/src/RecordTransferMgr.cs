/*
 * Tracks each test record as it moves through transfer to the LIS: records are queued, batched,
 * marked sent or waiting, and finally given the LIS result, audit trail and alert flags. Every
 * public operation opens its own DataAccessor, takes the shared static _locker, loads rows with
 * OverwriteChanges so that database values replace cached ones, saves, and then disposes. A
 * TestRecordLISDO row acts as the queue entry for one TestRecordDO. SetPendingToLIS creates that
 * row, GetPendingRecordBatch and SetWaitForResponseToLIS move its status forward, and
 * UpdateLISStatus deletes it once the LIS answers. ResetAllToPendingState puts rows back into the
 * pending state so they can be picked again.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// One instance is shared through _TransferMgr and GetInstance. The lock is static, so calls
    /// from any thread are serialized whichever reference they use.
    /// </summary>
    public class RecordTransferMgr : IRecordTransferUpdateMgr
    {
        /// <summary>
        /// Fourteen characters. ProcessAckDTT relies on this length when it cuts the LIS time
        /// string.
        /// </summary>
        const string DATE_TIME_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// Created eagerly when the type is initialized. The private constructor stops other code
        /// from creating more instances.
        /// </summary>
        public static RecordTransferMgr _TransferMgr = new RecordTransferMgr();

        /// <summary>
        /// Every public data operation locks on this object, so reading and changing queue statuses
        /// never interleave between threads.
        /// </summary>
        static object _locker = new object();

        private RecordTransferMgr()
        {
            // _Init only sets a static flag and returns early once that flag is set, so running it
            // on every construction has no further effect.
            _Init();

        }

        #region "IRecordTransferUpdateMgr"

        /// <summary>
        /// Get record ids pending in queue
        /// </summary>
        /// <returns></returns>
        public List<long> GetPendingRecordBatch(int size)
        {
            //use maxvalue as zero unfrastrous
            if (size == 0)
            {
                // A size of zero means no limit, so all pending rows are taken.
                size = int.MaxValue;
            }
            List<long> resultList = new List<long>();

            // The read and the status change happen under the same lock, so two callers cannot
            // both claim the same pending row.
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();
                // Only rows still in the LIS pending state are eligible. Rows already queued or
                // waiting for a response are left alone.
                IQueryable<TestRecordLISDO> recLISDOs = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Status == TestRecordConstants.TestTransferStatus_LISPending);

                int taken = 0;
                List<BaseDO> saveList = new List<BaseDO>();

                foreach (TestRecordLISDO l in recLISDOs)
                {
                    // The count is checked after each row is added. With size 3 and five pending
                    // rows, three IDs come back and three rows become Queued. A negative size
                    // still takes one row before the check stops the loop.
                    ++taken;
                    resultList.Add(l.TestRecordPKID);
                    // Marking the row Queued takes it out of the pending query, so the next batch
                    // will not return it again.
                    l.Status = TestRecordConstants.TestTransferStatus_Queued;
                    l.SetState(DOState.Modified);
                    saveList.Add(l);

                    if (taken >= size)
                        break;
                }

                // All claimed rows are saved in one call. If nothing was pending, the list is
                // empty and the method returns an empty list.
                da.SaveChanges(saveList);
                da.Dispose();

            }

            return resultList;
        }

        /// <summary>
        /// Return pending records will be processed and sent when communcation ok
        /// </summary>
        /// <returns></returns>
        public void ResetAllToPendingState()
        {
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();
                List<BaseDO> saveList = new List<BaseDO>();

                IQueryable<TestRecordLISDO> recLISDOs = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                // Used only to test whether the table has any rows. An empty table means nothing
                // is saved.
                TestRecordLISDO oneRecord = recLISDOs.FirstOrDefault();

                if (oneRecord != null)
                {
                    foreach (TestRecordLISDO l in recLISDOs)
                    {
                        // Queued rows and all other statuses go back to pending, so
                        // GetPendingRecordBatch will hand them out again. Only rows that are
                        // waiting for a response keep their status.
                        if (l.Status != TestRecordConstants.TestTransferStatus_LISWaitForResponse) //skip the one to wait for response
                        {
                            l.Status = TestRecordConstants.TestTransferStatus_LISPending;
                            l.SetState(DOState.Modified);
                            saveList.Add(l);
                        }
                    }

                    // Save all records together 
                    da.SaveChanges(saveList);
                }

                da.Dispose();
            }
        }

        /// <summary>
        /// Check is LIS connectivity exists
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        private bool ExistsLISConnection(DataAccessor da)
        {
            //Get the acuisition device setting
            IQueryable<ConnectivityDO> testConnectivity = da.LoadQuery<ConnectivityDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, "LIS", true) == 0);
            // Any row whose ISType equals "LIS", ignoring case, counts as a configured connection.
            int count = testConnectivity.Count();

            return count >= 1;
        }

        /// <summary>
        /// Task done by Service, but Status may be informed outside of service task, so update parent autotest status
        /// </summary>
        /// <param name="recordID"></param>
        public void SetPendingToLIS(long recordID)
        {
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();

                // Checked before the record is loaded. The result decides both the record's status
                // and whether a queue row is created.
                bool existsLIS = ExistsLISConnection(da);

                TestRecordDO record = da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == recordID).FirstOrDefault();

                //if record exists null
                if (record != null)
                {
                    List<BaseDO> saveList = new List<BaseDO>();

                    // With no LIS connection the record is marked not sent and gets no queue row,
                    // so the batch methods will never pick it up.
                    record.TransferStatus = existsLIS ? TestRecordConstants.TestTransferStatus_LISPending : TestRecordConstants.TestTransferStatus_LISNotSent;
                    record.SetState(DOState.Modified);
                    saveList.Add(record);

                    if (existsLIS) //LIS exists
                    {
                        // This new queue row starts in the pending state with the current local
                        // time. GetPendingRecordBatch later finds it by this status.
                        TestRecordLISDO recLIS = new TestRecordLISDO();
                        recLIS.TestRecordPKID = recordID;
                        recLIS.CreateTime = DateTime.Now;
                        recLIS.Status = TestRecordConstants.TestTransferStatus_LISPending;
                        recLIS.SetState(DOState.Created);
                        saveList.Add(recLIS);
                    }
                    da.SaveChanges(saveList);
                }

                da.Dispose();
            }
        }

        /// <summary>
        /// Marks both the record and its queue row as waiting for a response, using the time the
        /// data was sent. Each of the two is updated only if it exists. If neither exists, an empty
        /// list is saved.
        /// </summary>
        public void SetWaitForResponseToLIS(long recordID, DateTime sentTime)
        {
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();
                List<BaseDO> saveList = new List<BaseDO>();

                TestRecordDO record = da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == recordID).FirstOrDefault();

                //if record exists null
                if (record != null)
                {
                    record.TransferStatus = TestRecordConstants.TestTransferStatus_LISWaitForResponse;
                    // The send time is stored on the record, and also as PendingTime on the queue
                    // row further down.
                    record.TransferTime = sentTime;
                    record.SetState(DOState.Modified);
                    saveList.Add(record);
                }

                // Looks up the queue row by the record's key rather than by its own ID. Only the
                // first match is changed.
                TestRecordLISDO recLIS = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecordPKID == recordID).FirstOrDefault();
                if (recLIS != null)
                {
                    recLIS.PendingTime = sentTime;
                    recLIS.Status = TestRecordConstants.TestTransferStatus_LISWaitForResponse;
                    recLIS.SetState(DOState.Modified);
                    saveList.Add(recLIS);
                }

                da.SaveChanges(saveList);
                da.Dispose();
            }
        }

        /// <summary>
        /// Set LIS comm ack DTT
        /// </summary>
        /// <param name="recordID"></param>
        /// <param name="ackTime"></param>
        public void SetLISCommAckTime(long recordID, DateTime ackTime)
        {
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();

                TestRecordLISDO recLIS = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecordPKID == recordID).FirstOrDefault();
                if (recLIS != null)
                {
                    // IsCommunicationAcknowledged treats any non-null value here as a received
                    // acknowledgement.
                    recLIS.CommunicationAckTime = ackTime;
                    recLIS.SetState(DOState.Modified);
                    da.SaveChanges(recLIS);
                }

                da.Dispose();
            }
        }

        public void SetLISCommTimeout(long recordId)
        {
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();

                TestRecordLISDO recLIS = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecordPKID == recordId).FirstOrDefault();
                if (recLIS != null)
                {
                    // Only sets the timeout flag. The queue row's status is not changed here.
                    recLIS.CommTimeout = true;
                    recLIS.SetState(DOState.Modified);
                    da.SaveChanges(recLIS);
                }

                da.Dispose();
            }
        }

        /// <summary>
        /// check if ack message of communcation is returned from LIS
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool IsCommunicationAcknowledged(long recordId)
        {
            // Stays false both when there is no queue row and when the row has no acknowledgement
            // time.
            bool ret = false;
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();

                TestRecordLISDO recLIS = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecordPKID == recordId).FirstOrDefault();
                if (recLIS != null)
                {
                    if (recLIS.CommunicationAckTime != null)
                    {
                        ret = true;
                    }
                }

                da.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Returns every queue row, whatever its status.
        /// </summary>
        public List<TestRecordLISDO> GetTestRecordLISRecords()
        {
            List<TestRecordLISDO> retVal = new List<TestRecordLISDO>();
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();
                try
                {
                    // Any exception during the load is swallowed, and the caller receives the
                    // empty list created above.
                    retVal = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The accessor is disposed even when the load fails.
                    da.Dispose();
                }
            }
            return retVal;
        }

        #endregion "IRecordTransferUpdateMgr"

        #region "Parse message details from LIS"
        /// <summary>
        /// HHMMSS from LIS is unreliable. We should ignore the time if failed to parse.
        /// </summary>
        /// <param name="ackTimeString">Time when LIS system establish Communication</param>
        /// <returns></returns>
        public static DateTime ProcessAckDTT(string ackTimeString)
        {
            // This is the fallback result: the current local time is used whenever the LIS string
            // cannot be used.
            DateTime tstDTT = DateTime.Now;
            DateTime ackDTT = DateTime.MinValue;
            int minDTTLength = 14;
            // Strings shorter than 14 characters are not parsed, and only the first 14 characters
            // of longer strings are read. A 12-character string therefore gives the current time.
            // For a longer string, anything after the 14th character is ignored.
            if (!string.IsNullOrEmpty(ackTimeString) && ackTimeString.Length >= minDTTLength)
            {
                string substring = ackTimeString.Substring(0, minDTTLength);
                string[] format = { DATE_TIME_FORMAT };
                // The parse is exact, using en-US culture and no styles. When it fails, ackDTT is
                // set to DateTime.MinValue, which the check below treats as "no time".
                DateTime.TryParseExact(substring, format, new CultureInfo("en-US"), DateTimeStyles.None, out ackDTT);
            }

            if (ackDTT != DateTime.MinValue)
            {
                tstDTT = ackDTT; //use valid time from LIS, otherwise use current time
            }

            return tstDTT;
        }
        #endregion "Parse message details from LIS"

        /// <summary>
        /// LIS status update 
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="LISStatus"></param>
        /// <param name="LISMsg"></param>
        /// <param name="LISMsgTime"></param>
        /// <param name="patientFullName"></param>
        /// <param name="LISId"></param>
        public void UpdateLISStatus(long recordId, string LISStatus, string LISMsg, string LISMsgTime, string patientFullName, string LISId = "LIS")
        {
            // Holds the lock for the whole update. _ProcessRecordOnHoldFlag takes the same lock
            // again on the same thread, which C# lock allows, so this does not deadlock.
            lock (_locker)
            {
                DataAccessor da = new DataAccessor();
                List<BaseDO> saveList = new List<BaseDO>();

                TestRecordDO record = da.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == recordId).FirstOrDefault();
                if (record == null)
                {
                    return;
                }

                // The original LISMsg is kept unchanged for the order-number and status checks
                // below. Only this copy is shortened or relabelled before it goes into
                // TransferMsg.
                string tmpLISMsg = LISMsg;
                if (LISMsg != null && LISMsg.Length > 200) // 200 is the length of the TT_TRTransferMsg in TestResult table
                {
                    tmpLISMsg = LISMsg.Substring(0, 199); //200 is the length of the TT_TRTransferMsg in TestResult table
                }

                // A no-response status code in the message is shown as its display label instead
                // of the raw code.
                if (LISMsg != null && LISMsg.Equals(TestRecordConstants.TestTransferStatus_LISNoResPonse))
                {
                    tmpLISMsg = TestRecordConstants.TestTransferStatus_LISNoResPonse_Label;
                }

                // This status may be remapped later by _ProcessRecordTRansferStatus, which turns a
                // no-response status into not sent.
                record.TransferStatus = LISStatus;
                string oldOrderNo = record.OrderNumber;
                if (oldOrderNo == null)
                {
                    oldOrderNo = string.Empty;
                }
                // When the status is sent, a non-empty LIS message is taken as the order number.
                // The change is written to the audit trail with the old value, or an empty string
                // if there was none.
                if (!string.IsNullOrEmpty(LISMsg) && LISStatus == TestRecordConstants.TestTransferStatus_LISSent)
                {
                    LISMsg = TestCommonUtils.ReplaceEscapeChar(LISMsg); //horizontal bar character removed is the common character in Order No--Nov 6 2014
                    record.OrderNumber = LISMsg;
                    _CreateAuditTrail(AuditTrailFunctionType.TestResult, record.ID.ToString(), TestRecordLabelConstants.OrderNoAccessionNo, oldOrderNo, LISMsg);
                }

                string oldPatientFullName = record.PatientFullName;
                // Patient fields change only when a non-empty name differs from the stored one.
                // The name is compared before escape characters are replaced.
                if (!string.IsNullOrEmpty(patientFullName) && oldPatientFullName != patientFullName)
                {
                    patientFullName = TestCommonUtils.ReplaceEscapeChar(patientFullName);
                    var tokens = patientFullName.Split(',');
                    string patientLN = "";
                    string patientFN = "";
                    // Only a name with exactly one comma is split, so "A,B" gives last name A and
                    // first name B. "A" or "A,B,C" leaves both parts empty, but the full name is
                    // still stored.
                    if (tokens.Length == 2)
                    {
                        patientLN = tokens[0];
                        patientFN = tokens[1];
                    }
                    record.PatientLN = patientLN;
                    record.PatientFN = patientFN;
                    record.PatientFullName = patientFullName;
                    _CreateAuditTrail(AuditTrailFunctionType.TestResult, record.ID.ToString(), TestRecordLabelConstants.Patient, oldPatientFullName, patientFullName);
                }

                if (!string.IsNullOrEmpty(LISMsg) && LISStatus == TestRecordConstants.TestTransferStatus_LISSent)
                {
                    record.TransferMsg = TestCommonUtils.ReplaceEscapeChar(tmpLISMsg); //Update transfer message if we send out data successfully
                }
                else
                {
                    record.TransferMsg = tmpLISMsg;
                }

                // LIS Ack Time is in the format of yyyyMMDDHHMMSS (20120625162358, yyyy - year, MM Month, DD - Day, HH - HOUR, MM - MINUTE, SS - SECOND)
                DateTime displayDTT = ProcessAckDTT(LISMsgTime); //even invalid time string is provided, use local time 
                // Always sets an acknowledgement time. If the LIS time cannot be parsed, the
                // current local time is used instead.
                record.LISAckTime = DateUtilities.ConvertDTT2DTTOffset(displayDTT);
                record.LISID = LISId;
                record.SetState(DOState.Modified);
                saveList.Add(record);

                //TestRecordLISDO
                TestRecordLISDO recLIS = da.LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecordPKID == recordId).FirstOrDefault();
                // The queue row is deleted and saved right away, separately from the record
                // changes. After this the record no longer appears in the batch or reset queries.
                if (recLIS != null)
                {
                    recLIS.SetState(DOState.Deleted);
                    da.SaveChanges(recLIS);
                }

                // The status is remapped before the flags are processed. Both calls only change
                // the record's objects, and those changes are saved by the final SaveChanges
                // below.
                _ProcessRecordTRansferStatus(record, LISStatus, LISMsg, LISId, da);
                _ProcessRecordOnHoldFlag(record, LISStatus, LISMsg, LISId, da);

                if (LISStatus.Equals(TestRecordConstants.TestTransferStatus_LISSent))
                {
                    // When the status is sent, the transfer time becomes the moment of this
                    // update, replacing the send time set by SetWaitForResponseToLIS.
                    record.TransferTime = DateTimeOffset.Now;
                }

                da.SaveChanges(saveList);
                da.Dispose();
            }
        }

        #region "local util"
        /// <summary>
        /// Writes one audit trail entry under the user "System" for the given record. Null and
        /// whitespace-only values count as empty, so a change from null to "  " adds no detail
        /// line, but the entry is still saved with an empty detail list.
        /// </summary>
        private void _CreateAuditTrail(AuditTrailFunctionType funcType, string testrecordID, string labelName, string oldValue, string newValue)
        {
            AudiTrailMgmt.AuditTrailMgr auditTrailMgr = new AudiTrailMgmt.AuditTrailMgr();
            List<DetailInfoDTO> detailInfoDTOs = new List<DetailInfoDTO>();
            newValue = string.IsNullOrWhiteSpace(newValue) ? string.Empty : newValue;
            oldValue = string.IsNullOrWhiteSpace(oldValue) ? string.Empty : oldValue;
            if (oldValue != newValue)
            {
                detailInfoDTOs.Add(auditTrailMgr.ConstructDetailDTO(labelName, oldValue, newValue));
            }
            auditTrailMgr.SaveAuditTrail(funcType, AuditTrailEventName.ResultTransfer, false, "System", testrecordID, string.Empty, detailInfoDTOs, null);
        }

        /// <summary>
        /// Keeps the record's rejected and no-response flags in line with the latest LIS status. It
        /// returns true without changing anything when no flag has the same name as the status.
        /// Otherwise it updates existing flags or adds a new one, and returns false.
        /// </summary>
        private bool _ProcessRecordOnHoldFlag(TestRecordDO record, string transferStatus, string transferMsg, string LISID, DataAccessor da)
        {
            lock (_locker)
            {
                //check if record has any flags associated
                var rejectedFlag = da.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == TestRecordConstants.FlagName_LISRejected);
                var noResponseFlag = da.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == TestRecordConstants.FlagName_LISNoResponse);
                List<FlagDO> systemFlags = new List<FlagDO>
                {
                    rejectedFlag,
                    noResponseFlag
                };

                // The flag is looked up by the status text itself. Only statuses that have a flag
                // of the same name go on to the processing below.
                var flag = da.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == transferStatus); // Get the flag corresponding to the transfer status
                if (flag == null) // if it doesn't exist then return (not an exception)
                {
                    return true;
                }


                // Only links to the two system flags count here. Links to other flags on the
                // record are ignored.
                IEnumerable<TestRecordFlagDO> testRecordFlagDOsBySrcFlag =
                    record.TestRecordFlags.Where(c => c.TestRecordPKID == record.ID && (c.FlagPKID == rejectedFlag.ID || c.FlagPKID == noResponseFlag.ID));

                // A record that was rejected or got no response before, and is now sent, has all
                // those flags acknowledged. HasAlert is not changed.
                if (testRecordFlagDOsBySrcFlag.Count() > 0 && transferStatus == TestRecordConstants.TestTransferStatus_LISSent) //the transfer had been rejected before but reaccepted by LIS
                {
                    foreach (var recordFlag in testRecordFlagDOsBySrcFlag)
                    {
                        recordFlag.Acknowledged = true;
                    }
                }
                else if (testRecordFlagDOsBySrcFlag.Count() > 0) //there is already a flag hence update the Acknowledged flag
                {

                    if (transferStatus == TestRecordConstants.TestTransferStatus_LISRejected || transferStatus == TestRecordConstants.TestTransferStatus_LISNoResPonse)
                    {
                        // Only the first existing link is reused, pointing it at the system flag
                        // that matches the new status and clearing its acknowledgement so it
                        // alerts again.
                        TestRecordFlagDO recordFlag = testRecordFlagDOsBySrcFlag.First();
                        // Resolves to 0 when neither system flag has the status as its name.
                        long flagID = systemFlags.Where(c => c.Name == transferStatus).FirstOrDefault() == null ? 0 : systemFlags.Where(c => c.Name == transferStatus).FirstOrDefault().ID;
                        record.HasAlert = true;
                        recordFlag.FlagPKID = flagID;
                        recordFlag.Acknowledged = false;
                    }
                }
                else //no flags associtaed with test record insert the flag in TestRecordFlagDO
                {
                    // With no existing system-flag link, a new link to the status flag is added
                    // and the record is marked as having an alert.
                    if (record.TestRecordFlags == null)
                    {
                        record.TestRecordFlags = new List<TestRecordFlagDO>();
                    }

                    record.TestRecordFlags.Add(new TestRecordFlagDO
                    {
                        TestRecordPKID = record.ID,
                        FlagPKID = flag.ID
                    });

                    record.HasAlert = true;
                }
                return false;

            }
        }


        /// <summary>
        /// Maps the LIS status onto the record's transfer status. Sent and rejected keep their
        /// values and no response becomes not sent. Any other status leaves TransferStatus as
        /// UpdateLISStatus already set it.
        /// </summary>
        protected void _ProcessRecordTRansferStatus(TestRecordDO record, string transferStatus, string transferMsg, string LISID, DataAccessor da)
        {
            if (transferStatus.Equals(TestRecordConstants.TestTransferStatus_LISSent))
            {
                record.TransferStatus = TestRecordConstants.TestTransferStatus_LISSent;
                return;
            }
            else if (transferStatus == TestRecordConstants.TestTransferStatus_LISRejected)
            {
                record.TransferStatus = TestRecordConstants.TestTransferStatus_LISRejected;
                return;
            }
            else if (transferStatus == TestRecordConstants.TestTransferStatus_LISNoResPonse)
            {
                record.TransferStatus = TestRecordConstants.TestTransferStatus_LISNotSent;
                return;
            }
        }

        private List<TestRecordFlagDO> _ReplaceListElement(List<TestRecordFlagDO> inList, TestRecordFlagDO toRemove, TestRecordFlagDO toAdd)
        {
            List<TestRecordFlagDO> retList = new List<TestRecordFlagDO>();
            foreach (TestRecordFlagDO item in inList)
            {
                if (item.Flag.ID != toRemove.Flag.ID)
                {
                    retList.Add(item);
                    retList.Add(toAdd);
                }
            }
            return retList;
        }
        #endregion "local util"


        #region "Common Helpers"
        static bool _INITED = false;
        /// <summary>
        /// Only records that it has run. The flag is static, so once set it stays set for the whole
        /// process.
        /// </summary>
        private static void _Init()
        {
            if (_INITED)
            {
                return;
            }

            _INITED = true;
        }
        #endregion "Common Helpers"


        /// <summary>
        /// Returns the single instance created in the static field.
        /// </summary>
        public static RecordTransferMgr GetInstance()
        {
            return _TransferMgr;
        }
    }
}
