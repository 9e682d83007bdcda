/*
 * Adds one control-level QC result for a fresh device and control lot, then opens its detail
 * through the dispatcher as the admin user. It checks that the lot number, level and expiry shown
 * come from the lot's QC file definition. The definition is saved first with QCFileDefPersister,
 * so the QC record can be given it by its unique lot number before QCTestRecordMgr adds the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The QC search fills a record's control lot, level and expiry from its QC file
    // definition (081 FillQCFileData on QCFileDefPKID), so the QC screen's detail shows them.
    public class QCLotDetailTests
    {
        [Fact]
        public void AQCRecordsDetailShowsItsControlLotLevelAndExpiry()
        {
            var da = DataAccessor.GetInstance();
            string lot = SeededReferenceRowsTests.Unique("CL");
            var device = new DeviceDO { Name = lot, SerialID = lot, DeviceModel = new DeviceModelDO { Name = "i-STAT500" }, LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            da.SaveChanges(device);
            TestTypeDO control = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "CONTROL");
            // The expiry is midnight at UTC offset zero. The assert below expects that same
            // calendar day at midnight, written by DateTime.ToString() in the current culture.
            QCFileDefPersister.Save(new ControlInputDTO("Control", lot, new DateTimeOffset(2027, 6, 30, 0, 0, 0, TimeSpan.Zero), "L2", null, "P" + lot), da, device.DeviceModel.ID, null, TestResultType.CONTROL);
            var mgr = new QCTestRecordMgr();
            long id = mgr.Add(new QCRecordDO { QCSampleSource = "L2", QCFileDef = mgr.LoadQuery<QCFileDefDO>().Single(f => f.LotNum == lot), TestRecord = new TestRecordDO { Device = device, TestType = control, TestTypePKID = control.ID,
                RecordKey = lot, TestLocation = lot, Status = "PASS", MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "GLU" }, QuantityValue = 5.4m } } } }).ID;

            // TestTime is sent as the current local time in MM/dd/yyyy HH:mm form. This is the
            // case that AQCResultOpensWithoutATestTime leaves out.
            ResponseDO detail = DispatcherTests.DispatchAs("admin", "TestRecord", "LoadDetail", "Type", "QC", "ID", id.ToString(), "Latest", "false", "TestTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm"));

            Assert.False(detail.Error, detail.Data as string);
            var dto = (QCTestDetailDTO)detail.Data;
            // All three fields are compared as one array, so a single failure shows every field
            // that differs.
            Assert.Equal(new[] { lot, "L2", new DateTime(2027, 6, 30).ToString() }, new[] { dto.ControlLot, dto.ControlLevel, dto.ControlExpirationDate });
        }
    }
}
