/*
 * Manages patient test records from device intake to the LIS. Add stores a new test, or refreshes
 * the copy of a record the device already sent. It sets flags and defaults on a new test and
 * passes it to CheckRepeatPriorAutoSendPatientTestToLIS. RepeatTestMgr may hold the test for a
 * repeat or a grace period; ProcessRepeatTestQueues later releases those holds into
 * AutoSendPatientTestToLIS, which queues the test at RecordTransferMgr when its flags allow. The
 * result-screen edits change fields through _ApplyEditableInfo or _UpdateRecords and save them,
 * and the manual sends then queue the record for the LIS.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
    /// <summary>
    /// Patient test records: intake from the devices (flags, repeat and grace-period holds, LIS
    /// release), the loads of the result screens and the edits made on them.
    /// </summary>
    public class PatientTestRecordMgr : TestRecordMgr, IPatientTestRecordMgr
    {
        #region intake

        /// <summary>
        /// Stores a new patient test with its items, or updates the stored copy of a record the
        /// device sent before (same device and record key), then releases it to the LIS unless a
        /// repeat or grace-period hold keeps it back.
        /// </summary>
        public TestRecordDO Add(TestRecordDO record)
        {
            // A null record stores nothing and yields null.
            if (record == null)
            {
                return null;
            }

            TestRecordDO stored = _FindTestRecordFromDevice(record);
            if (stored != null)
            {
                // A record sent again is saved only when the reference fields changed. It is
                // returned without a new LIS check or a repeat hold.
                if (UpdateTestRecordReferenceFields(stored, record, null, DateTime.Now))
                {
                    Update(stored);
                }
                return stored;
            }

            // what the device sent names its test type, operator and cartridge type: the stored
            // rows are looked up and a record of its own is built around them, with the patient,
            // specimen and profile fields the translator set and the patient's full name the result
            // screens show, joined from the names where the translator set none (as the device
            // persisters join it)
            TestRecordDO newRec = new TestRecordDO { TestTypePKID = record.TestTypePKID, CreateTime = record.CreateTime, TestItems = new List<TestItemDO>(), ExtraItems = new List<ExtraItemDO>(), TestAnnotations = new List<TestAnnotationDO>(),
                PatientFN = record.PatientFN, PatientMN = record.PatientMN, PatientLN = record.PatientLN, PatientGender = record.PatientGender, PatientDOB = record.PatientDOB,
                PatientFullName = record.PatientFullName ?? string.Join(" ", new[] { record.PatientFN, record.PatientMN, record.PatientLN }.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim())),
                OriginalPatientID = record.OriginalPatientID, PatientDataInputType = record.PatientDataInputType, Weight = record.Weight, Height = record.Height,
                ConfigProfileName = record.ConfigProfileName, SpecimenType = record.SpecimenType, SampleOrigin = record.SampleOrigin, OrderNumber = record.OrderNumber, SimulatorID = record.SimulatorID };
            // Common device, operator and cartridge fields are copied onto the new record here.
            SetTestRecordCommonFields(newRec, record);
            // From here on the new object is the one flagged, stored and returned; the caller's
            // instance is not stored.
            record = newRec;

            // Records with the invalid-ID flag are later skipped by AutoSendPatientTestToLIS until
            // the ID is corrected.
            if (!IsPatientIDValidFormat(record.PatientID))
            {
                _AddTestRecordFlag(record, TestRecordConstants.FlagName_InvalidPID);
            }
            if (_FlagTestRecordOutOfRangePerTestItems(record))
            {
                record.HasAlert = true;
            }
            // A record with no transfer status starts as not sent to the LIS, which IsLISSent
            // counts as unsent.
            if (string.IsNullOrEmpty(record.TransferStatus))
            {
                record.TransferStatus = TestRecordConstants.TestTransferStatus_LISNotSent;
            }
            if (record.CreateTime == null)
            {
                record.CreateTime = DateTimeOffset.Now;
            }

            // Must come before the repeat check, which goes by record.ID, and
            // AutoSendPatientTestToLIS reloads by that ID.
            base.Add(record);

            CheckRepeatPriorAutoSendPatientTestToLIS(record);
            return record;
        }

        /// <summary>
        /// Queues a stored patient test for the LIS. A failed test, one with an invalid patient ID
        /// and, unless OutOfRangeAutoSend is set, one out of range wait for a user to send them.
        /// </summary>
        public void AutoSendPatientTestToLIS(long recordId)
        {
            // Reloaded by ID, so the decision rests on the flags as stored.
            TestRecordDO record = LoadQuery<TestRecordDO>().Where(c => c.ID == recordId).FirstOrDefault();
            if (record == null || record.Failed == true)
            {
                return;
            }
            if (_IsTestRecordFlagged(record, TestRecordConstants.FlagName_InvalidPID))
            {
                return;
            }
            // Any one of the three out-of-range flags counts.
            bool outOfRange = _IsTestRecordFlagged(record, TestRecordConstants.FlagName_OutOfCriticalRange)
                || _IsTestRecordFlagged(record, TestRecordConstants.FlagName_OutOfNormalRange)
                || _IsTestRecordFlagged(record, TestRecordConstants.FlagName_OutOfRange);
            // For example, with OutOfRangeAutoSend false, a test flagged out of normal range is
            // not queued here.
            if (outOfRange && !AppCacheMgr.GetInstance().GetSysConfigItemBoolValue(SysConfigKeys.OutOfRangeAutoSend))
            {
                return;
            }
            RecordTransferMgr.GetInstance().SetPendingToLIS(recordId);
        }

        public void InitializeRepeatTestQueues()
        {
            RepeatTestMgr repeatTestMgr = RepeatTestMgr.GetInstance();
            // Both the repeat queue and the grace-period queue are set up, in that order.
            repeatTestMgr.Initialize();
            repeatTestMgr.InitializeGracePeriod();
        }

        /// <summary>
        /// Takes the new TestRecordDO: a test held for a repeat or for the grace period is sent
        /// when it is released, any other is sent now.
        /// </summary>
        public void CheckRepeatPriorAutoSendPatientTestToLIS(object a)
        {
            // A null or non-TestRecordDO argument is ignored.
            TestRecordDO record = a as TestRecordDO;
            if (record == null)
            {
                return;
            }
            RepeatTestMgr repeatTestMgr = RepeatTestMgr.GetInstance();
            // The grace-period queue is only tried when the repeat manager did not take the test,
            // and a test either manager keeps is not sent now.
            if (repeatTestMgr.ProcessIncomingTest(record) || repeatTestMgr.AddToGracePeriodQueue(record))
            {
                return;
            }
            AutoSendPatientTestToLIS(record.ID);
        }

        /// <summary>
        /// Sends the tests whose repeat hold is over (after their grace period, if one applies)
        /// and the tests whose grace period is over.
        /// </summary>
        public void ProcessRepeatTestQueues()
        {
            RepeatTestMgr repeatTestMgr = RepeatTestMgr.GetInstance();
            // Tests released from a repeat hold can still enter a grace period before being sent.
            foreach (long id in repeatTestMgr.ProcessOnHoldTests())
            {
                TestRecordDO record = LoadByPKID((int)id);
                // IDs whose record no longer loads are dropped.
                if (record != null && !repeatTestMgr.AddToGracePeriodQueue(record))
                {
                    AutoSendPatientTestToLIS(id);
                }
            }
            // The tests whose grace period is over go to the LIS check directly.
            foreach (long id in repeatTestMgr.ProcessGracePeriodQueuedTests())
            {
                AutoSendPatientTestToLIS(id);
            }
        }

        public void UpdateRepeatIndicator(long recordID, bool holding)
        {
            // Sets the Repeat indicator through _UpdateRecords, so an unknown ID changes nothing.
            _UpdateRecords(new List<long> { recordID }, rec => rec.Repeat = holding);
        }

        public void UpdateGracePeriodIndicator(long recordID, bool holding)
        {
            UpdateGracePeriodIndicator(new List<long> { recordID }, holding);
        }

        public void UpdateGracePeriodIndicator(List<long> recordIDs, bool holding)
        {
            _UpdateRecords(recordIDs, rec => rec.RepeatInGracePeriod = holding);
        }

        /// <summary>
        /// Flags the original test as repeated by each of the given tests.
        /// </summary>
        public void FlagRepeatTests(long originalTestID, List<long> repeatTestIDs, bool acknowledged)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // OverwriteChanges reloads the original's values from the store.
                TestRecordDO original = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => c.ID == originalTestID).FirstOrDefault();
                FlagDO flag = da.LoadQuery<FlagDO>().Where(c => c.Name == TestRecordConstants.FlagName_RepeatTest).FirstOrDefault();
                // Without the original or the REPEATED_TEST flag row, nothing is saved.
                if (original == null || flag == null)
                {
                    return;
                }
                // One flag row for each repeat that exists. For example, IDs [5, 6] add two rows,
                // pointing at tests 5 and 6; IDs not found are skipped.
                foreach (long repeatID in repeatTestIDs)
                {
                    TestRecordDO repeat = da.LoadQuery<TestRecordDO>().Where(c => c.ID == repeatID).FirstOrDefault();
                    if (repeat != null)
                    {
                        original.TestRecordFlags.Add(new TestRecordFlagDO { Flag = flag, ReferenceTestRecord = repeat, Acknowledged = acknowledged, Corrected = false, CreateTime = DateTimeOffset.Now });
                    }
                }
                // Set even when no repeat was found, so an empty list still marks the original as
                // alerted.
                original.HasAlert = true;
                original.SetState(DOState.Modified);
                da.SaveChanges(original);
            }
        }

        #endregion

        #region loads of the result screens

        public List<TestRecordDDO> LoadTestRecordDetail(int recordID, DateTime? testTime = null)
        {
            DataRequest<TestRecordDDO> request = new DataRequest<TestRecordDDO>();
            request.RequestType = DataRequestType.PATIENT_RECORD_DETAIL_WITH_HISTORY;
            // the search fills in details only when a detail kind is asked for
            request.RequestedFuncList = new List<DetailFunctionType> { DetailFunctionType.History };
            // Both load kinds share _LoadDetail and differ in the request type, the filter
            // definition and the result type.
            return _LoadDetail(request, new PatientTestRecordFilterDef(), recordID, testTime);
        }

        public FailedTestRecordDDO LoadQualityCheckRecordDetail(int recordID, DateTime? testTime)
        {
            DataRequest<FailedTestRecordDDO> request = new DataRequest<FailedTestRecordDDO>();
            request.RequestType = DataRequestType.QueryTestRecord;
            // The detail list is reduced to its first entry, or null when the list is empty.
            return _LoadDetail(request, new QualityCheckRecordFilterDef(), recordID, testTime).FirstOrDefault();
        }

        public bool IsADTSupported()
        {
            return AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("ADTSupported");
        }

        /// <summary>
        /// The record followed by the other patient tests of the same patient, newest first.
        /// </summary>
        public List<TestRecordDO> LoadPatientTestRecordAndHistory(TestRecordDO record)
        {
            // The record comes first even when null, giving [null]. Tests by the same patient must
            // be of type "PATIENT" and not the record itself.
            List<TestRecordDO> list = new List<TestRecordDO> { record };
            if (record != null && !string.IsNullOrEmpty(record.PatientID))
            {
                list.AddRange(LoadQuery<TestRecordDO>()
                    .Where(c => c.PatientID == record.PatientID && c.ID != record.ID && c.TestType.Name == "PATIENT")
                    .OrderByDescending(c => c.MeasureEndTime).ToList());
            }
            return list;
        }

        /// <summary>
        /// The record followed by the tests its REPEATED_TEST flags point at.
        /// </summary>
        public List<TestRecordDO> LoadRecordAndRepeats(TestRecordDO record)
        {
            List<TestRecordDO> list = new List<TestRecordDO> { record };
            // Only flags named REPEATED_TEST with a referenced test are followed; other flags are
            // ignored.
            if (record != null && record.TestRecordFlags != null)
            {
                list.AddRange(record.TestRecordFlags
                    .Where(c => c.Flag != null && c.Flag.Name == TestRecordConstants.FlagName_RepeatTest && c.ReferenceTestRecord != null)
                    .Select(c => c.ReferenceTestRecord));
            }
            return list;
        }

        public bool IsLISSent(TestRecordDO record)
        {
            // Null status, not-sent and not-selected all count as unsent; any other status counts
            // as sent.
            return record != null && record.TransferStatus != null
                && record.TransferStatus != TestRecordConstants.TestTransferStatus_LISNotSent
                && record.TransferStatus != TestRecordConstants.TestTransferStatus_NotSelectedToSendToLIS;
        }

        public bool IsLISSent(List<TestRecordDO> records)
        {
            return records != null && records.Any(c => IsLISSent(c));
        }

        /// <summary>
        /// Of the record and its repeats, the one sent to the LIS; null when none was sent.
        /// </summary>
        public TestRecordDO GetLISSentTest(TestRecordDO record)
        {
            // The record is checked before its repeats, so a sent original wins.
            return LoadRecordAndRepeats(record).FirstOrDefault(c => IsLISSent(c));
        }

        public List<TestRecordDO> LoadRepeatedTestRecords()
        {
            return new PatientTestAlertMgr().LoadRepeatedTestRecords();
        }

        #endregion

        #region edits of the result screens

        public void ManualSendPatientTestToLIS(int recordID, PatientTestEditableInfoDTO infoDTO, string userName, string location, bool resend)
        {
            TestRecordDO record = LoadByPKID(recordID);
            if (record == null)
            {
                return;
            }
            // Edits are applied and annotated before the save, and the record is queued only after
            // the save.
            _ApplyEditableInfo(record, infoDTO, userName);
            _AddAnnotation(record, userName, (resend ? AuditTrailEventName.ResendtoLIS : AuditTrailEventName.SendtoLIS).ToString());
            Update(record);
            RecordTransferMgr.GetInstance().SetPendingToLIS(recordID);
        }

        /// <summary>
        /// Sends a test whose patient ID was invalid or refused by the LIS, once corrected: its
        /// invalid-ID and rejected flags are acknowledged.
        /// </summary>
        public void ManualSendInvalidPatientIDToLIS(TestRecordDO record, string location, PatientTestEditableInfoDTO infoDTO, string userName, bool resend)
        {
            if (record == null)
            {
                return;
            }
            MarkInvalidPatientIDAcknowledged(record, userName, infoDTO, null, resend ? AuditTrailEventName.ResendtoLIS : AuditTrailEventName.SendtoLIS);
            RecordTransferMgr.GetInstance().SetPendingToLIS(record.ID);
        }

        public List<TestRecordDO> MarkInvalidPatientIDAcknowledged(TestRecordDO record, string userName, PatientTestEditableInfoDTO infoDTO, string language, AuditTrailEventName eventName)
        {
            List<TestRecordDO> list = new List<TestRecordDO>();
            if (record == null)
            {
                return list;
            }
            _ApplyEditableInfo(record, infoDTO, userName);
            // Only the invalid-ID and LIS-rejected flags are acknowledged, with the user as
            // reviewer; other flags stay as they were.
            foreach (var flag in record.TestRecordFlags.Where(c => c.Flag != null && (c.Flag.Name == TestRecordConstants.FlagName_InvalidPID || c.Flag.Name == TestRecordConstants.FlagName_LISRejected)))
            {
                flag.Acknowledged = true;
                flag.Reviewer = userName;
            }
            _AddAnnotation(record, userName, eventName.ToString());
            Update(record);
            list.Add(record);
            return list;
        }

        public List<TestRecordDO> MarkPatientTestAcknowledged(int recordID, PatientTestEditableInfoDTO infoDTO, string language, string userName)
        {
            List<TestRecordDO> list = new List<TestRecordDO>();
            TestRecordDO record = LoadByPKID(recordID);
            if (record != null)
            {
                _ApplyEditableInfo(record, infoDTO, userName);
                Update(record);
                AcknowledgeAlerts(recordID, userName);
                // Reloaded after AcknowledgeAlerts so that the returned record carries the
                // acknowledged alerts.
                list.Add(LoadByPKID(recordID));
            }
            return list;
        }

        public List<TestRecordDO> UpdatePatientID(int recordID, PatientTestEditableInfoDTO infoDTO, string patientName, string patientID)
        {
            List<TestRecordDO> list = new List<TestRecordDO>();
            TestRecordDO record = LoadByPKID(recordID);
            if (record != null)
            {
                if (infoDTO == null)
                {
                    infoDTO = new PatientTestEditableInfoDTO();
                }
                // Values already in the DTO win; the separate arguments fill only fields left
                // null. For example, a DTO PatientID of "A1" and a patientID of "B2" keep "A1".
                if (infoDTO.PatientID == null)
                {
                    infoDTO.PatientID = patientID;
                }
                if (infoDTO.FullName == null)
                {
                    infoDTO.FullName = patientName;
                }
                // No user name is passed; _ApplyEditableInfo does not use it.
                _ApplyEditableInfo(record, infoDTO, null);
                Update(record);
                list.Add(record);
            }
            return list;
        }

        public void UpdateOrderNum(long recordID, string patientName, string orderNum)
        {
            _UpdateRecords(new List<long> { recordID }, rec => rec.OrderNumber = orderNum);
        }

        public LabelUIDO ApplyLabelToPatientTest(List<int> recordIDs, int labelID, string userName)
        {
            // IDs go to the label update as strings, with a new DataAccessor.
            return new QualityCheckMgr().UpdateLabelToRecords(recordIDs.Select(c => c.ToString()).ToArray(), labelID, userName, new DataAccessor());
        }

        public void RemoveLabel(string recordID)
        {
            long id;
            // A record ID that is not a number is ignored.
            if (long.TryParse(recordID, out id))
            {
                _UpdateRecords(new List<long> { id }, rec => rec.LabelUIPKID = null);
            }
        }

        /// <summary>
        /// The device's tests stored at Unassigned (from before it had a location) take the location it has now.
        /// </summary>
        public void UpdateTestRecordWithUnassignedLocation(long deviceID)
        {
            // First throws when the device is missing, and .Value throws when it has no location,
            // so the device must have a location.
            DeviceDO device = LoadQuery<DeviceDO>().Where(c => c.ID == deviceID).First();
            LocationIDSet locIDs = LocationMgr.GetLocationIDSet(device.LocationPKID.Value);
            List<long> ids = LoadQuery<TestRecordDO>().Where(c => c.DevicePKID == deviceID && c.Location.Name == "Unassigned").Select(c => c.ID).ToList();
            // The department and facility come from the device's current location, so all three
            // stay consistent.
            _UpdateRecords(ids, rec => { rec.LocationPKID = device.LocationPKID; rec.DeptPKID = locIDs.DeptPKID; rec.FacilityPKID = locIDs.FacilityuPKID; });
        }

        #endregion

        #region private

        private void _UpdateRecords(List<long> recordIDs, Action<TestRecordDO> change)
        {
            // Null or empty ID lists return without opening a DataAccessor.
            if (recordIDs == null || recordIDs.Count == 0)
            {
                return;
            }
            using (DataAccessor da = new DataAccessor())
            {
                List<BaseDO> changed = new List<BaseDO>();
                // IDs with no stored record are skipped. OverwriteChanges makes each change start
                // from stored values.
                foreach (TestRecordDO rec in da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(c => recordIDs.Contains(c.ID)))
                {
                    change(rec);
                    rec.SetState(DOState.Modified);
                    changed.Add(rec);
                }
                // All changed records are saved in one call on the same accessor.
                da.SaveChanges(changed);
            }
        }

        private void _ApplyEditableInfo(TestRecordDO record, PatientTestEditableInfoDTO infoDTO, string userName)
        {
            if (infoDTO == null)
            {
                return;
            }
            // Null DTO fields leave the record's values unchanged. A patient ID equal to the
            // current one is ignored.
            if (infoDTO.PatientID != null && infoDTO.PatientID != record.PatientID)
            {
                // Only the first change saves the prior ID. For example, "123" to "A1" to "B2"
                // keeps OriginalPatientID "123".
                if (record.OriginalPatientID == null)
                {
                    record.OriginalPatientID = record.PatientID;
                }
                record.PatientID = infoDTO.PatientID;
                // The invalid-ID flag is cleared when the new ID is valid. An ID still invalid
                // leaves the flag as it is.
                if (IsPatientIDValidFormat(record.PatientID))
                {
                    _TestRecordClearFlag(record, TestRecordConstants.FlagName_InvalidPID);
                }
            }
            if (infoDTO.FullName != null) record.PatientFullName = infoDTO.FullName;
            if (infoDTO.LastName != null) record.PatientLN = infoDTO.LastName;
            if (infoDTO.FirstName != null) record.PatientFN = infoDTO.FirstName;
            if (infoDTO.MiddleName != null) record.PatientMN = infoDTO.MiddleName;
            if (infoDTO.Gender != null) record.PatientGender = infoDTO.Gender;
            DateTime dob;
            // A DOB that does not parse as a date leaves the stored date unchanged.
            if (infoDTO.DOB != null && DateTime.TryParse(infoDTO.DOB, out dob)) record.PatientDOB = dob;
        }

        private void _AddAnnotation(TestRecordDO record, string userName, string text)
        {
            // Marked as not from the device and timestamped with local time.
            record.TestAnnotations.Add(new TestAnnotationDO { FromDevice = false, Description = text, CommentatorName = userName, CreateTime = DateTime.Now });
        }

        #endregion
    }
}
