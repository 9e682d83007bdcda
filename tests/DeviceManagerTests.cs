using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Devices through 043's DeviceManager, as the connectors call it, on the SQL Server stand-in.
    public class DeviceManagerTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // A device that reports itself by serial number is registered on first contact, at the
        // Unassigned location under its model, is the same device on the next contact, and is
        // listed among the managed devices.
        [Fact]
        public void DeviceReportingItsSerialIsRegisteredOnceAndListed()
        {
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true };
            DataAccessor.GetInstance().SaveChanges(model);
            string sn = Unique("sn"), note;
            var manager = new DeviceManager();

            DeviceInputDTO first = manager.GetDFDeviceBySerialNo(model.Name, sn, out note);
            Assert.Equal(string.Empty, note);
            Assert.NotEqual(0, first.ID);
            DeviceInputDTO again = manager.GetDFDeviceBySerialNo(model.Name, sn, out note);
            Assert.Equal(first.ID, again.ID);

            DeviceDO listed = Assert.Single(manager.GetManagedDeviceList(), d => d.SerialID == sn);
            Assert.Equal(model.Name, listed.DeviceModel.Name);
            Assert.Equal("Unassigned", listed.Location.Name);

            // the device screen may not add the serial again, but may save the device that has it
            Assert.Equal("Active", manager.CheckDeviceExist(sn, model.Name, 0));
            Assert.Equal(string.Empty, manager.CheckDeviceExist(sn, model.Name, first.ID));

            // the connectors name the list they sent by the device column it stamps
            var sent = new DateTimeOffset(2026, 3, 4, 5, 6, 7, TimeSpan.Zero);
            var context = new DeviceContextDTO { Device = first, Status = new DeviceStatusDTO { PatientUpdateDTT = sent } };
            Assert.True(manager.UpdateUploadEventDTT(context, "PatientUpdateTime", out note));
            DeviceDO stored = DataAccessor.GetInstance().LoadQuery<DeviceDO>().Single(d => d.ID == first.ID);
            Assert.Equal(sent, stored.PatientUpdateTime);
            Assert.Null(stored.OperatorUpdateTime);
        }
    }
}
