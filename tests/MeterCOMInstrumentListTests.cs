using System;
using System.Linq;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.Framework;
using DM.MeterCOMConnectivity;
using Xunit;

namespace Cytebex.Tests
{
    // A MeterCOM hub's instrument list (109 InstMgr over 081's DM_VCon_DeviceAndProfileMap)
    // holds the Pegasus meters of the facilities a MeterCOM server serves, each with its facility as
    // the patient reference ID under which 109's patient list groups that facility's admissions.
    public class MeterCOMInstrumentListTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A meter added in a department of facility A and one added at facility B, a MeterCOM server
        // saved for both facilities, a patient the HIS admitted at each: each meter's patient group
        // is the one holding its own facility's patient.
        [Fact]
        public void EachMetersPatientGroupHoldsTheAdmissionsOfItsFacility()
        {
            LocationDO a = OperatorAssignmentTests.AddLocation("Organization", Unique("facA")), b = OperatorAssignmentTests.AddLocation("Organization", Unique("facB"));
            LocationDO dept = OperatorAssignmentTests.AddLocation(a.SequenceNum.ToString(), Unique("dep"));
            string serialA = Unique("PA"), serialB = Unique("PB"), patientA = Unique("P"), patientB = Unique("P");
            foreach (var meter in new[] { Tuple.Create(serialA, dept.ID), Tuple.Create(serialB, b.ID) })
            {
                GeminiMeterListTests.AddMeter(meter.Item1, "Pegasus", meter.Item2);
            }
            string hub = DispatcherTests.Dispatch("SystemConfig", "LoadMeterCOMID").Data.ToString();
            Assert.False(DispatcherTests.Dispatch("SystemConfig", "SaveMeterCOMServer", "MeterCOMID", hub, "MeterCOMName", Unique("hub"), "locs", a.ID + "~" + b.ID).Error);
            foreach (var admit in new[] { Tuple.Create(patientA, a.Name), Tuple.Create(patientB, b.Name) })
            {
                string nak = "";
                new PatientMgr().UpdatePatientADTInfo(new PatientADTDO { MsgType = "A01", PatientID = admit.Item1, FirstName = "Ann", LastName = "Ames", FacilityLocationName = admit.Item2 }, ref nak);
                Assert.Equal("", nak);
            }

            var instruments = new InstMgr().GetDTO(int.Parse(hub), DateTime.Now).Instruments;
            var groups = new PatientADTOperation().GetPatientList(int.Parse(hub), DateTime.MinValue).PatientGroups;
            Func<string, string[]> patientsOf = serial => groups.Where(g => g.PatientRefID == instruments.Single(i => i.SerialNumber == serial).PatientRefID)
                .SelectMany(g => g.Patients).Select(p => p.PatientId).ToArray();
            Assert.Contains(patientA, patientsOf(serialA));
            Assert.DoesNotContain(patientB, patientsOf(serialA));
            Assert.Contains(patientB, patientsOf(serialB));
            Assert.DoesNotContain(patientA, patientsOf(serialB));
        }
    }
}
