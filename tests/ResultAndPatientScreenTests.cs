/*
 * Feeds results in through simulated device sessions, then reads them back through the same
 * dispatcher requests the result and patient screens send, checking where each record lands. ASTM
 * records go through a shared sender. The POCT1 test instead walks a full hello, status,
 * observation and end-of-topic exchange on its socket. Both then poll the database until the
 * stored record appears. Screen wraps the TestRecord list requests in a window from yesterday to
 * tomorrow, so records made now fall inside it. The patient tests call the ADT update and contact
 * handlers directly, with positional parameters built by PatientRequest.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.PatientServerUIService;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Results sent by the device programs (105 ASTM, 112 POCT1) as the result screens read them
    // (TestRecord Patient/QC through the dispatcher), and the patient screen's ADT update and
    // contacts through their handlers.
    public class ResultAndPatientScreenTests
    {
        /// <summary>
        /// Appends the first eight hex characters of a new GUID, so serials, patient IDs and lots
        /// from this run don't match rows left in the database by earlier runs.
        /// </summary>
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs before each one.
        /// </summary>
        public ResultAndPatientScreenTests()
        {
            // Points configuration lookups at the Configuration folder one level above the test
            // binaries.
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Configuration");
        }

        /// <summary>
        /// Asks for one page of at most 500 rows of the given kind at a location. A location
        /// holding more rows than that in the window could push a test's own record off the page.
        /// </summary>
        static ResponseDO Screen(string kind, string command, long locationId)
        {
            return DispatcherTests.DispatchAs("admin", "TestRecord", command, "Type", kind, "PageIndex", "1", "PageSize", "500", "UserID", "admin",
                "LocationID", locationId.ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString());
        }

        // A piccolo run: the patient panel and its instrument QC panel, which is kept as a QC
        // record (key Q_...) and shown with the patient's detail.
        [Fact]
        public void APiccoloQCPanelIsAQCRecordAndThePatientDetailShowsItsInstrumentQC()
        {
            // when uses the compact yyyyMMddHHmmss form and appears in the header and in both
            // order records.
            string serial = Unique("PX"), patientId = Unique("P"), when = DateTime.Now.ToString("yyyyMMddHHmmss");
            string[] records =
            {
                "H|\\^&|||x^piccolo xpress^1.0^" + serial + "|||||||P|LIS2-A2|" + when,
                "P|1|" + patientId + "|||||19700101|M",
                "O|1|||^^^MetLyte 8:2041234||" + when + "||||OP1",
                "R|1|^^^GLU|98|mg/dL|73 to 118|N||F",
                "O|2|||^^^QUALITY CONTROL REPORT:2041234||" + when + "||||OP1",
                "R|2|^^^IQC 1|100|%|90 to 110|N||F",
                "L|1|N"
            };
            NetworkStream line = DeviceSessionTests.SendASTM(records);

            TestRecordDO patient, qc;
            using (var da = new DataAccessor())
            {
                // WaitFor keeps calling the lambda until it returns a record. OverwriteChanges
                // makes each call read fresh rows instead of entities cached by the accessor.
                patient = DeviceSessionTests.WaitFor(() => da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.PatientID == patientId));
                // The QC record's key is the patient record's key with its first character
                // replaced by Q, so a patient key "P_123" gives "Q_123".
                string qcKey = "Q" + patient.RecordKey.Substring(1);
                qc = DeviceSessionTests.WaitFor(() => da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.RecordKey == qcKey));
            }

            // Between them these asserts route each panel to one screen: the QC grid holds the QC
            // record but not the patient one, and the patient grid doesn't hold the QC record.
            var qcGrid = ((QCContentData)Screen("QC", "InitialLoad", patient.LocationPKID.Value).Data).gridData;
            Assert.Contains(qcGrid, r => r.TestRecordID == qc.ID);
            Assert.DoesNotContain(qcGrid, r => r.TestRecordID == patient.ID);
            Assert.DoesNotContain(((TestResultContentData)Screen("Patient", "InitialLoad", patient.LocationPKID.Value).Data).gridData, r => r.TestRecordID == qc.ID);

            // On success Data is a DetailDataDTO. On error it carries a message string, which the
            // assert shows as its failure text.
            ResponseDO detail = DispatcherTests.DispatchAs("admin", "TestRecord", "LoadDetail", "Type", "Patient", "ID", patient.ID.ToString(), "Refresh", "false");
            Assert.False(detail.Error, detail.Data as string);
            // The level 1 instrument QC value comes from the "IQC 1" result record sent with the
            // second order.
            Assert.Equal("100", ((DetailDataDTO)detail.Data).HistoryList.First().PiccoloInstumentQC.Level1_IQC1.Value);
        }

        // A liquid QC result (OBS.R02, role LQC) is stored as a CONTROL test under its control's
        // definition: the QC screen lists and exports it, and its Levey-Jennings points come back
        // after it is excluded.
        [Fact]
        public void APOCT1LiquidQCResultIsListedExportedExcludedAndCharted()
        {
            // Checks the licence first, so an unlicensed install fails here instead of as a later
            // refusal.
            Assert.True(Cytebex.POC.DM.CommonLogicMgmt.LicenseMgr.GetInstance("UICaller").Licensed());
            // time is five minutes ago in ISO-8601 with offset. The control lot is sent as its
            // value prefixed with P and as its display name.
            string serial = Unique("DF"), lot = Unique("CL"), time = DateTimeOffset.Now.AddMinutes(-5).ToString("yyyy-MM-ddTHH:mm:sszzz");
            NetworkStream line = DeviceSessionTests.Connect(DeviceSessionTests.Host(DeviceSessionTests._StartDF, "112_CytebexPOCDMDFConnectivityManage"));
            // The hello declares the device and the OBS topic it supports; the server must answer
            // with an AA acknowledgement.
            Assert.Contains("<ACK.type_cd V=\"AA\"", DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"00-01\"/><DEV.serial_id V=\"" + serial + "\"/>" +
                "<DCP><DCP.application_timeout V=\"30\"/></DCP><DSC><DSC.connection_profile_cd V=\"SA\"/><DSC.topics_supported_cd V=\"OBS\"/>" +
                "<DSC.directives_supported_cd V=\"START\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>"), "ACK.R01"));
            // The status reports one new observation, which is what prompts the server to request
            // observations (ROBS) next.
            Assert.Contains("<ACK.type_cd V=\"AA\"", DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("DST.R01", 2, "<DST><DST.status_dttm V=\"" + time + "\"/>" +
                "<DST.new_observations_qty V=\"1\"/><DST.condition_cd V=\"R\"/></DST>"), "ACK.R01"));
            Assert.Contains("ROBS", DeviceSessionTests.Read(line, "REQ.R01"));
            // The observation has role LQC and sequence number 21; the server builds the record
            // key from the serial and this number.
            Assert.Contains("<ACK.type_cd V=\"AA\"", DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("OBS.R02", 3, "<SVC><SVC.role_cd V=\"LQC\"/>" +
                "<SVC.observation_dttm V=\"" + time + "\"/><SVC.sequence_nbr V=\"21\"/><SVC.torrelix_status V=\"PASSED\"/><SVC.torrelix_starcode V=\"NO\"/>" +
                "<CTC><CTC.name V=\"Control\"/><CTC.lot_number V=\"P" + lot + "\" DN=\"" + lot + "\"/><CTC.level_cd V=\"L1\"/>" +
                "<OBS><OBS.observation_id V=\"Glu\"/><OBS.value V=\"81\" U=\"mg/dL\"/><OBS.method_cd V=\"M\"/></OBS></CTC>" +
                "<OPR><OPR.operator_id V=\"OP1\"/></OPR><RGT><RGT.name V=\"CHEM8+\"/><RGT.lot_number V=\"L123\"/></RGT></SVC>"), "ACK.R01"));
            // Closing the topic is answered with END.R01, and the device's acknowledgement ends
            // the exchange.
            Assert.Contains("END.R01", DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("EOT.R01", 4, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>"), "END.R01"));
            DeviceSessionTests.Write(line, DeviceSessionTests.Message("ACK.R01", 5, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"1\"/></ACK>"));

            TestRecordDO stored;
            using (var da = new DataAccessor())
            {
                // For example, serial "DFab12cd34" with sequence 21 gives the key "DFab12cd34_21".
                stored = DeviceSessionTests.WaitFor(() => da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).FirstOrDefault(r => r.RecordKey == serial + "_21"));
                Assert.Equal("CONTROL", da.LoadQuery<TestTypeDO>().Single(t => t.ID == stored.TestTypePKID).Name);
            }
            // The location is assigned by the server, and every later request uses it so all of
            // them read the same rows.
            long location = stored.LocationPKID.Value;

            Assert.Contains(((QCContentData)Screen("QC", "InitialLoad", location).Data).gridData, r => r.TestRecordID == stored.ID);
            Assert.DoesNotContain(((TestResultContentData)Screen("Patient", "InitialLoad", location).Data).gridData, r => r.TestRecordID == stored.ID);
            // Export returns a plain list of QCTestDTO rather than the grid wrapper.
            var exported = Screen("QC", "Export", location);
            Assert.False(exported.Error, exported.Data as string);
            Assert.Contains((List<QCTestDTO>)exported.Data, r => r.TestRecordID == stored.ID);

            // Each IDs entry has the form id:flag; the later Excluded check confirms that flag 1
            // excludes.
            ResponseDO excluded = DispatcherTests.DispatchAs("admin", "TestRecord", "ExlusionInclusion", "Type", "QC", "IDs", stored.ID + ":1", "Reason", "vial expired", "User", "admin");
            Assert.False(excluded.Error, excluded.Data as string);
            // Computed mode with an empty control lot over the same window. Exactly one point,
            // valued 81, must come back even though the record is now excluded.
            ResponseDO chart = DispatcherTests.DispatchAs("admin", "TestRecord", "GetLeveyJenningsDTO", "Type", "QC", "UserID", "admin", "Mode", "Computed",
                "DeviceModelPKID", stored.DeviceModelPKID.ToString(), "DevicePKID", stored.DevicePKID.ToString(), "QCLevel", "L1", "ControlLot", "",
                "LocationPKID", location.ToString(), "StartDate", DateTime.Today.AddDays(-1).ConvertToDateString(), "EndDate", DateTime.Today.AddDays(1).ConvertToDateString());
            Assert.False(chart.Error, chart.Data as string);
            Assert.Equal("81", Assert.Single(((LeveyJenningsDTO)chart.Data).LJDataSeriesList.LJDataPoints).ValueStr);
            // Re-reads with OverwriteChanges so the Excluded flag is checked as stored, not as
            // cached.
            using (var da = new DataAccessor())
            {
                Assert.True(da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.ID == stored.ID).Excluded);
            }
        }

        /// <summary>
        /// Every parameter is named "p", so the handler reads them by position and the order of
        /// values is what matters.
        /// </summary>
        static RequestDO PatientRequest(string command, params string[] values)
        {
            return new RequestDO { RequestType = "Patient", RequestGuid = "18", LoginName = "admin", Command = command,
                Parameters = values.Select(v => new CommandParameterDO { Name = "p", Value = v }).ToList() };
        }

        // The form's demographics replace the stored ones at the patient's facility; its place of
        // stay stays; a patient with no facility is the manager's error.
        [Fact]
        public void AnADTUpdateChangesTheStoredPatientAndKeepsItsStay()
        {
            string patientId = Unique("ADT");
            // The stored stay is facility Downtown Hospital, department ER, room 12. The update
            // form carries none of these, yet the test expects them kept.
            var adt = new PatientADTDO { PatientID = patientId, FirstName = "Ann", LastName = "Smith", Gender = "F", FacilityLocationName = "Downtown Hospital", DeptLocationName = "ER", Room = "12", MsgType = "A01", CreateTime = DateTimeOffset.Now };
            // Marks the object as new so SaveADT inserts it.
            adt.SetState(DOState.New, true);
            new PatientMgr().SaveADT(adt);

            // The final value is the ID of the patient to update; the values before it are the
            // form's fields in order.
            ResponseDO response = new PatientADTUpdateHandler().Process(PatientRequest("Update", "Anne", "B", "Jones", "MRN1", "F", "02/03/1980", "555-0101", "", "", "1 Main St", "Springfield", "IL", "US", "62701", "a@example.org", patientId));

            Assert.False(response.Error, response.Data as string);
            PatientADTDO back = new PatientMgr().FindPatientADT(patientId);
            Assert.Equal("Anne", back.FirstName);
            Assert.Equal("555-0101", back.HomePhone);
            Assert.Equal("ER", back.DeptLocationName);
            Assert.Equal("12", back.Room);

            // This ID has no stored patient, so there is no facility, and the handler returns an
            // error whose Data is the message.
            response = new PatientADTUpdateHandler().Process(PatientRequest("Update", "X", "", "Y", "M", "F", "02/03/1980", "", "", "", "", "", "", "", "", "", Unique("none")));
            Assert.True(response.Error);
            Assert.Equal("No Facility Name.", response.Data);
        }

        // The screen's ADT patient is found among the stored patients by its key.
        [Fact]
        public void GetContactsListsTheStoredPatientsContacts()
        {
            string patientId = Unique("ADT");
            // One contact is saved along with the patient; the handler should return it as a
            // single row.
            var patient = new PatientDO { PatientKey = patientId, LastName = "Smith", PatientContacts = new List<PatientContactDO> { new PatientContactDO { FirstName = "Bob", LastName = "Smith", PhoneNum1 = "555-0201" } } };
            patient.SetState(DOState.New, true);
            new PatientMgr().SaveChanges(patient);

            ResponseDO response = new GetContactsHandler().Process(PatientRequest("GetContacts", patientId));

            Assert.False(response.Error, response.Data as string);
            Assert.Equal("Bob", Assert.Single((List<PatientDTO>)response.Data).ContactFirstName);
            // An unknown key gives an empty list rather than an error.
            Assert.Empty((List<PatientDTO>)new GetContactsHandler().Process(PatientRequest("GetContacts", Unique("none"))).Data);
        }

        // A record with no device: its alert detail panels list the detail view's group 1 and
        // group 2 rows, as for any model other than the i-STAT500.
        [Fact]
        public void DetailPanelsAreBuiltForARecordWithNoDevice()
        {
            // One element in group 1 and one in group 2, the two groups the panels read.
            var view = new DetailViewDTO { Elements = new[] { new DataElement { Label = "ID", Value = "P1", GroupNum = 1 }, new DataElement { Label = "SN", Value = "S1", GroupNum = 2 } } };
            // A fresh TestRecordDO has no device, and the second argument is null; Build must
            // still return a panel.
            Assert.NotNull(new PatientDetailPanel("PATIENT", null, new TestRecordDO(), view).Build());
            Assert.NotNull(new DeviceDetailPanel(new TestRecordDO(), view).Build());
        }
    }
}
