using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceManagement
{
    /// <summary>
    /// The device model and device list members of IDeviceMgr that the other parts of
    /// DeviceManager do not hold.
    /// </summary>
    public partial class DeviceManager : IDeviceMgr
    {
        /// <summary>
        /// Raised after a device is saved, so that listeners can reload what they keep of devices.
        /// </summary>
        public static event Action OnDeviceChangeEvent;

        private AuditTrailMgr _auditTrailMgr = new AuditTrailMgr();

        #region Device Model
        /// <summary>
        /// The active device models.
        /// </summary>
        public List<DeviceModelDO> GetDeviceModelList()
        {
            DataAccessor da = new DataAccessor();
            return da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList();
        }

        /// <summary>
        /// Saves a new device model, active and created now, and returns it with its ID.
        /// </summary>
        public DeviceModelDO CreateDeviceModel(DeviceModelDO deviceModelDO)
        {
            using (DataAccessor da = new DataAccessor())
            {
                deviceModelDO.Active = true;
                deviceModelDO.CreateTime = DateTime.Now;
                deviceModelDO.SetState(DOState.Created, true);
                da.SaveChanges(deviceModelDO);
                return deviceModelDO;
            }
        }

        /// <summary>
        /// Retires a device model the way DeleteDevicebyID retires a device: Active is cleared and
        /// the row kept. Returns the ID.
        /// </summary>
        public long DeleteDeviceModel(long deivceModelID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DeviceModelDO modelDO = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deivceModelID).First();
                modelDO.Active = false;
                modelDO.SetState(DOState.Updated, true);
                da.SaveChanges(modelDO);
            }
            _FireOnDeviceChangeEvent();
            return deivceModelID;
        }
        #endregion

        #region Activation
        /// <summary>
        /// Whether another device of the model already has the serial number, before the device
        /// screen adds or saves one: "" when none, "Active" when one in use has it, "Inactive"
        /// when only a retired one has it (the screen may then activate it). The device being
        /// edited (deviceID) does not count.
        /// </summary>
        public string CheckDeviceExist(string serialNumber, string modelName, long deviceID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                List<DeviceDO> same = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.SerialID == serialNumber && c.DeviceModel.Name == modelName && c.ID != deviceID).ToList();
                if (same.Count == 0)
                    return string.Empty;
                return same.Any(c => c.Active) ? "Active" : "Inactive";
            }
        }

        /// <summary>
        /// Puts a retired device (known by its serial number) back in use at a location: Active
        /// again, in production, with the location hierarchy taken from the new location. Returns
        /// the stored device with its model and location.
        /// </summary>
        public DeviceDO ActivateDevice(DeviceDO device, long locationID)
        {
            DeviceDO stored;
            using (DataAccessor da = new DataAccessor())
            {
                stored = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.SerialID == device.SerialID && c.DeviceModelPKID == device.DeviceModel.ID).First();
                stored.Active = true;
                stored.InProduction = "Y";
                stored.LocationPKID = locationID;
                stored.SetState(DOState.Dirty, true);
                _ProcessDeviceLocationHierarchy(stored);
                da.SaveChanges(stored);
            }
            _FireOnDeviceChangeEvent();
            // told as an added device, so that the connectivity manager takes it again
            Task.Factory.StartNew(() => new CommunicatorEventReceiver().PublishEvent(new AddDeviceEvent { DevicePKID = stored.ID },
                CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config));
            // not disposed: the device screen's answer loads the device's events from it
            return new DataAccessor().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                .Include("DeviceModel").Include("Location")
                .Where(c => c.ID == stored.ID).First();
        }
        #endregion

        #region Device lists
        /// <summary>
        /// The active devices whose model is managed, with their model and location.
        /// </summary>
        public List<DeviceDO> GetManagedDeviceList()
        {
            using (DataAccessor da = new DataAccessor())
            {
                return da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Include("DeviceModel").Include("Location")
                    .Where(c => c.Active == true && c.DeviceModel.Managed == true).ToList();
            }
        }

        /// <summary>
        /// The active devices of a department.
        /// </summary>
        public List<DeviceDO> GetDeviceListbyDeptID(long deptID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                return da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Include("DeviceModel").Include("Location")
                    .Where(c => c.Active == true && c.DeptPKID == deptID).ToList();
            }
        }

        /// <summary>
        /// The active devices at a location.
        /// </summary>
        public List<DeviceDO> GetDeviceListbyLocationID(long locationID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                return da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Include("DeviceModel").Include("Location")
                    .Where(c => c.Active == true && c.LocationPKID == locationID).ToList();
            }
        }
        #endregion
    }
}
