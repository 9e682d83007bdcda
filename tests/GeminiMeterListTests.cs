using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using DM.MeterCOMConnectivity;
using Xunit;

namespace Cytebex.Tests
{
    // A Gemini meter of a facility a MeterCOM server serves is in the hub's instrument list
    // (109 InstMgr) with the seeded default configuration profile of its model, which the hub's
    // profile list serves; a deleted meter leaves the list; the reagent list answers.
    public class GeminiMeterListTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        // A meter of the model at the location, as the device screen's Add gives it.
        internal static void AddMeter(string serial, string model, long location) => Assert.False(DeviceDeleteTests.AddDevice(serial, location, model).Error);

        // A facility with a department and a MeterCOM server (System configuration) serving it: the hub's ID and the department.
        internal static Tuple<int, LocationDO> ServedDepartment()
        {
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac"));
            string hub = DispatcherTests.Dispatch("SystemConfig", "LoadMeterCOMID").Data.ToString();
            Assert.False(DispatcherTests.Dispatch("SystemConfig", "SaveMeterCOMServer", "MeterCOMID", hub, "MeterCOMName", Unique("hub"), "locs", facility.ID.ToString()).Error);
            return Tuple.Create(int.Parse(hub), OperatorAssignmentTests.AddLocation(facility.SequenceNum.ToString(), Unique("dep")));
        }

        [Fact]
        public void AGeminiMeterIsListedWithItsModelsDefaultProfile()
        {
            var served = ServedDepartment();
            string serial = Unique("G");
            AddMeter(serial, "Gemini", served.Item2.ID);

            var gemini = new InstMgr().GetDTO(served.Item1, DateTime.Now).Instruments.Single(i => i.SerialNumber == serial);
            Assert.Equal(DataAccessor.GetInstance().LoadQuery<ConfigProfileDO>().Single(p => p.DeviceModel.Name == "Gemini" && p.IsOrganizationDefault == true).ID,
                gemini.InstrumentProfileRefID);
            Assert.Equal("Gemini", new DeviceProfieMgr().GetProfileWSDTO(served.Item1.ToString()).Profiles.Single(p => p.InstrumentProfileRefID == gemini.InstrumentProfileRefID).InstrumentType);
        }

        // A meter deleted on the device screen, at a served department or unassigned, leaves the hub's instrument list.
        [Fact]
        public void ADeletedMeterLeavesTheInstrumentList()
        {
            var served = ServedDepartment();
            string placed = Unique("G"), unassigned = Unique("P");
            AddMeter(placed, "Gemini", served.Item2.ID);
            AddMeter(unassigned, "Pegasus", DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID);
            foreach (string serial in new[] { placed, unassigned })
            {
                Assert.False(DispatcherTests.Dispatch("Device", "Delete", "ID", DataAccessor.GetInstance().LoadQuery<DeviceDO>().Single(d => d.SerialID == serial).ID.ToString()).Error);
            }

            var listed = new InstMgr().GetDTO(served.Item1, DateTime.Now).Instruments.Select(i => i.SerialNumber);
            Assert.DoesNotContain(placed, listed);
            Assert.DoesNotContain(unassigned, listed);
        }

        // The hub's reagent list holds a group of each facility the server serves, the reference its meters' ReagentRefID names.
        [Fact]
        public void TheReagentListHoldsTheServedFacilitysGroup()
        {
            var served = ServedDepartment();

            Assert.Equal(new[] { served.Item2.LocationParent.ID }, new ReagentMgr().GetDTO(served.Item1).ReagentGroups.Select(g => g.ReagentRefID));
        }
    }
}
