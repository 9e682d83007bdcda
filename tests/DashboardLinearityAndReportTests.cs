/*
 * Drives the dashboard, the linearity report and report 101 through the running server, much as
 * its clients and devices reach it. The dashboard tests dispatch as admin with a parameter list
 * for the "Unassigned" location and a date window around today. They compare each section's item
 * counts, or watch one count move as QC results are stored and acknowledged. The QC and linearity
 * tests send results as a meter would, through MeterCOMService.RequestWS. A GUID fragment in each
 * serial lets a test find only its own rows. The report test sends ASTM records over a socket,
 * waits for the stored record, renders report 101 to a temporary PDF and searches its bytes for
 * the analyte name.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DashboardServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ReportsServerUIService;
using Cytebex.POC.DM.WebReports;
using Cytebex.POC.DM.ZendaTia;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The dashboard's section commands, the linearity plot of a meter's linearity results (103) and
    // report 101's test names of an analyzer's panel (105).
    public class DashboardLinearityAndReportTests
    {
        public DashboardLinearityAndReportTests()
        {
            // xUnit makes a new instance for each test, so this path is set before every test. It
            // points one folder above the test binaries.
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        static string[] DashboardParameters()
        {
            long unassigned = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;
            // The values are alternating name and value pairs. The window runs from yesterday to
            // tomorrow, so it takes in anything stored today.
            return new[] { "FuncType", "Dashboard", "userID", "admin", "LocationID", unassigned.ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString() };
        }

        static List<int> Counts(object section)
        {
            var pie = section as DashboardPieData;
            // Pie sections keep their items in ItemDTOList, and the other sections are the item
            // list itself. Only the counts are kept, in their order.
            return (pie != null ? pie.ItemDTOList : (List<DashboardItemDTO>)section).Select(i => i.count).ToList();
        }

        // Each section's command answers what the dashboard's one load gives that section.
        [Fact]
        public void EachSectionCommandAnswersItsSectionOfTheDashboard()
        {
            // One full load gives all four lists, each keyed by the command expected to answer
            // that section on its own.
            var main = (DashboardMainDTO)DispatcherTests.DispatchAs("admin", "Dashboard", "GetDashboardData", DashboardParameters()).Data;
            var sections = new Dictionary<string, object> { { "GetAlertData", main.alertdatadtolist }, { "GetOperatorData", main.operatordatadtolist },
                { "GetTestResultData", main.testresultdata }, { "GetQCData", main.qcbardatadtolist } };
            foreach (var section in sections)
            {
                ResponseDO response = DispatcherTests.DispatchAs("admin", "Dashboard", section.Key, DashboardParameters());
                // When the dispatch fails, Data holds the error text, so the assertion message
                // shows it.
                Assert.False(response.Error, response.Data as string);
                // The lists are compared element by element, so the number, order and count of the
                // items must all match.
                Assert.Equal(Counts(section.Value), Counts(response.Data));
            }
        }

        // The dashboard's count of acknowledged failed QC grows with a failed QC result once
        // acknowledged, and not with a passed one.
        [Fact]
        public void OnlyAnAcknowledgedFailedQCResultIsCountedAsAcknowledged()
        {
            // The count is queried again on each call. Single throws if the item with this id is
            // missing or appears twice.
            Func<int> acknowledged = () => ((List<DashboardItemDTO>)DispatcherTests.DispatchAs("admin", "Dashboard", "GetQCData", DashboardParameters()).Data).Single(i => i.id == "AcknowlegedFailedQCTests").count;
            int before = acknowledged();
            // Eight hex characters of a new GUID keep this run's serial, result IDs and control
            // lot apart from other runs.
            string serial = "QP" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Both results share control, limits 80 to 120 and value 95. Only RangeQualification
            // differs: 'N' for "-1" and 'A' for "-2", which the test treats as the failed one.
            Func<string, char, ResultDTO> qc = (id, range) => new ResultDTO { ResultID = serial + id, InstrumentType = "Pegasus", SerialNumber = serial, TestType = "Q", TestDTT = DateTime.Now,
                OperatorID = "OP1", AssayType = "G", UnitofMM = "mg/dL", Result = "95", ControlLot = "C" + serial, ControlLevel = 'N', LowerLimit = "80", UpperLimit = "120", RangeQualification = range };
            new MeterCOMService().RequestWS(26, new WSRequestDTO { RequestType = RequestID.NewResults, TestResults = new TestResultWSDTO { Results = new List<ResultDTO> { qc("-1", 'N'), qc("-2", 'A') } } });
            // Storing the results alone leaves the count unchanged, because neither is
            // acknowledged yet.
            Assert.Equal(before, acknowledged());

            // The stored record's key is the serial plus the result's suffix, so this finds the
            // failed result.
            long failed = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.RecordKey == serial + "-2").ID;
            new Cytebex.POC.DM.QCTestResultsManagement.QCTestRecordMgr().MarkQCTestAcknowledged((int)failed, "admin", "DM");
            Assert.Equal(before + 1, acknowledged());
        }

        // A linearity result a meter sends is plotted against its kit's range for its level, and
        // the kit's test type stays the one stored row.
        [Fact]
        public void AMetersLinearityResultIsPlottedInItsLevelsRange()
        {
            // The lot is built from the serial, so the kit and the result match only each other.
            string serial = "LN" + Guid.NewGuid().ToString("N").Substring(0, 8), lot = "K" + serial;
            WSResponseDTO sent = new MeterCOMService().RequestWS(26, new WSRequestDTO { RequestType = RequestID.NewResults, TestResults = new TestResultWSDTO { Results = new List<ResultDTO> {
                new ResultDTO { ResultID = serial + "-1", InstrumentType = "Pegasus", SerialNumber = serial, TestType = "L", TestDTT = DateTime.Now, OperatorID = "OP1",
                    AssayType = "G", UnitofMM = "mg/dL", Result = "40", LinearityLot = lot, LinearityLevel = 1 } } } });
            // One result was sent, so exactly one acknowledgement comes back.
            Assert.Single(sent.ResultAcks.ResultAcks);

            // This anonymous object is serialized to JSON as AddLot's ControlDTO. It gives level 1
            // the range 30 to 50.
            var kit = new { DeviceModel = new { ID = "Pegasus" }, LotType = new { ID = "CALVER_CONTROL" }, ReagentType = new { ID = "Glucose" }, LotNumber = lot,
                ExpirationDate = DateTime.Today.AddYears(1).ConvertToDateString(), InServiceDate = DateTime.Today.ConvertToDateString(), AssignedFacility = new object[0],
                AnalyteRanges = new[] { new { Analyte = "GLU", Low = "30", High = "50", LevelNum = "1" } } };
            ResponseDO added = DispatcherTests.DispatchAs("admin", "Inventory", "AddLot", "ID", "0", "UserID", "admin", "ControlDTO", new JavaScriptSerializer().Serialize(kit));
            Assert.False(added.Error, added.Data as string);

            long pegasus = DataAccessor.GetInstance().LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Pegasus").ID;
            ResponseDO plot = DispatcherTests.DispatchAs("admin", "Reports", "LinearityReport", "UserID", "admin", "DeviceModelPKID", pegasus.ToString(), "DevicePKID", "", "ControlLot", lot);
            Assert.False(plot.Error, plot.Data as string);
            // The value 40 lies within 30 to 50, so it is the single in-range point.
            Assert.Equal("40", Assert.Single(((LinearityDS.LinearityDataSeriesDTO)plot.Data).InRange).ValueStr);
            // Adding a lot of type CALVER_CONTROL must leave exactly one test type with that name.
            Assert.Single(DataAccessor.GetInstance().LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges).Where(t => t.Name == "CALVER_CONTROL"));
        }

        // Report 101 names each test of an analyzer's panel, whose cartridge has no analyte grouping.
        [Fact]
        public void Report101NamesTheTestsOfAPiccoloPanel()
        {
            string serial = "PX" + Guid.NewGuid().ToString("N").Substring(0, 8), when = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The records are a header naming the analyzer and serial, a patient "P"+serial, an
            // order, one GLU result and a terminator. The patient ID is what the wait below looks
            // for.
            string[] records = { "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + when, "P|1|P" + serial + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||" + when + "||||OP1", "R|1|^^^GLU|98|mg/dL|73 to 118|N||F", "L|1|N" };
            NetworkStream line = DeviceSessionTests.SendASTM(records);
            // WaitFor polls until the record is stored. OverwriteChanges makes each poll read
            // fresh rows.
            TestRecordDO stored = DeviceSessionTests.WaitFor(() => DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == "P" + serial));

            var mgr = Cytebex.POC.DM.ReportPlugInMgr.ReportPlugInMgr.GetInstance();
            var filters = new List<FilterDO> { new FilterDO { Name = "UserID", ItemValues = "admin" }, new FilterDO { Name = "LocationID", ItemValues = stored.LocationPKID.ToString() },
                new FilterDO { Name = "TestRecordPKID", ItemValues = stored.ID.ToString() } };
            // The report's layout and its data are fetched separately under the same ID. They are
            // joined by setting DataSource before the export.
            var report = (DevExpress.XtraReports.UI.XtraReport)mgr.GetReportViewByID("101");
            report.DataSource = mgr.GetDSObjectByID("101", filters);
            // Naming the file by the serial keeps concurrent runs from writing to the same file.
            string pdf = Path.Combine(Path.GetTempPath(), serial + ".pdf");
            report.ExportToPdf(pdf);
            // Latin-1 turns each byte into one character, so the raw PDF content can be searched
            // as a string.
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(pdf));
            // The file is deleted before the assertion, so it is not left behind when the
            // assertion fails.
            File.Delete(pdf);
            Assert.Contains("GLU", text);
        }
    }
}
