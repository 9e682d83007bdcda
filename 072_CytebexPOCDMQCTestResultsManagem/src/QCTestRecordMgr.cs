/*
 * Takes QC results from the devices and serves the QC result screens on top of the shared test
 * record store. Add turns a device QC record into a new stored test record, links the two, picks
 * the device model's evaluator to set the alert, fills default status, transfer state and time,
 * stores it, then updates the cartridge lot. The other methods load records by ID or filter, and
 * change acknowledgement, omission, LIS sending and labels on stored records. Search results are
 * sorted in memory after the data accessor returns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    /// <summary>
    /// QC test records: intake from the devices (pass/fail flag, cartridge-lot QC tracking) and
    /// the loads and edits of the QC result screens.
    /// </summary>
    public class QCTestRecordMgr : TestRecordMgr, IQCTestRecordMgr
    {
        /// <summary>
        /// Stores the QC record's test record with its items, flagged QCFAILED when it failed; a
        /// record the device sent before (same device and record key) is returned as stored.
        /// </summary>
        public TestRecordDO Add(QCRecordDO record)
        {
            // A null QC record, or one without a test record, stores nothing and returns null.
            TestRecordDO rec = record == null ? null : record.TestRecord;
            if (rec == null)
            {
                return null;
            }

            // A resent record returns here before any change, so the incoming QC record stays
            // unlinked and no flag check or cartridge lot update runs for it.
            TestRecordDO stored = _FindTestRecordFromDevice(rec);
            if (stored != null)
            {
                return stored;
            }

            // Read now, because rec is replaced below and the new record's initializer does not
            // set TestType.
            string testTypeName = rec.TestType == null ? null : rec.TestType.Name;
            // as in the patient intake: stored test type, operator and cartridge type rows
            TestRecordDO newRec = new TestRecordDO { TestTypePKID = rec.TestTypePKID, CreateTime = rec.CreateTime, TestItems = new List<TestItemDO>(), ExtraItems = new List<ExtraItemDO>(), TestAnnotations = new List<TestAnnotationDO>() };
            SetTestRecordCommonFields(newRec, rec);
            if (record.QCFileDef != null && record.QCFileDef.TestType != null)
            {
                // the control's test type (a meter's, by name) is the stored row the record's resolves to, not a new one
                record.QCFileDef.TestTypePKID = newRec.TestTypePKID;
            }
            // From here rec and record.TestRecord both point at the new record, so the flag check
            // and the store work on it and not on the device's object.
            rec = newRec;
            record.TestRecord = rec;

            if (rec.QCRecords == null)
            {
                rec.QCRecords = new List<QCRecordDO>();
            }
            // Keeps the QC record from being listed twice if it is already attached.
            if (!rec.QCRecords.Contains(record))
            {
                rec.QCRecords.Add(record);
            }

            // The flag ID comes from the application cache by name and goes to the evaluator with
            // the device's test type name.
            long flagPKID = AppCacheMgr.GetInstance().GetFlagIntIDByName(TestRecordConstants.FlagName_QCFailed);
            // A true result only marks the record as alerted here.
            if (_GetFlagEvaluator(rec).Evaluate(rec, testTypeName, flagPKID))
            {
                rec.HasAlert = true;
            }
            // The QC record's own result status wins; the test record's is copied only when it has
            // none.
            if (record.ResultStatus == null)
            {
                record.ResultStatus = rec.Status;
            }
            if (string.IsNullOrEmpty(rec.TransferStatus))
            {
                rec.TransferStatus = TestRecordConstants.TestTransferStatus_LISNotSent;
            }
            if (rec.CreateTime == null)
            {
                rec.CreateTime = DateTimeOffset.Now;
            }

            // The cartridge lot is updated only after the record is stored.
            base.Add(rec);

            RCMMgr.GetInstance().UpdateCartridgeLot(rec);
            return rec;
        }

        public QCTestRecordDDO LoadQCRecordDetail(int recordID, DateTime? testTime = null)
        {
            DataRequest<QCTestRecordDDO> request = new DataRequest<QCTestRecordDDO>();
            request.RequestType = DataRequestType.QueryTestRecord;
            // Null when no record matches the ID.
            return _LoadDetail(request, new QCRecordFilterDef(), recordID, testTime).FirstOrDefault();
        }

        /// <summary>
        /// The IDs of the QC records of a location carrying the named alert, newest first.
        /// </summary>
        public List<QCRecordIDDDO> QCRecordsAlerted(int locationPKID, DateTime? startDate, DateTime? endDate, string alertName, string loginName)
        {
            DataRequest<QCRecordIDDDO> dataReq = new DataRequest<QCRecordIDDDO>();
            QCRecordFilterDef filterDef = new QCRecordFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = locationPKID.ToString();
            // Each filter goes into the request as its own list.
            dataReq.FilterList.Add(new List<BaseDO> { locationFilter });

            // The date range applies only when both ends are given; a single end is ignored.
            if (startDate != null && endDate != null)
            {
                DateRangeFilterDO dateFilter = filterDef.TestDateRange;
                dateFilter.StartDate = DateUtilities.ConvertToDateTime(startDate);
                dateFilter.EndDate = DateUtilities.ConvertToDateTime(endDate);
                dataReq.FilterList.Add(new List<BaseDO> { dateFilter });
            }

            FilterDO alertFilter = filterDef.Alert;
            // The alert name is turned into its flag ID through the cache.
            alertFilter.ItemValues = AppCacheMgr.GetInstance().GetFlagIDByName(alertName).ToString();
            dataReq.FilterList.Add(new List<BaseDO> { alertFilter });

            dataReq.LoginName = loginName;
            dataReq.IsReport = true;
            using (DataAccessor da = new DataAccessor())
            {
                return da.Search<QCRecordIDDDO>(dataReq).OrderByDescending(c => c.TestTime).ToList();
            }
        }

        public ExclusionStatusDTO GetExclusionStatus(long recordID, string location)
        {
            TestRecordDO record = LoadQuery<TestRecordDO>().Where(c => c.ID == recordID).FirstOrDefault();
            if (record == null)
            {
                return null;
            }
            return new ExclusionStatusDTO
            {
                Acknowledged = record.TestRecordFlags.All(c => c.Acknowledged == true),
                ResultStatus = record.Status
            };
        }

        public void MarkQCTestAcknowledged(int recordID, string userID, string applicationID)
        {
            AcknowledgeAlerts(recordID, userID);
        }

        /// <summary>
        /// Omits the QC test from (or takes it back into) the QC statistics, with the reason as a
        /// comment.
        /// </summary>
        public void MarkQCTestOmitted(int recordID, string reason, string userName, bool omit)
        {
            TestRecordDO record = LoadByPKID(recordID);
            if (record == null)
            {
                // An unknown ID changes nothing and reports nothing.
                return;
            }
            // The test record and each of its QC records get the same value, so both views of the
            // record agree.
            record.Excluded = omit;
            foreach (QCRecordDO qc in record.QCRecords)
            {
                qc.IsOmitted = omit;
            }
            string action = (omit ? AuditTrailEventName.Exclude : AuditTrailEventName.Inclusion).ToString();
            // The note reads as the action name, then ": " and the reason, or the action name
            // alone when the reason is empty.
            record.TestAnnotations.Add(new TestAnnotationDO
            {
                FromDevice = false,
                Description = string.IsNullOrEmpty(reason) ? action : action + ": " + reason,
                CommentatorName = userName,
                CreateTime = DateTime.Now
            });
            Update(record);
        }

        public void ManualSendQCTestToLIS(long recordID, string comment, bool resend)
        {
            // The comment is saved only when it is not empty and the record exists; the LIS send
            // below is queued either way.
            if (!string.IsNullOrEmpty(comment))
            {
                TestRecordDO record = LoadByPKID((int)recordID);
                if (record != null)
                {
                    record.TestAnnotations.Add(new TestAnnotationDO { FromDevice = false, Description = comment, CreateTime = DateTime.Now });
                    Update(record);
                }
            }
            RecordTransferMgr.GetInstance().SetPendingToLIS(recordID);
        }

        public LabelUIDO UpdateLabelToRecords(string[] recordIDs, int labelID, string userName, DataAccessor da)
        {
            // Runs in the caller's data accessor.
            return new QualityCheckMgr().UpdateLabelToRecords(recordIDs, labelID, userName, da);
        }

        /// <summary>
        /// i-STAT analyzers report PASS/FAIL in their own words; the other devices report the
        /// common Passed/Failed status.
        /// </summary>
        private static IQCFlagEvaluator _GetFlagEvaluator(TestRecordDO rec)
        {
            string model = rec.Device != null && rec.Device.DeviceModel != null ? rec.Device.DeviceModel.Name : null;
            // A device with no model falls through to the other evaluator; the model test is a
            // case-sensitive prefix, so "i-STAT 1" matches and "ISTAT" does not.
            if (model != null && model.StartsWith("i-STAT"))
            {
                return new iSTATQCFlagEvaluator();
            }
            return new BulldogQCFlagEvaluator();
        }
    }
}
