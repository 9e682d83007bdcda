using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The disconnected devices' one-device drill-down (DeviceDetailControl1.ascx?ID=-N)
    // reads the device's location and model after 092 DeviceDisconnectDS has loaded it.
    public class DeviceDrillDownTests
    {
        [Fact]
        public void TheOneDeviceFormReadsItsDevicesLocationAndModel()
        {
            string name = SeededReferenceRowsTests.Unique("fac");
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", name);
            var added = (DeviceDTO)DeviceDeleteTests.AddDevice(name, facility.ID).Data;

            DeviceDO device = new DeviceDisconnectDS("-" + added.DeviceID).GetDevice();

            Assert.Equal(new[] { name, "i-STAT500" }, new[] { device.Location.Name, device.DeviceModel.Name });
        }
    }
}
