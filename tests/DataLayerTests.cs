using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Records stored and read back as the managers do it: DataAccessor hands each data object to the
    // DAO that mappings.xml names (BaseDAO), on the EntityContext model, in the IVISDM database of
    // the SQL Server stand-in (.ci/run starts it and applies Database/*.sql). Every record gets a
    // fresh name, so the tests can share the database with other runs.
    public class DataLayerTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // every location has a type (the location cache the result searches read depends on it)
        static LocationTypeDO NewType() => new LocationTypeDO { Name = Unique("type") };

        [Fact]
        public void DeviceIsSavedWithItsModelAndLocationAndLoadsBackWithThem()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = Unique("model"), Description = "i-STAT 1" }, Location = new LocationDO { Name = Unique("loc"), LocationType = NewType() } };
            DataAccessor.GetInstance().SaveChanges(device);
            Assert.NotEqual(0, device.ID);

            var back = DataAccessor.GetInstance().LoadQuery<DeviceDO>().Single(d => d.SerialID == device.SerialID);
            Assert.Equal(device.ID, back.ID);
            Assert.Equal(device.DeviceModel.Name, back.DeviceModel.Name);
            Assert.Equal(device.Location.Name, back.Location.Name);
            Assert.Contains(back.DeviceModel.Devices, d => d.ID == device.ID);

            // the device list's hand-written search (081 DeviceDDOSearch, on DM_V_Device) finds it too
            var listed = DataAccessor.GetInstance().Search(new DataRequest<DeviceDDO> { LoginName = "admin" });
            Assert.Contains(listed, d => d.ID == device.ID && d.ModelName == "i-STAT 1" && d.DeviceLocation == device.Location.Name && d.SerialID == device.SerialID);
        }

        [Fact]
        public void OperatorIsSavedWithTheLocationsItWorksAtAndLoadsBackWithThem()
        {
            var location = new LocationDO { Name = Unique("ward"), LocationType = NewType() };
            var op = new OperatorDO { Name = Unique("opr"), FirstName = "Ann", LastName = "Lee", HomeLocation = location };
            op.OperatorByLocations = new[] { new OperatorByLocationDO { Location = location } }.ToList<OperatorByLocationDO>();
            DataAccessor.GetInstance().SaveChanges(op);

            var back = DataAccessor.GetInstance().LoadQuery<OperatorDO>().Single(o => o.ID == op.ID);
            Assert.Equal("Lee", back.LastName);
            Assert.Equal(location.Name, back.HomeLocation.Name);
            Assert.Equal(location.Name, back.OperatorByLocations.Single().Location.Name);
        }

        [Fact]
        public void PatientIsSavedWithAddressAndContactsAndLoadsBackWithThem()
        {
            var patient = new PatientDO { PatientKey = Unique("pk"), LastName = "Doe", Address = new AddressDO { City = "Lyon" } };
            patient.PatientContacts = new[] { new PatientContactDO { Name = Unique("contact"), Address = new AddressDO { City = "Nice" } } }.ToList<PatientContactDO>();
            DataAccessor.GetInstance().SaveChanges(patient);

            var back = DataAccessor.GetInstance().LoadQuery<PatientDO>().Single(p => p.PatientKey == patient.PatientKey);
            Assert.Equal("Lyon", back.Address.City);
            Assert.Equal("Nice", back.PatientContacts.Single().Address.City);
        }

        // BaseDAO's other branches: a record that is already stored takes the new values of the
        // copy it is given (its key is found), and one marked Delete is removed.
        [Fact]
        public void StoredDeviceTakesTheValuesOfAChangedCopyAndIsDeletedWhenMarkedSo()
        {
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn") };
            DataAccessor.GetInstance().SaveChanges(device);

            var copy = new DeviceDO { ID = device.ID, Name = device.Name, SerialID = device.SerialID, SWVersion = "2.1", SequenceNum = device.SequenceNum };
            copy.SetState(DOState.Modified, true);
            DataAccessor.GetInstance().SaveChanges(copy);
            var accessor = DataAccessor.GetInstance();
            var stored = accessor.LoadQuery<DeviceDO>().Where(d => d.SerialID == device.SerialID).ToList();
            Assert.Equal("2.1", Assert.Single(stored).SWVersion);

            stored[0].SetState(DOState.Delete, true);
            accessor.SaveChanges(stored[0]);
            Assert.Empty(DataAccessor.GetInstance().LoadQuery<DeviceDO>().Where(d => d.SerialID == device.SerialID));
        }
    }
}
