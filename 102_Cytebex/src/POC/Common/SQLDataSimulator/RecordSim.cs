/*
 * Generates simulated test records for a test-record store and saves each one through a
 * DataAccessor. Most creation methods fetch that accessor with GetInstance, ask a record data
 * resource for a patient or ISTAT record, and call SaveChanges only when a record comes back.
 * Timestamp-range overloads can also mark the record failed. A static routine rewrites records
 * flagged with an invalid patient ID: it saves them in one batch and then clears their patient
 * references through ADOUtil.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class RecordSim
    {
        private Random random = new Random();
        private static Random _random = new Random();

        /// <summary>
        /// Builds the resource with Instance(da, true) and asks for one patient-type record with
        /// the fixed tag "IVIS-Hem". It saves the record only if one is returned, then returns it,
        /// which may be null.
        /// </summary>
        public TestRecordDO CreateRecord(bool isNew)
        {
            DataAccessor da = DataAccessor.GetInstance();
            RecordDataResource aDataSource = RecordDataResource.Instance(da, true);
            TestRecordDO aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_PATIENT, 1, "IVIS-Hem");

            if (null != aRec)
                da.SaveChanges(aRec);

            return aRec;
        }

        /// <summary>
        /// Same as the bool overload, except the resource comes from Instance(da) without the
        /// second argument.
        /// </summary>
        public TestRecordDO CreateRecord()
        {
            DataAccessor da = DataAccessor.GetInstance();
            RecordDataResource aDataSource = RecordDataResource.Instance(da);
            TestRecordDO aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_PATIENT, 1, "IVIS-Hem");

            if (null != aRec)
                da.SaveChanges(aRec);

            return aRec;
        }

        /// <summary>
        /// Shares one accessor across all count iterations. Each iteration creates and saves its
        /// own record, and the console line reports the total elapsed milliseconds for the whole
        /// batch.
        /// </summary>
        public void CreateRecord(int count)
        {
            TestRecordDO twentyrecords = new TestRecordDO();

            Stopwatch stopWatch = Stopwatch.StartNew();
            DataAccessor da = DataAccessor.GetInstance();

            for (int i = 0; i < count; i++)
                CreateRecord(count, i, da);

            Console.WriteLine("Records Created={0}/ms={1}", count, stopWatch.ElapsedMilliseconds);
        }

        public void CreateSingleRecord(DateTime dtStartRange, DateTime dtEndRange, bool setFailed, bool enableADT, Dictionary<string, List<string>> deviceToPanelMapping)
        {
            DataAccessor da = DataAccessor.GetInstance();
            // Next(0, 100) yields 0–99, so even and odd values split 50/50. For example, 42 picks
            // a patient record and 17 picks an ISTAT record.
            int drawTestType = new Random().Next(0, 100);
            TestRecordDO aRec = null;
            TSRecordDataResource aDataSource = new TSRecordDataResource(da, enableADT);

            if (drawTestType % 2 == 0)
                aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_PATIENT, 1, null, dtStartRange, dtEndRange, enableADT, deviceToPanelMapping);
            else
                aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_ISTAT, 1, null, dtStartRange, dtEndRange, enableADT, deviceToPanelMapping);

            // The Failed flag is set before SaveChanges so the saved row carries it.
            if (setFailed && null != aRec)
            {
                aRec.Failed = true;
            }

            if (null != aRec)
                da.SaveChanges(aRec);
        }

        /// <summary>
        /// Same 50/50 patient/ISTAT draw as the range overload, but it uses the short GetRecord
        /// form and a resource built with false.
        /// </summary>
        public void CreateSingleRecord()
        {
            DataAccessor da = DataAccessor.GetInstance();
            int drawTestType = new Random().Next(0, 100);
            TestRecordDO aRec = null;
            TSRecordDataResource aDataSource = new TSRecordDataResource(da, false);

            if (drawTestType % 2 == 0)
                aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_PATIENT, 1);
            else
                aRec = aDataSource.GetRecord(TestConstants.TESTTYPE_ISTAT, 1);

            if (null != aRec)
                da.SaveChanges(aRec);

            return;
        }

        public static int CurrentCount
        {
            get
            {
                DataAccessor da = DataAccessor.GetInstance();

                // Each read loads the records matching a fresh TestRecordDO and returns the size
                // of that list, so the query runs again on every read.
                return da.Load(new TestRecordDO()).Count;
            }
        }

        public static void SimulateInvalidPatientIDRecord()
        {
            // OverwriteChanges makes the loaded flags and records take the values currently
            // stored, replacing any in-memory edits.
            DataAccessor da = new DataAccessor();
            List<BaseDO> recordsToSave = new List<BaseDO>();

            var records =
               from c in da.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges)
               where c.Flag.Name == FlagDef.INVALID_PATIENTID
               select c;

            List<TestRecordDO> testRecords = new List<TestRecordDO>();
            foreach (TestRecordFlagDO flag in records)
            {
                // Both patient ID fields get the same five-digit value, for example 48213.
                var randomW = _random.Next(10000, 99999);
                var record = flag.TestRecord;
                record.OriginalPatientID = "" + randomW;
                record.PatientID = "" + randomW;
                record.Patient = null;
                // The state is set to Updated explicitly so SaveChanges writes the modified
                // record.
                record.SetState(DOState.Updated);
                record.Status = "Yes";
                record.HasAlert = true;
                recordsToSave.Add(record);

                testRecords.Add(record);
            }
            da.SaveChanges(recordsToSave);
            // Patient references are removed only after the batch save has finished.
            ADOUtil.RemoveRecordPatientRef(testRecords);
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it returns the element at a random
        /// index from _random, starting at startNum.
        /// </summary>
        private static TestRecordDO _DrawARecord(int startNum, List<TestRecordDO> records)
        {
            if (records == null || records.Count == 0)
                return null;

            int i = _random.Next(startNum, records.Count - 1);
            TestRecordDO record = records[i];

            return record;
        }

        /// <summary>
        /// Because this is intended to test what if ther same patient is modified. We need to clone a new one
        /// or record will found the patient was alreayd inserted.
        /// </summary>

        public static TestRecordDO Copy(TestRecordDO record)
        {
            // Only the patient is cloned into the new record, and record.Patient must be non-null
            // or Clone throws.
            TestRecordDO newRecord = new TestRecordDO();
            newRecord.Patient = (PatientDO)record.Patient.Clone();

            return newRecord;
        }

        /// <summary>
        /// Builds a new TSRecordDataResource on each call. It does not use total or currentNum, and
        /// saves one patient-type record if one is returned.
        /// </summary>
        protected static void CreateRecord(int total, int currentNum, DataAccessor da)
        {
            TestRecordDO aRecDO = null;

            // changes for TS
            TSRecordDataResource aDataSource = new TSRecordDataResource(da, false);
            // changes for TS
            aRecDO = aDataSource.GetRecord(TestConstants.TESTTYPE_PATIENT, 1);

            if (null != aRecDO)
                da.SaveChanges(aRecDO);
        }

        private void init()
        {
        }

        /// <summary>
        /// Uses the instance Random, so the result is at least first and less than second.
        /// </summary>
        int DrawRandom(int first, int second)
        {
            return random.Next(first, second);
        }
    }
}
