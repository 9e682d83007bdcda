/*
 * Exercises readers of views and a stored procedure through the dispatcher. The operator test
 * saves an operator with two certifications and expects a single grid row for it. The chart test
 * saves two QC records under different control lots, each with a shared analyte and an extra one,
 * and expects one plotted point. The archive test stores a patient record on an old day, then
 * archives and deletes that day. It retrieves the archive file and expects the record to be listed
 * again. Seeded models and the Unassigned location are looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.BackupAndRestore;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorServerUIService;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The IVISDM views and the procedure as their readers use them: the operator list
    // (DM_V_OperatorCertification), the Levey-Jennings chart's filters (DM_V_LJQCRecordDDO) and the
    // archive retrieve (spRetrieveArchiveRecords).
    public class OperatorListChartAndArchiveTests
    {
        /// <summary>
        /// Unlike the other classes, this one adds the GUID slice directly after the prefix with no
        /// separator.
        /// </summary>
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Uses First rather than Single, so a repeated Unassigned row does not throw;
        /// OverwriteChanges rereads the row from the database.
        /// </summary>
        static long Unassigned() => DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;

        // An operator with two certificates (DM_V_OperatorCertification, a row each) is one row of
        // the operator screen's first load, under the operator's own ID.
        [Fact]
        public void OperatorLoadListsAnOperatorWithTwoCertificatesOnce()
        {
            var da = DataAccessor.GetInstance();
            var op = new OperatorDO { Code = Unique("op"), FirstName = "Two", LastName = "Certs", Active = "Y", HomelocationPKID = Unassigned(), Certifications = new List<CertificationDO>() };
            // The two certificates point at two different seeded models, so the view yields two
            // rows for this one operator.
            foreach (string model in new[] { "piccolo xpress", "i-STAT500" })
                op.Certifications.Add(new CertificationDO { DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == model).ID, Status = "Certified", ExpirationDate = DateTimeOffset.Now.AddYears(1), CreateTime = DateTimeOffset.Now });
            da.SaveChanges(op);

            // A page size of 500 makes it likely that the new operator is on the first page.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Operator", "Load", "Command", "Load", "Page", "1", "PageSize", "500", "userID", "admin",
                "LocationID", Unassigned().ToString(), "sord", "desc", "extra", "");

            Assert.False(response.Error, response.Data as string);
            // Single with a predicate fails if the operator appears twice, which is what one row
            // per certificate would produce.
            OperatorDTO row = Assert.Single(((OperatorContentData)response.Data).gridData, o => o.OperatorPKID == op.ID);
            // The grid row's id must be the operator's own key.
            Assert.Equal(op.ID.ToString(), row.id);
        }

        // Two QC results of one device and level, one of another lot and another analyte: the chart
        // with the lot and the analyte filter draws the one that has both.
        [Fact]
        public void LeveyJenningsChartFiltersByAnalyteAndByControlLot()
        {
            var da = DataAccessor.GetInstance();
            long location = Unassigned();
            var model = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus");
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModelPKID = model.ID, LocationPKID = location };
            // The charted lot keeps a fixed LotNum while the other lot gets a unique one. Both are
            // level L of the same model.
            var lot = new QCFileDefDO { LotNum = "n/a", QCLevel = "L", DeviceModelPKID = model.ID };
            var other = new QCFileDefDO { LotNum = Unique("L"), QCLevel = "L", DeviceModelPKID = model.ID };
            var glu = new AnalyteDO { Name = Unique("Glu") };
            da.SaveChanges(new List<BaseDO> { device, lot, other, glu });
            // Through the index, the charted lot's record gets glucose 80 and the other record
            // gets 81. Each record also carries a second analyte with value 4, which the analyte
            // filter must drop.
            var records = new[] { lot, other }.Select((f, i) => new TestRecordDO { DevicePKID = device.ID, DeviceModelPKID = model.ID, LocationPKID = location, QCFileDefPKID = f.ID, QCLevel = "L",
                RecordKey = Unique("key"), MeasureEndTime = DateTimeOffset.Now.AddMinutes(-5),
                TestItems = new List<TestItemDO> { new TestItemDO { AnalytePKID = glu.ID, QuantityValue = 80 + i, UnitLabel = "mg/dL" }, new TestItemDO { Analyte = new AnalyteDO { Name = Unique("K") }, QuantityValue = 4, UnitLabel = "mmol/L" } } }).ToList();
            da.SaveChanges(records.Cast<BaseDO>().ToList());

            // The request sets model, device, level, the control lot by its QCFileDef key, analyte
            // and location. Its date window runs from yesterday to tomorrow, around records
            // measured five minutes ago.
            ResponseDO chart = DispatcherTests.DispatchAs("admin", "TestRecord", "GetLeveyJenningsDTO", "Type", "QC", "UserID", "admin", "Mode", "CalculatedRange",
                "DeviceModelPKID", model.ID.ToString(), "DevicePKID", device.ID.ToString(), "QCLevel", "L", "ControlLot", lot.ID.ToString(), "AnalytePKID", glu.ID.ToString(),
                "LocationPKID", location.ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString());

            Assert.False(chart.Error, chart.Data as string);
            // A single point with value 80 shows that both the lot filter and the analyte filter
            // were applied.
            Assert.Equal("80", Assert.Single(((LeveyJenningsDTO)chart.Data).LJDataSeriesList.LJDataPoints).ValueStr);
        }

        // A patient test of a day long past, archived and deleted by the backup page's Archive and
        // Delete, is listed again by the results screen after the Retrieve of that day's archive file.
        [Fact]
        public void RetrieveOfAnArchiveFileBringsItsRecordsBack()
        {
            var da = DataAccessor.GetInstance();
            // A fixed day long past, so the one-day archive holds this record; the archive file
            // name below is built for that same day.
            var day = new DateTime(2001, 2, 24);
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "IVIS-Hem").ID, LocationPKID = Unassigned() };
            da.SaveChanges(device);
            // The record is measured at 10:00 on that day, in the local offset.
            var record = new PatientTestRecordMgr().Add(new TestRecordDO { Device = device, TestTypePKID = da.LoadQuery<TestTypeDO>().First(t => t.Name == "PATIENT").ID, RecordKey = Unique("key"),
                PatientID = Unique("pid"), MeasureEndTime = new DateTimeOffset(day.AddHours(10)), TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("Glu") }, QuantityValue = 5.4m, UnitLabel = "mmol/L" } } });
            // The archive sits in a db_archive folder beside the backup directory, and its name
            // carries the day as both the start and the end of the range.
            string date = day.ConvertToDateString(), archive = Path.Combine(Path.GetDirectoryName(BackupRestoreMgr.TryGetBackupDirFolder()), "db_archive", "IHQArcDB20010224-20010224.rko");
            try
            {
                ResponseDO response = DispatcherTests.Dispatch("BackupRestoreUI", "ArchiveAndDelete", "UserID", "admin", "StartDate", date, "EndDate", date);
                Assert.False(response.Error, response.Data as string);
                // Archive and Delete over the one-day range must remove the record from the live
                // table.
                Assert.False(da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Any(r => r.ID == record.ID));

                // Retrieve is given the archive by file name only, along with the same range.
                response = DispatcherTests.Dispatch("BackupRestoreUI", "Retrieve", "UserID", "admin", "StartDate", date, "EndDate", date, "SelectedFile", Path.GetFileName(archive));
                Assert.False(response.Error, response.Data as string);
                response = DispatcherTests.DispatchAs("admin", "TestRecord", "InitialLoad", "Type", "Patient", "PageIndex", "1", "PageSize", "500", "UserID", "admin",
                    "LocationID", record.LocationPKID.ToString(), "StartDate", date, "EndDate", date);
                // The results grid for the record's location and day must list the record again,
                // and reloading the record must bring back its one item.
                Assert.Contains(((TestResultContentData)response.Data).gridData, r => r.TestRecordID == record.ID);
                Assert.Single(new PatientTestRecordMgr().LoadByPKID((int)record.ID).TestItems);
            }
            finally
            {
                // Deletes the archive and a .bak companion whether or not the test passed. The
                // companion's name is derived by turning dashes into underscores and "rko" into
                // "bak".
                File.Delete(archive);
                File.Delete(archive.Replace('-', '_').Replace("rko", "bak"));
            }
        }
    }
}
