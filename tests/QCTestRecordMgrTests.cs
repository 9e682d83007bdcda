/*
 * Stores one control test wrapped in a QCRecordDO through QCTestRecordMgr.Add, then reads it back
 * by ID through a new manager and through the QC detail load. The analyzer status "PASS" goes in
 * and "Passed" is expected back, together with the QC record's sample source and the single item.
 * The constructor sets the configuration path again for each test instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A QC (control) test as the device programs store it: QCTestRecordMgr.Add with its items, the
    // analyzer's own status turned into the common one, then the result screens' load (LoadByPKID),
    // on the SQL Server stand-in.
    public class QCTestRecordMgrTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public QCTestRecordMgrTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        [Fact]
        public void ControlTestIsAddedWithItsQCRecordAndItemsAndTheAnalyzersPassBecomesPassed()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "i-STAT300" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            var mgr = new QCTestRecordMgr();
            // The seeded CONTROL type comes from the manager's own query and is set both as an
            // object and as an ID.
            var control = mgr.LoadQuery<TestTypeDO>().Single(t => t.Name == "CONTROL");

            var rec = new TestRecordDO { Device = device, TestType = control, TestTypePKID = control.ID, RecordKey = Unique("key"), TestLocation = Unique("pc"), Status = "PASS", MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO() };
            rec.TestItems = new[] { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("Na") }, QuantityValue = 140m, UnitLabel = "mmol/L" } }.ToList<TestItemDO>();
            // Add receives the QC record, which points to the test record it stores.
            var qc = new QCRecordDO { TestRecord = rec, QCSampleSource = "L1" };

            TestRecordDO stored = mgr.Add(qc);
            Assert.NotEqual(0, stored.ID);

            var back = new QCTestRecordMgr().LoadByPKID((int)stored.ID);
            Assert.Equal("Passed", back.Status);
            // Written as == true, so an alert flag of null also passes.
            Assert.False(back.HasAlert == true);
            Assert.Equal("L1", Assert.Single(back.QCRecords).QCSampleSource);
            Assert.Equal(140m, Assert.Single(back.TestItems).QuantityValue);

            // the QC screen's detail load (DM_V_QCRecord and the detail views) finds it with its item
            var detail = mgr.LoadQCRecordDetail((int)stored.ID);
            Assert.Equal(rec.RecordKey, detail.RecordKey);
            // The detail item's value is compared as the double 140.0.
            Assert.Equal(140.0, Assert.Single(detail.TestItems).QuantityValue);
        }
    }
}
