using System;
using System.Linq;
using System.Net.Sockets;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The patient list a Dragonfly meter's session with 112 sends (045 PatientListState over 068
    // GetPatientDownloadData) holds the open admissions of the meter's facility.
    public class DragonflyPatientListTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A meter added on the device screen at a facility made on the location screen, a patient
        // the HIS admitted there (kept by the facility's name) and one added on the patient page
        // (kept under Unassigned): the meter's list, in messages of the seeded size per patient,
        // holds the first and not the second.
        [Fact]
        public void AMetersPatientListHoldsTheAdmissionsOfItsFacility()
        {
            Assert.True(LicenseMgr.GetInstance("UICaller").Licensed());
            string facility = Unique("fac"), serial = Unique("DF"), admitted = Unique("P"), added = Unique("P");
            long facilityID = OperatorAssignmentTests.AddLocation("Organization", facility).ID;
            Assert.False(DispatcherTests.DispatchAs("admin", "Device", "Add", "Device", "{\"Name\":\"" + serial + "\",\"SerialNumber\":\"" + serial +
                "\",\"Model\":\"i-STAT500\",\"LocationID\":" + facilityID + "}", "User", "admin").Error);
            string nak = "";
            new PatientMgr().UpdatePatientADTInfo(new PatientADTDO { MsgType = "A01", PatientID = admitted, FirstName = "Ann", LastName = "Ames", FacilityLocationName = facility }, ref nak);
            Assert.Equal("", nak);
            Assert.False(DispatcherTests.DispatchAs("admin", "Patient", "Add", "FirstName", "Bo", "MiddleName", "", "LastName", "Bell", "MRN", added, "Gender", "M",
                "BirthDate", "", "HomePhone", "", "CellPhone", "", "WorkPhone", "", "Street", "", "City", "", "State", "", "Country", "", "Zip", "", "Email", "").Error);

            NetworkStream line = DeviceSessionTests.Connect(DeviceSessionTests.Host(DeviceSessionTests._StartDF, "112_CytebexPOCDMDFConnectivityManage"));
            DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"00-01\"/><DEV.serial_id V=\"" + serial + "\"/><DSC>" +
                "<DSC.topics_supported_cd V=\"OBS\"/><DSC.topics_supported_cd V=\"PT_LST\"/><DSC.max_message_sz V=\"40000\"/></DSC></DEV>"), "ACK.R01");
            DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("DST.R01", 2, "<DST><DST.status_dttm V=\"2026-12-15T08:00:00-05:00\"/>" +
                "<DST.new_observations_qty V=\"0\"/></DST>"), "REQ.R01");
            string list = DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("EOT.R01", 3, "<EOT><EOT.topic_cd V=\"OBS\"/></EOT>"), "PTL.R01");

            Assert.Contains("<PT.patient_id V=\"" + admitted + "\"", list);
            Assert.DoesNotContain("<PT.patient_id V=\"" + added + "\"", list);
            DeviceSessionTests.Exchange(line, DeviceSessionTests.Message("ACK.R01", 4, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"4\"/></ACK>"), "END.R01");
            DeviceSessionTests.Write(line, DeviceSessionTests.Message("ACK.R01", 5, "<ACK><ACK.type_cd V=\"AA\"/><ACK.ack_control_id V=\"6\"/></ACK>"));
        }
    }
}
