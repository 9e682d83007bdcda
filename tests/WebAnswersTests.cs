using System;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    public class WebAnswersTests
    {
        // What DMService.GetJSONData does with a handler's answer: JavaScriptSerializer, which under
        // Mono keeps the objects it visits in a dictionary and so compares each filter with itself.
        [Fact]
        public void AFilterConfigWithUnsetFiltersSerializes()
        {
            ResponseDO response = DispatcherTests.DispatchAs("admin", "Patient", "InitialLoad", "userID", "admin", "LocationID", "1");
            Assert.False(response.Error, response.Data as string);

            string json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(response);

            Assert.Contains("\"FilterConfigDO\":{", json);
        }

        // The device list's Delete retires the device (its row kept inactive) and audits its model and location.
        [Fact]
        public void ADeviceTheListDeletesAnswersItsID()
        {
            long unassigned = DataAccessor.GetInstance().LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID;
            var device = new DeviceDTO { Name = "meter", SerialNumber = "SN-" + Guid.NewGuid().ToString("N").Substring(0, 12), Model = "i-STAT500", LocationID = unassigned, HostName = "" };
            var added = (DeviceDTO)DispatcherTests.DispatchAs("admin", "Device", "Add", "DeviceDTO", new JavaScriptSerializer().Serialize(device), "userID", "admin").Data;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Device", "Delete", "ID", added.DeviceID.ToString());

            Assert.False(response.Error, response.Data as string);
            Assert.Equal((long)added.DeviceID, response.Data);
        }
    }
}
