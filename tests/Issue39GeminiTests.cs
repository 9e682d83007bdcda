using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using DM.MeterCOMConnectivity;
using Xunit;

namespace Cytebex.Tests
{
    // Issue 39: a Gemini meter of a facility a MeterCOM server serves is in the hub's instrument list
    // (109 InstMgr) with the seeded default configuration profile of its model.
    public class Issue39GeminiTests
    {
        static string Unique(string what) => what + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void AGeminiMeterIsListedWithItsModelsDefaultProfile()
        {
            LocationDO facility = Issue31OperatorTests.AddLocation("Organization", Unique("fac"));
            LocationDO dept = Issue31OperatorTests.AddLocation(facility.SequenceNum.ToString(), Unique("dep"));
            string serial = Unique("G");
            Assert.False(DispatcherTests.DispatchAs("admin", "Device", "Add", "Device", "{\"Name\":\"" + serial + "\",\"SerialNumber\":\"" + serial +
                "\",\"Model\":\"Gemini\",\"LocationID\":" + dept.ID + "}", "User", "admin").Error);
            string hub = DispatcherTests.Dispatch("SystemConfig", "LoadMeterCOMID").Data.ToString();
            Assert.False(DispatcherTests.Dispatch("SystemConfig", "SaveMeterCOMServer", "MeterCOMID", hub, "MeterCOMName", Unique("hub"), "locs", facility.ID.ToString()).Error);

            var gemini = new InstMgr().GetDTO(int.Parse(hub), DateTime.Now).Instruments.Single(i => i.SerialNumber == serial);
            Assert.Equal(DataAccessor.GetInstance().LoadQuery<ConfigProfileDO>().Single(p => p.DeviceModel.Name == "Gemini" && p.IsOrganizationDefault == true).ID,
                gemini.InstrumentProfileRefID);
        }
    }
}
