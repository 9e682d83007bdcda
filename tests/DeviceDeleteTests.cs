using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The device screen's Delete retires a device (and DeleteDeviceModel a model) by
    // keeping its row inactive, as the device list's requests reach it through the dispatcher.
    public class DeviceDeleteTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues) => DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);

        // The add dialog's device of this serial (its name too) and model (i-STAT500 unless named) at the location.
        static string Meter(string serial, long location, string model = "i-STAT500") =>
            new JavaScriptSerializer().Serialize(new DeviceDTO { Name = serial, SerialNumber = serial, Model = model, LocationID = location, HostName = "" });

        internal static ResponseDO AddDevice(string serial, long location, string model = "i-STAT500") => Dispatch("Device", "Add", "DeviceDTO", Meter(serial, location, model), "userID", "admin");

        // A deleted device's stored result is still listed at its facility, its detail opened.
        [Fact]
        public void ADeletedDevicesResultIsStillListed()
        {
            long facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac")).ID;
            var device = (DeviceDTO)AddDevice(Unique("sn"), facility).Data;
            var record = new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(DataAccessor.GetInstance().LoadQuery<DeviceDO>().Single(d => d.ID == device.DeviceID),
                DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID, Unique("pid"), DateTimeOffset.Now, 5.4m));
            Assert.False(Dispatch("Device", "Delete", "ID", device.DeviceID.ToString()).Error);

            ResponseDO list = TestRecordCmdHandlerTests.InitialLoad("Patient", facility);

            Assert.False(list.Error, list.Data as string);
            Assert.Equal(record.ID, Assert.Single(((TestResultContentData)list.Data).gridData).TestRecordID);
            Assert.Equal(record.PatientID, ((DetailDataDTO)list.DetailItem).HistoryList.First().PatientID);
        }

        // A device's results stored at Unassigned go with it to the location it is assigned, and
        // keep that location when the device is deleted and its serial added again.
        [Fact]
        public void ResultsAtUnassignedTakeTheDevicesNewLocationAndKeepItWhenTheDeviceIsAddedAgain()
        {
            LocationDO facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac"));
            string serial = Unique("sn");
            var device = (DeviceDTO)AddDevice(serial, DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID).Data;
            new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(DataAccessor.GetInstance().LoadQuery<DeviceDO>().Single(d => d.ID == device.DeviceID),
                DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID, Unique("pid"), DateTimeOffset.Now, 5.4m));
            Func<string> listedAt = () => Assert.Single(((TestResultContentData)TestRecordCmdHandlerTests.InitialLoad("Patient", facility.ID).Data).gridData).Location;

            Assert.False(Dispatch("Device", "AssignNewLocation", "DeviceID", device.DeviceID.ToString(), "LocationID", facility.ID.ToString()).Error);
            Assert.Equal(facility.Name, listedAt());

            Dispatch("Device", "Delete", "ID", device.DeviceID.ToString());
            Assert.False(AddDevice(serial, facility.ID).Error);
            Assert.Equal(facility.Name, listedAt());
        }

        // A deleted device leaves the device list; its serial added again brings it back, listed.
        [Fact]
        public void ADeletedDeviceLeavesTheListAndComesBackWhenAddedAgain()
        {
            long facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac")).ID;
            string serial = Unique("sn");
            long id = ((DeviceDTO)AddDevice(serial, facility).Data).DeviceID;
            Func<List<DeviceDTO>> listed = () => ((DeviceContentData)Dispatch("Device", "InitialLoad", "Command", "InitialLoad", "Page", "1", "PageSize", "500",
                "userID", "admin", "LocationID", facility.ToString()).Data).gridData;

            Dispatch("Device", "Delete", "ID", id.ToString());
            Assert.Empty(listed());

            ResponseDO again = AddDevice(serial, facility);
            Assert.False(again.Error, again.Data as string);
            Assert.Equal(id, ((DeviceDTO)again.Data).DeviceID);
            Assert.Equal(id, Assert.Single(listed()).DeviceID);
        }

        // The device screen's Activate of a deleted device's serial brings the same device back.
        [Fact]
        public void TheScreensActivateBringsADeletedDeviceBack()
        {
            long facility = OperatorAssignmentTests.AddLocation("Organization", Unique("fac")).ID;
            string serial = Unique("sn");
            long id = ((DeviceDTO)AddDevice(serial, facility).Data).DeviceID;
            Dispatch("Device", "Delete", "ID", id.ToString());

            ResponseDO again = Dispatch("Device", "ActivateDevice", "DeviceDTO", Meter(serial, facility));

            Assert.False(again.Error, again.Data as string);
            Assert.Equal(id, ((DeviceDTO)again.Data).DeviceID);
        }

        // The disconnected devices' alert (092, as its user control lists them) leaves a deleted device out.
        [Fact]
        public void TheDisconnectedDevicesAlertLeavesADeletedDeviceOut()
        {
            string serial = Unique("sn");
            long id = ((DeviceDTO)AddDevice(serial, OperatorAssignmentTests.AddLocation("Organization", Unique("fac")).ID).Data).DeviceID;
            Func<bool> listed = () => new DeviceDisconnectDS().GetAlertHeaderList().Any(h => h.Value == "Device Name: " + serial);
            Assert.True(listed());

            Dispatch("Device", "Delete", "ID", id.ToString());

            Assert.False(listed());
        }

        // A deleted device model stays, inactive.
        [Fact]
        public void ADeletedDeviceModelStaysInactive()
        {
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true, Active = true, CreateTime = DateTimeOffset.Now };
            DataAccessor.GetInstance().SaveChanges(model);

            Assert.False(Dispatch("Device", "DeleteDeviceModel", "ID", model.ID.ToString()).Error);

            Assert.False(new DataAccessor().LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Single(m => m.ID == model.ID).Active);
        }
    }
}
