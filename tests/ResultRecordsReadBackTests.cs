using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LabResultsHistory;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.ZendaTia;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Result records as the result screens read them back: a record's detail by its ID, a lab
    // history result by an ID past 32767, a MeterCOM result's patient and profile, the patient
    // screen's Add then Update, the QC export.
    public class ResultRecordsReadBackTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ResultRecordsReadBackTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        // The detail of a patient record whose ID is a digit substring of a newer record's ID (1 of
        // 11) is that record's own, not the newer one's.
        [Fact]
        public void ADetailByIDIsThatRecordsOwn()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" }, LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            da.SaveChanges(device);
            long patientType = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            long newest = 0, older = 0;
            for (int i = 0; i < 30 && older == 0; i++)
            {
                var record = new TestRecordDO { Device = device, TestTypePKID = patientType, RecordKey = Unique("key"), PatientID = Unique("pid"), MeasureEndTime = DateTimeOffset.Now.AddHours(6 + i),
                    TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(),
                    TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "GLU" }, QuantityValue = 5.4m, UnitLabel = "mmol/L" } } };
                newest = new PatientTestRecordMgr().Add(record).ID;
                long found = newest;
                older = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Where(r => r.ID < found && r.TestTypePKID == patientType).Select(r => r.ID).ToList()
                    .FirstOrDefault(id => found.ToString().Contains(id.ToString()));
            }
            Assert.NotEqual(0, older);

            List<TestRecordDDO> detail = new PatientTestRecordMgr().LoadTestRecordDetail((int)older, null);
            Assert.All(detail, d => Assert.Equal(older, d.ID));
            Assert.Equal(newest, Assert.Single(new PatientTestRecordMgr().LoadTestRecordDetail((int)newest, null)).ID);
        }

        // A lab history result is looked up by an ID past 32767 (here one no record has) and is
        // answered, not refused with an overflow.
        [Fact]
        public void ALabHistoryResultIsLookedUpByAnIDPast32767()
        {
            Assert.Null(new LabResultsHistoryManager().GetTestResult("3000000000", Unique("acc")));
        }

        // MeterCOM patient results of two new meters are stored with the patient's names, gender
        // and birth date and the profile's name the translator set.
        [Fact]
        public void MeterCOMResultsKeepTheirPatientAndProfile()
        {
            // a MeterCOM server's upload (RequestWS TestResultsUpload) of two Pegasus meters' results
            List<ResultDTO> results = new[] { "Smith", "Jones" }.Select(last => new ResultDTO { ResultID = Unique("MR"), InstrumentType = "Pegasus", SerialNumber = Unique("PEG"),
                TestType = "P", TestDTT = DateTime.Now, OperatorID = "OP1", ReagentLotID = "LOT1", AssayType = "G", UnitofMM = "mg/dL", Result = "101", PatientID = Unique("MP"),
                FirstName = "Mary", LastName = last, Gender = 'F', DateofBirth = new DateTime(1961, 4, 5) }).ToList();
            WSResponseDTO response = new MeterCOMService().RequestWS(1, new WSRequestDTO { RequestType = RequestID.TestResultsUpload, TestResults = new TestResultWSDTO { Results = results } });
            Assert.Equal(2, response.ResultAcks.ResultAcks.Count);

            var da = DataAccessor.GetInstance();
            string key = results[1].ResultID;
            TestRecordDO stored = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.RecordKey == key);
            Assert.Equal("Mary Jones", stored.PatientFullName);
            Assert.Equal("F", stored.PatientGender);
            Assert.Equal(new DateTime(1961, 4, 5), stored.PatientDOB);
            Assert.Equal(da.LoadQuery<ConfigProfileDO>().First(p => p.DeviceModel.Name == "Pegasus" && p.IsOrganizationDefault == true).Name, stored.ConfigProfileName);
        }

        static RequestDO PatientRequest(string command, params string[] values)
        {
            return new RequestDO { RequestType = "Patient", RequestGuid = "26", LoginName = "admin", Command = command,
                Parameters = values.Select(v => new CommandParameterDO { Name = "p", Value = v }).ToList() };
        }

        // The patient screen's Update changes a patient its Add stored.
        [Fact]
        public void APatientAddedOnThePatientScreenIsUpdated()
        {
            string mrn = Unique("MRN");
            Assert.False(new PatientADTAddHandler().Process(PatientRequest("Add", "Ada", "", "Lovelace", mrn, "F", "1970-01-02", "", "", "", "1 Main St", "Springfield", "", "", "", "")).Error);

            ResponseDO response = new PatientADTUpdateHandler().Process(PatientRequest("Update", "Ada", "B", "King", mrn, "F", "01/02/1970", "555-0101", "", "", "2 High St", "Springfield", "", "", "", "", mrn));

            Assert.False(response.Error, response.Data as string);
            PatientADTDO back = new PatientMgr().FindPatientADT(mrn);
            Assert.Equal("King", back.LastName);
            Assert.Equal("555-0101", back.HomePhone);
        }

        // The QC export lists the rows of its date range only (by default yesterday and today).
        [Fact]
        public void TheQCExportListsTheRowsOfItsDates()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "i-STAT300" }, LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            da.SaveChanges(device);
            TestTypeDO control = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "CONTROL");
            Func<DateTimeOffset, long> addControl = when => new QCTestRecordMgr().Add(new QCRecordDO { QCSampleSource = "L1", TestRecord = new TestRecordDO { Device = device, TestType = control,
                TestTypePKID = control.ID, RecordKey = Unique("key"), TestLocation = Unique("pc"), Status = "PASS", MeasureEndTime = when, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "GLU" }, QuantityValue = 5.4m } } } }).ID;
            long today = addControl(DateTimeOffset.Now), earlier = addControl(DateTimeOffset.Now.AddDays(-5));

            ResponseDO response = DispatcherTests.DispatchAs("admin", "TestRecord", "Export", "Type", "QC", "Page", "1", "PageSize", "100000", "UserID", "admin", "LocationID", "1");

            Assert.False(response.Error, response.Data as string);
            var rows = Assert.IsType<List<QCTestDTO>>(response.Data);
            Assert.Contains(rows, r => r.TestRecordID == today);
            Assert.DoesNotContain(rows, r => r.TestRecordID == earlier);
        }
    }
}
