using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The device screen's Add and Edit, as its requests reach them through the dispatcher.
    public class PhysicalDeviceEditTests
    {
        // A Physical device comes back from Add with the numeric reporting type; saved again by
        // Edit as it was shown, it stays Physical.
        [Fact]
        public void APhysicalDeviceEditedAsShownStaysPhysical()
        {
            string serial = SeededReferenceRowsTests.Unique("sn");
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", SeededReferenceRowsTests.Unique("fac"));
            var meter = new DeviceDTO { Name = serial, SerialNumber = serial, Model = "i-STAT500", LocationID = facility.ID, HostName = "", ReportingType = "Physical" };
            var shown = (DeviceDTO)DispatcherTests.DispatchAs("admin", "Device", "Add", "DeviceDTO", new JavaScriptSerializer().Serialize(meter), "userID", "admin").Data;

            Assert.False(DispatcherTests.DispatchAs("admin", "Device", "Edit", "DeviceDTO", new JavaScriptSerializer().Serialize(shown)).Error);

            Assert.Equal((int)ReportingTypes.Physical, DataAccessor.GetInstance().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Single(d => d.ID == shown.DeviceID).ReportingType);
        }
    }
}
