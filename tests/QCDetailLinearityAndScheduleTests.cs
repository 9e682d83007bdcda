/*
 * Drives three result-screen requests end to end through the DispatcherTests helpers and checks
 * what comes back. Each test seeds its own rows with names from SeededReferenceRowsTests.Unique,
 * so runs do not collide with rows left in the shared database by earlier runs. Each request is
 * then sent as the admin user, and the first assertion is always that the response is not an
 * error, with the response data as the failure message when it is a string. The schedule test
 * deletes the schedule it created, so the reporting list does not grow from run to run.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using Cytebex.POC.DM.ReportsServerUIService;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The QC result detail (073), the linearity plot (075) and the daily schedule of the
    // scheduling screen (079), as their requests reach them through the dispatcher.
    public class QCDetailLinearityAndScheduleTests
    {
        /// <summary>
        /// Finds the seeded location named Unassigned with OverwriteChanges, so an entity this
        /// context already tracks is refreshed from the store. First throws if that seed row is
        /// missing, which fails the calling test before any request is sent.
        /// </summary>
        static long Unassigned() => DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;

        // Two level-1 results of one control lot, today and ten days ago: the plot of the last
        // two days draws today's only.
        [Fact]
        public void LinearityPlotDrawsOnlyTheResultsOfTheChosenDays()
        {
            var da = DataAccessor.GetInstance();
            var model = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus");
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModelPKID = model.ID, LocationPKID = Unassigned() };
            var lot = new QCFileDefDO { LotNum = SeededReferenceRowsTests.Unique("LN"), QCLevel = "1", DeviceModelPKID = model.ID };
            var glu = new AnalyteDO { Name = SeededReferenceRowsTests.Unique("Glu") };
            // Saving these three first gives them their generated IDs, which the records below
            // take as plain ID values rather than as references.
            da.SaveChanges(new List<BaseDO> { device, lot, glu });
            // The expected range 30 to 50 is attached to this lot and analyte. The assert below
            // joins InRange and OutofRange, so the test does not depend on which side of that
            // range a drawn point lands.
            da.SaveChanges(new QCAnalyteDefDO { QCFileDef = lot, Analyte = glu, ExpectedLimitLow = 30, ExpectedLimitHigh = 50 });
            // One record per offset. Offset 0 is measured now with value 40 - 0 = 40. Offset -10
            // is measured ten days ago with value 40 - (-10) = 50. The value alone therefore tells
            // which record reached the plot.
            var records = new[] { 0, -10 }.Select(days => new TestRecordDO { DevicePKID = device.ID, DeviceModelPKID = model.ID, LocationPKID = Unassigned(), QCFileDefPKID = lot.ID, QCLevel = "1",
                RecordKey = SeededReferenceRowsTests.Unique("key"), MeasureEndTime = DateTimeOffset.Now.AddDays(days),
                TestItems = new List<TestItemDO> { new TestItemDO { AnalytePKID = glu.ID, QuantityValue = 40 - days, UnitLabel = "mg/dL" } } }).ToList();
            da.SaveChanges(records.Cast<BaseDO>().ToList());

            // The window runs from yesterday to tomorrow, so only the record measured now falls
            // inside it; the other is nine days before the start. Device, lot and location narrow
            // the plot to this test's rows.
            ResponseDO plot = DispatcherTests.DispatchAs("admin", "Reports", "LinearityReport", "UserID", "admin", "DeviceModelPKID", model.ID.ToString(), "DevicePKID", device.ID.ToString(),
                "ControlLot", lot.LotNum, "LocationPKID", Unassigned().ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString());

            Assert.False(plot.Error, plot.Data as string);
            var series = (LinearityDS.LinearityDataSeriesDTO)plot.Data;
            // Assert.Single fails if the ten-day-old point with value 50 was drawn too, and
            // ValueStr 40 confirms the drawn point is today's.
            Assert.Equal("40", Assert.Single(series.InRange.Concat(series.OutofRange)).ValueStr);
        }

        // A control lot whose expected ranges are not entered yet gives an empty plot, not an error.
        [Fact]
        public void LinearityPlotOfALotWithNoRangesIsEmpty()
        {
            long pegasus = DataAccessor.GetInstance().LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus").ID;

            // The device is empty and the lot is a fresh unique string that no QC file definition
            // carries, so there are no ranges for it. No date window is sent at all.
            ResponseDO plot = DispatcherTests.DispatchAs("admin", "Reports", "LinearityReport", "UserID", "admin", "DeviceModelPKID", pegasus.ToString(), "DevicePKID", "",
                "ControlLot", SeededReferenceRowsTests.Unique("LN"));

            Assert.False(plot.Error, plot.Data as string);
            // An empty Expected list in a successful response is the behaviour checked, rather
            // than an error.
            Assert.Empty(((LinearityDS.LinearityDataSeriesDTO)plot.Data).Expected);
        }

        // A QC result opened from a list that sends no test time shows its detail.
        [Fact]
        public void AQCResultOpensWithoutATestTime()
        {
            var da = DataAccessor.GetInstance();
            string lot = SeededReferenceRowsTests.Unique("CL");
            // The device model is a new row created together with the device, not a seeded one.
            // The persister call below reads its ID after this save.
            var device = new DeviceDO { Name = lot, SerialID = lot, DeviceModel = new DeviceModelDO { Name = "i-STAT500" }, LocationPKID = Unassigned() };
            da.SaveChanges(device);
            TestTypeDO control = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "CONTROL");
            // Stores the QC file definition of the unique lot for this device model. The Single
            // lookup on LotNum below needs exactly one definition with that lot number, which the
            // unique string guarantees.
            QCFileDefPersister.Save(new ControlInputDTO("Control", lot, new DateTimeOffset(2027, 6, 30, 0, 0, 0, TimeSpan.Zero), "L2", null, "P" + lot), da, device.DeviceModel.ID, null, TestResultType.CONTROL);
            var mgr = new QCTestRecordMgr();
            // The control record gets level L2, the same level the definition was given. Empty
            // operator, cartridge type and cartridge lot objects and an empty annotation list fill
            // out the record graph, and the ID of the added record is kept for the request.
            long id = mgr.Add(new QCRecordDO { QCSampleSource = "L2", QCFileDef = mgr.LoadQuery<QCFileDefDO>().Single(f => f.LotNum == lot), TestRecord = new TestRecordDO { Device = device, TestType = control, TestTypePKID = control.ID,
                RecordKey = lot, TestLocation = lot, Status = "PASS", MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "GLU" }, QuantityValue = 5.4m } } } }).ID;

            // No TestTime parameter is sent here, unlike the detail request in QCLotDetailTests.
            // The TestRecordID check shows the detail was built for this very record.
            ResponseDO detail = DispatcherTests.DispatchAs("admin", "TestRecord", "LoadDetail", "Type", "QC", "ID", id.ToString(), "Latest", "false");

            Assert.False(detail.Error, detail.Data as string);
            Assert.Equal(id, ((QCTestDetailDTO)detail.Data).TestRecordID);
        }

        // A daily report schedule from 2 PM to 5 PM runs from 14:00 to 17:00.
        [Fact]
        public void ADailyScheduleOfAfternoonHoursStartsInTheAfternoon()
        {
            string schedule = SeededReferenceRowsTests.Unique("pm");
            // The hours go as 12-hour parts with meridians, 2:00 PM to 5:00 PM, repeating every
            // hour. The start date is tomorrow in yyyy-MM-dd form, and NoEndDate is checked with
            // an empty EndDate.
            ResponseDO created = DispatcherTests.Dispatch("DBSchedulerUI", "AddRecurringDailyTimeScheduleRunMulitple", "ScheduleFilterTypeRequest", "REPORTING", "ScheduleName", schedule,
                "FreqSubDayType", "Hour", "FreqSubDayInterval", "1", "FreqStartAtHour", "2", "FreqStartAtMin", "0", "FreqStartAtMeridian", "PM",
                "FreqEndAtHour", "5", "FreqEndAtMin", "0", "FreqEndAtMeridian", "PM", "StartDate", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "EndDate", "", "NoEndDate", "checked");
            Assert.False(created.Error, created.Data as string);

            // The created response's Data is the new schedule's ID as an int. The schedule is read
            // back by that ID from the scheduler's REPORTING list.
            ScheduleDTO stored = DBScheduler.Instance.GetAllSchedules(DBScheduler.SchedulingTypes["REPORTING"]).Single(s => s.ID == (int)created.Data);
            // Each stored time of day is parsed with the invariant culture and only its TimeOfDay
            // is kept. So 2 PM must come back as 14:00 and 5 PM as 17:00, not as 02:00 and 05:00.
            Assert.Equal(new[] { new TimeSpan(14, 0, 0), new TimeSpan(17, 0, 0) },
                new[] { stored.ActiveStartTimeOfDay, stored.ActiveEndTimeOfDay }.Select(t => DateTime.Parse(t, CultureInfo.InvariantCulture).TimeOfDay).ToArray());
            // Removes the schedule by its ID. This line runs only when the assertions above
            // passed.
            Assert.False(DispatcherTests.Dispatch("DBSchedulerUI", "DeleteSchedule", "ScheduleIds", created.Data.ToString()).Error);
        }
    }
}
