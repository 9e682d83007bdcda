using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The data trim page through the dispatcher (040): GetTrimRange reports the range from the day
    // after the last trim, ExecuteTrim queues the SQL Server Agent trim job (stubs/SMO), which backs
    // IVISDM up and runs 118 DM.DataTrimApp from out/bin; the tests measured in the range leave dbo
    // with their items, a test outside it stays.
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

        static string Field(ResponseDO response, string name) => response.Data.GetType().GetProperty(name).GetValue(response.Data, null).ToString();

        [Fact]
        public void TrimPageReportsTheRangeAndItsTrimRemovesOnlyTheTestsOfTheRange()
        {
            Environment.SetEnvironmentVariable("TrimAppEXE_Path", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin")));
            // a trim takes no range before the last one, so the tests go just after it
            string lastTrimmed = (string)DispatcherTests.Dispatch("DataTrimUI", "GetLastPartitionTestTime").Data;
            DateTime start = lastTrimmed == "" ? new DateTime(1991, 3, 1) : DateTime.Parse(lastTrimmed).Date.AddDays(1);
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            long patientType = DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            var mgr = new PatientTestRecordMgr();
            var inRange = mgr.Add(NewTest(device, patientType, start.AddDays(9).AddHours(9)));
            var outside = mgr.Add(NewTest(device, patientType, start.AddMonths(13)));

            // the range starts at the oldest test not trimmed yet and counts the tests in it
            ResponseDO range = DispatcherTests.Dispatch("DataTrimUI", "GetTrimRange");
            Assert.False(range.Error, range.Data as string);
            Assert.Equal("1", Field(range, "TotalRetentionCt"));

            ResponseDO trim = DispatcherTests.Dispatch("DataTrimUI", "ExecuteTrim", "UserId", "admin", "startDT", Field(range, "StartTrimDt"), "endDT", Field(range, "InclusiveTrimEndDt"));
            Assert.False(trim.Error, trim.Data as string);
            // the job is due a minute on; the Agent stand-in looks every 20 seconds
            for (int i = 0; i < 36 && DataAccessor.GetInstance().LoadQuery<TestRecordDO>().Any(r => r.ID == inRange.ID); i++)
                Thread.Sleep(5000);

            Assert.False(DataAccessor.GetInstance().LoadQuery<TestRecordDO>().Any(r => r.ID == inRange.ID),
                string.Join(" | ", DBScheduler.Instance.GetAllJobHistories().Take(3).Select(h => h.JobName + ": " + h.RunOutCome + " " + h.Step1Message)));
            Assert.Empty(DataAccessor.GetInstance().LoadQuery<TestItemDO>().Where(i => i.TestRecordPKID == inRange.ID));
            Assert.Single(new PatientTestRecordMgr().LoadByPKID((int)outside.ID).TestItems);
            // the page's partition statistics then list dbo and the archive schemas, each once
            ResponseDO stats = DispatcherTests.Dispatch("DataTrimUI", "GetPartitionStats", "TableName", "TestRecords");
            Assert.False(stats.Error, stats.Data as string);
        }
    }
}
