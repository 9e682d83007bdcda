using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The result screens as their pages ask for them: RequestType "TestRecord" (088), the record kind
    // first, then page, page size, user, location and the date range; the first row's detail comes
    // along. Records are stored through the managers as the device programs store them, each at a
    // facility of its own, which the search is asked for.
    public class TestRecordCmdHandlerTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        internal static ResponseDO InitialLoad(string kind, long locationId)
        {
            return DispatcherTests.DispatchAs("admin", "TestRecord", "InitialLoad", "Type", kind, "PageIndex", "1", "PageSize", "500", "UserID", "admin",
                "LocationID", locationId.ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString());
        }

        static TestRecordDO NewTest(string model, string type, decimal value)
        {
            var da = new DataAccessor();
            var facility = new LocationDO { Name = Unique("fac"), LocationType = da.LoadQuery<LocationTypeDO>().First(t => t.Name == "Facility") };
            da.SaveChanges(facility);
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = model, Description = model }, LocationPKID = facility.ID };
            DataAccessor.GetInstance().SaveChanges(device);
            var record = new TestRecordDO { Device = device, TestType = new TestTypeDO { Name = type }, RecordKey = Unique("key"), TestLocation = Unique("pc"), PatientID = Unique("pid"), Status = "PASS", MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO() };
            record.TestItems = new[] { new TestItemDO { Analyte = new AnalyteDO { Name = Unique("an") }, QuantityValue = value, UnitLabel = "mmol/L" } }.ToList<TestItemDO>();
            return record;
        }

        [Fact]
        public void PatientResultsListTheStoredTestAndItsDetailWithItsItem()
        {
            var added = new PatientTestRecordMgr().Add(NewTest("i-STAT300", "PATIENT", 5.4m));

            ResponseDO response = InitialLoad("Patient", added.Device.LocationPKID.Value);

            Assert.False(response.Error, response.Data as string);
            var grid = ((TestResultContentData)response.Data).gridData;
            var row = Assert.Single(grid);   // the facility asked for holds this record only
            Assert.Equal(added.ID, row.TestRecordID);
            Assert.Equal(added.PatientID, row.PatientID);
            var detail = ((DetailDataDTO)response.DetailItem).HistoryList.First();
            Assert.Equal(added.PatientID, detail.PatientID);
            Assert.Single(detail.TestItems);
        }

        [Fact]
        public void QCResultsListTheStoredControlTestAndItsDetailWithItsItem()
        {
            var rec = NewTest("i-STAT300", "CONTROL", 140m);
            var added = new QCTestRecordMgr().Add(new QCRecordDO { TestRecord = rec, QCSampleSource = "L1" });

            ResponseDO response = InitialLoad("QC", rec.Device.LocationPKID.Value);

            Assert.False(response.Error, response.Data as string);
            Assert.Equal(added.ID, Assert.Single(((QCContentData)response.Data).gridData).TestRecordID);
            var detail = (QCTestDetailDTO)response.DetailItem;
            Assert.Single(detail.TestItems);
        }

        // A patient test stored with the operator's comment and no annotations shows that comment
        // as the detail's first comment.
        [Fact]
        public void APatientTestsCommentWithNoAnnotationsIsItsDetailsFirstComment()
        {
            var rec = NewTest("i-STAT300", "PATIENT", 5.4m);
            rec.Comment = "Recheck";
            var added = new PatientTestRecordMgr().Add(rec);

            ResponseDO response = InitialLoad("Patient", added.Device.LocationPKID.Value);

            Assert.False(response.Error, response.Data as string);
            Assert.Equal("Recheck", ((DetailDataDTO)response.DetailItem).HistoryList.First().FirstDeviceComment);
        }

        // The same for a control test on the QC screen.
        [Fact]
        public void AControlTestsCommentWithNoAnnotationsIsItsDetailsFirstComment()
        {
            var rec = NewTest("i-STAT300", "CONTROL", 140m);
            rec.Comment = "Recheck";
            new QCTestRecordMgr().Add(new QCRecordDO { TestRecord = rec, QCSampleSource = "L1" });

            ResponseDO response = InitialLoad("QC", rec.Device.LocationPKID.Value);

            Assert.False(response.Error, response.Data as string);
            Assert.Equal("Recheck", ((QCTestDetailDTO)response.DetailItem).FirstDeviceComment);
        }

        // A failed Gemini result (a MeterCOM "E" result, kept with test type UNKNOWN) gets a
        // detail view, as an i-STAT one of such a type does.
        [Fact]
        public void AGeminiRecordOfATypeWithNoLayoutOfItsOwnGetsADetailView()
        {
            var ddo = new FailedTestRecordDDO { TestTypeName = "UNKNOWN", DeviceModelName = "Gemini" };
            Assert.NotEmpty(new TestRecordDetailViewFacade<FailedTestRecordDDO>().GetViewConfigDTO(ddo).Elements);
        }

        // A failed record may have no measurement end time; it still converts, with no time.
        [Fact]
        public void ARecordWithNoEndTimeConvertsWithNoMeasurementTime()
        {
            Assert.Null(new TestRecordExDTOConverter().TestRecordExDOtoDTO(new TestRecordDO { Failed = true }).MeasurementStartTime);
        }

        // A record converted with its details, with the operator's comment and no annotations,
        // shows that comment as its first comment.
        [Fact]
        public void ARecordsCommentWithNoAnnotationsIsItsFirstComment()
        {
            var dto = new TestRecordDTO();
            new TestRecordDTOConverter { ConvertDetails = true }.TestRecordDOtoDTO(dto, new TestRecordDO { Comment = "Recheck", TestItems = new List<TestItemDO>(), TestAnnotations = new List<TestAnnotationDO>() });
            Assert.Equal("Recheck", dto.FirstDeviceComment);
        }
    }
}
