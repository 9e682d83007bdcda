/*
 * Builds unsaved test records with NewTest, stores them through the patient manager's Add, and
 * reads them back by ID, through the detail load, or with plain queries. The tests cover a normal
 * add with its item, a resend under the same RecordKey that returns the stored row, a test type
 * and an operator given only by name and code that resolve to existing rows, and device comments
 * on a resend that are not duplicated. Each test needs the seeded "Unassigned" location and
 * "PATIENT" test type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Patient tests as the device programs store them: the manager made by its ObjectNames name
    // through CommonObjectFactory, Add with the test's items, then the result screens' load
    // (LoadByPKID), on the SQL Server stand-in.
    public class PatientTestRecordMgrTests
    {
        /// <summary>
        /// Adds a hyphen and the first 12 hex digits of a GUID, for example "key-" followed by
        /// twelve digits.
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// xUnit builds a new instance for each test, so the configuration path is set again before
        /// every test, two directories above the base directory.
        /// </summary>
        public PatientTestRecordMgrTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        /// <summary>
        /// Every call gets a fresh RecordKey, so two records count as the same test only when a
        /// caller copies the key over. The operator, cartridge type and lot are empty objects, and
        /// there is one item whose analyte name is also unique.
        /// </summary>
        internal static TestRecordDO NewTest(DeviceDO device, long testTypeId, string patientId, DateTimeOffset time, decimal glucose)
        {
            var record = new TestRecordDO { Device = device, TestTypePKID = testTypeId, RecordKey = Unique("key"), PatientID = patientId, MeasureEndTime = time, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO() };
            // ToList is needed because TestItems takes a list and the array has to be converted.
            record.TestItems = new[] { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("Glu") }, QuantityValue = glucose, UnitLabel = "mmol/L" } }.ToList<TestItemDO>();
            return record;
        }

        [Fact]
        public void PatientTestsAreAddedWithTheirItemsAndATestSentAgainIsNotStoredTwice()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            long patientType = DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            string patientId = Unique("pid");

            // The manager is created through the factory and cast to its interface, the same way
            // the device programs get it.
            var mgr = (IPatientTestRecordMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientTestRecordMgr);
            // Two tests for one patient two hours apart with different glucose values, so the load
            // below must return the second test's 6.1 and not the first's 5.4.
            var first = mgr.Add(NewTest(device, patientType, patientId, DateTimeOffset.Now.AddHours(-2), 5.4m));
            var second = mgr.Add(NewTest(device, patientType, patientId, DateTimeOffset.Now, 6.1m));
            Assert.NotEqual(0, first.ID);

            // LoadByPKID takes an int, so the long ID is cast.
            var loaded = new PatientTestRecordMgr().LoadByPKID((int)second.ID);
            Assert.Equal(patientId, loaded.PatientID);
            Assert.Equal(6.1m, Assert.Single(loaded.TestItems).QuantityValue);

            // the device sends the first test again: the stored copy is kept, no second row is made
            var again = NewTest(device, patientType, patientId, first.MeasureEndTime.Value, 5.4m);
            // Copying the key with the same time and value is what turns this into a resend of the
            // first test.
            again.RecordKey = first.RecordKey;
            // The resend returns the stored record's ID, and exactly one row still has that key.
            Assert.Equal(first.ID, mgr.Add(again).ID);
            Assert.Single(DataAccessor.GetInstance().LoadQuery<TestRecordDO>().Where(r => r.RecordKey == first.RecordKey));
        }

        [Fact]
        public void ATestAsADeviceSendsItIsStoredWithTheStoredTestTypeAndOperator()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Ann", LastName = "Lee", Active = "Y" };
            da.SaveChanges(device);
            da.SaveChanges(op);
            // Counts taken before the add; equal counts afterwards show that Add created no test
            // type or operator.
            int testTypes = da.LoadQuery<TestTypeDO>().Count(), operators = da.LoadQuery<OperatorDO>().Count();

            // as a translator builds it: the test type by name, the operator by code, all unsaved
            var sent = NewTest(device, 0, Unique("pid"), DateTimeOffset.Now, 7.2m);
            sent.TestType = new TestTypeDO { Name = "PATIENT" };
            sent.Operator = new OperatorDO { Code = op.Code };
            var added = new PatientTestRecordMgr().Add(sent);

            var loaded = new PatientTestRecordMgr().LoadByPKID((int)added.ID);
            Assert.Equal(da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID, loaded.TestTypePKID);
            Assert.Equal(op.ID, loaded.OperatorPKID);
            Assert.Equal(7.2m, Assert.Single(loaded.TestItems).QuantityValue);
            Assert.Equal(testTypes, da.LoadQuery<TestTypeDO>().Count());
            Assert.Equal(operators, da.LoadQuery<OperatorDO>().Count());

            // the result screen's detail load reads it through DM_V_PatientTestRecord, its items through DM_V_TestItem
            var detail = new PatientTestRecordMgr().LoadTestRecordDetail((int)added.ID).First();
            Assert.Equal(sent.PatientID, detail.PatientID);
            // The detail item's value is compared as the double 7.2, not the decimal 7.2m.
            Assert.Equal(7.2, Assert.Single(detail.TestItems).QuantityValue);
        }

        [Fact]
        public void ADeviceCommentOnATestSentAgainIsAddedOnce()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            long patientType = DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            var first = NewTest(device, patientType, Unique("pid"), DateTimeOffset.Now, 5.4m);
            // Each call makes a new annotation object, so the resends never reuse the instances
            // that were stored earlier.
            Func<string, TestAnnotationDO> note = text => new TestAnnotationDO { FromDevice = true, Code = "CMT", Description = text };
            first.TestAnnotations.Add(note("A"));
            long id = new PatientTestRecordMgr().Add(first).ID;

            // the device sends the test again with a comment added, twice
            for (int i = 0; i < 2; i++)
            {
                var again = NewTest(device, patientType, first.PatientID, first.MeasureEndTime.Value, 5.4m);
                again.RecordKey = first.RecordKey;
                again.TestAnnotations.Add(note("A"));
                again.TestAnnotations.Add(note("B"));
                new PatientTestRecordMgr().Add(again);
            }

            // Reads the comments straight from the store by the stored test's ID.
            var comments = new DataAccessor().LoadQuery<TestAnnotationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.TestRecord.ID == id).Select(c => c.Description).ToList();
            // Sorted because the stored order is not checked; exactly A and B means each was added
            // once.
            Assert.Equal(new[] { "A", "B" }, comments.OrderBy(c => c));
        }
    }
}
