using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Data trimming as DataTrimApp runs it: TrimEngine.TrimByDateRange moves the tests measured in
    // the range, with their items, out of dbo into an archive schema, on the SQL Server stand-in.
    public class DataTrimTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public DataTrimTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        static TestRecordDO NewTest(DeviceDO device, long testTypeId, DateTimeOffset time)
        {
            var record = new TestRecordDO { Device = device, TestTypePKID = testTypeId, RecordKey = Unique("key"), PatientID = Unique("pid"), MeasureEndTime = time, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO() };
            record.TestItems = new[] { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("Glu") }, QuantityValue = 5.4m, UnitLabel = "mmol/L" } }.ToList<TestItemDO>();
            return record;
        }

        [Fact]
        public void TrimByDateRangeRemovesOnlyTheTestsOfTheRangeWithTheirItems()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            long patientType = DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            var mgr = new PatientTestRecordMgr();
            var inRange = mgr.Add(NewTest(device, patientType, new DateTimeOffset(1991, 3, 10, 9, 0, 0, TimeSpan.Zero)));
            var outside = mgr.Add(NewTest(device, patientType, new DateTimeOffset(1991, 9, 10, 9, 0, 0, TimeSpan.Zero)));

            TrimEngine.TrimByDateRange(new DateTime(1991, 3, 1), new DateTime(1991, 3, 31));

            var records = DataAccessor.GetInstance().LoadQuery<TestRecordDO>();
            Assert.False(records.Any(r => r.ID == inRange.ID));
            Assert.Empty(DataAccessor.GetInstance().LoadQuery<TestItemDO>().Where(i => i.TestRecordPKID == inRange.ID));
            Assert.Single(records.Where(r => r.ID == outside.ID));
            Assert.Single(new PatientTestRecordMgr().LoadByPKID((int)outside.ID).TestItems);
        }
    }
}
