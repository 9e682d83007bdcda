/*
 * Updates and looks up device records through DataAccessor queries, and reports device changes to
 * other parts of the system. Both UpdateDevice overloads check that a serial number is unique
 * within a device model and save the changed DeviceDO. They then call _UpdateDevicePostProcess,
 * which audits old against new field snapshots, reloads the device cache, raises OnDeviceChange
 * and publishes a ChangeDeviceEvent. Static finders query devices and models by model name, serial
 * number or ID. The startup and connection-status methods rewrite Connected and WorkStatus and
 * raise the change event after each save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;

using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;

using System.ServiceModel;

using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        #region IDeviceMgr Members

        /// <summary>
        /// Updates the device with the given ID. The serial number must be unique per device model.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="modelPKID"></param>
        /// <param name="modelName"></param>
        /// <param name="name"></param>
        /// <param name="computerName"></param>
        /// <param name="locationPKID"> may be null </param>
        /// <param name="serialNumber"></param>
        /// <param name="reportingType"></param>
        /// <param name="confirmed"></param>
        /// <param name="createTime"></param>
        [OperationContract]
        public void UpdateDevice(long deviceID, long? modelPKID, string modelName, string name,
                        string computerName, long? locationPKID, string serialNumber,
                        int reportingType, bool? confirmed, DateTimeOffset? createTime)
        {

            // This accessor is created here and disposed once the update is saved; a second
            // accessor is used afterwards to read the stored result.
            DataAccessor accessor = new DataAccessor();

            /// validation
            DeviceDO uniqueSerialNoDO =
                accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => (c.SerialID == serialNumber)
                            && (c.DeviceModelPKID == modelPKID)
                    ).FirstOrDefault<DeviceDO>();
            // A match on the device being updated is allowed, so a device can keep its own serial.
            // For example, if device 9 holds serial X under model 3, updating device 7 to serial X
            // with model 3 throws.
            if ((uniqueSerialNoDO != null) && (uniqueSerialNoDO.ID != deviceID)) 
            {
                string errMsg = LabelMgr.GetParameterizedLabel(
                    "Msg_ValidateSerialIDPerDeviceModel_2", serialNumber, modelName);
                throw new Exception(errMsg);
            }

            DeviceDO existingDevice = accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                                .Where(c => c.ID == deviceID).FirstOrDefault<DeviceDO>();
            // The snapshot is taken before any field is overwritten, so the audit can compare the
            // old values with the new ones.
            DeviceUserInputFieldsDTO oldData = new DeviceUserInputFieldsDTO(existingDevice);

            // Every field is replaced, nulls included; a null locationPKID clears the device's
            // location.
            existingDevice.DeviceModelPKID = modelPKID;
            existingDevice.Name = name;
            existingDevice.ComputerName = computerName;
            existingDevice.LocationPKID = locationPKID;
            existingDevice.SerialID = serialNumber;
            existingDevice.ReportingType = reportingType;
            existingDevice.Confirmed = confirmed;
            existingDevice.CreateTime = createTime;

            // The device is marked dirty so that SaveChanges writes it. The location hierarchy is
            // processed after LocationPKID is set and before the save, so the save includes its
            // result.
            existingDevice.SetState(DOState.Dirty, true);
            _ProcessDeviceLocationHierarchy(existingDevice);

            accessor.SaveChanges(existingDevice);
            accessor.Dispose();

            // The device is reloaded through a fresh accessor so that newData reflects what was
            // actually stored, not the in-memory object.
            accessor = new DataAccessor();

            DeviceDO newDevice = accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                         .Where(c => c.ID == existingDevice.ID).FirstOrDefault<DeviceDO>();
            DeviceUserInputFieldsDTO newData = new DeviceUserInputFieldsDTO(newDevice);

            accessor.Dispose();
            UserManager userMgr = new UserManager();
            string currentLoginUser = userMgr.GetCurrentLoginUserID();

            // The value false records this as a direct edit rather than an import in the audit.
            _UpdateDevicePostProcess(oldData, newData, existingDevice.ID, false, currentLoginUser);
        }

        /// <summary>
        /// Import-style update that matches an existing device by serial number and model. It
        /// updates name, computer name and location, and reactivates the device. It returns the
        /// matched device, or null when none matches, in which case nothing is written.
        /// </summary>
        [OperationContract]
        public DeviceDO UpdateDevice(DeviceUserInputFieldsDTO newValues)
        {
            DataAccessor accessor = new DataAccessor();
            //validation
            DeviceDO uniqueSerialNoDO =
                accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => (c.SerialID == newValues.SerialNumber)                                
                        && (c.DeviceModelPKID == (newValues.ModelPKID as long?))
                    ).FirstOrDefault<DeviceDO>();
            if (uniqueSerialNoDO != null)
            {
                // The old values are captured before the matched device is modified.
                DeviceUserInputFieldsDTO oldValues = new DeviceUserInputFieldsDTO(uniqueSerialNoDO);

                uniqueSerialNoDO.Name = newValues.Name;
                // A null ComputerName keeps the stored value, whereas Name is always overwritten.
                if (newValues.ComputerName != null)
                {
                    uniqueSerialNoDO.ComputerName = newValues.ComputerName;
                }
                uniqueSerialNoDO.LocationPKID = newValues.LocationPKID as Int64?;
                _ProcessDeviceLocationHierarchy(uniqueSerialNoDO);

                // Setting Active to true reactivates a device that had been deactivated, so
                // importing it again brings it back.
                uniqueSerialNoDO.Active = true;
                uniqueSerialNoDO.SetState(DOState.Dirty, true);
                accessor.SaveChanges(uniqueSerialNoDO);
                accessor.Dispose();

                UserManager userMgr = new UserManager();
                string currentLoginUser = userMgr.GetCurrentLoginUserID();
                // A null login ID becomes an empty string before it is passed to the audit.
                currentLoginUser = string.IsNullOrEmpty(currentLoginUser) 
                                    ? string.Empty : currentLoginUser;

                // The caller's DTO is audited as the new values without being reloaded from the
                // store. The value true marks the change as imported.
                _UpdateDevicePostProcess(oldValues, newValues, uniqueSerialNoDO.ID, 
                                         true, currentLoginUser);
            }
            return uniqueSerialNoDO;
        }

        private void _UpdateDevicePostProcess(DeviceUserInputFieldsDTO oldValues,
                                    DeviceUserInputFieldsDTO newValues, long devicePKID,
                                    bool imported, string currentUser)
        {
            //audit the modification.
            DeviceAuditTrailMgr auditMgr = new DeviceAuditTrailMgr();
            // The audit runs first, before the cache and listeners learn of the change.
            auditMgr.AuditUpdateDevice(oldValues, newValues, devicePKID, currentUser, imported);

            // The shared device cache is reloaded before the event is raised, so handlers that
            // read the cache see the update.
            DeviceDataCache.GetInstance(0).Reload();
            _FireOnDeviceChangeEvent();

            ChangeDeviceEvent deviceEvent = new ChangeDeviceEvent();
            deviceEvent.DevicePKID = devicePKID;

            // The published event carries only the device's PKID; receivers have to look up the
            // details themselves.
            new CommunicatorEventReceiver().PublishEvent(deviceEvent,
                CommunicatorConfigFiles.Event,
                CommunicatorConfigFiles.Command,
                CommunicatorConfigFiles.Config);
        }

        /// <summary>
        /// Only active devices whose InProduction equals "Y" are returned. A null InProduction is
        /// excluded here, although SetDevicesStartupStates treats null as in production.
        /// </summary>
        public static List<DeviceDO> FindDevicesByModelName(string deviceModelName)
        {
            var devices = DataAccessor
                            .GetInstance()
                            .LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                            .Where(c => c.DeviceModel.Name == deviceModelName
                                    && c.Active == true
                                    && c.InProduction == "Y"
                            );
            return devices.ToList<DeviceDO>();
        }

        public static DeviceDO FindDeviceBySerialNo(string deviceSerialNo, string deviceModelName)
        {
            // Location and DeviceModel are eagerly included so the returned device carries them
            // even after the using block disposes the accessor.
            using (DataAccessor accessor = DataAccessor.GetInstance())
            {
                DeviceDO device =
                    accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                        .Include("Location")
                        .Include("DeviceModel")
                        .Where(c => (c.DeviceModel.Name == deviceModelName) && 
                                    (c.SerialID == deviceSerialNo)
                        ).FirstOrDefault<DeviceDO>();
                return device;
            }
        }

        /// <summary>
        /// Find the DeviceDO for the given ID. Returns null if not found.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns>The matching DeviceDO, or null.</returns>
        public static DeviceDO FindDeviceByID(long deviceID)
        {
            // Returns null when no device has this ID.
            DeviceDO device =
                DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.ID == deviceID).FirstOrDefault<DeviceDO>();
            return device;
        }

        /// <summary>
        /// Retrieves the first DeviceModel entity that matches the name provided
        /// </summary>
        /// <param name="name">The name of the DeviceModel entity to retrieve.</param>
        /// <returns>DeviceModel entity</returns>
        public static DeviceModelDO FindDeviceModelByName(string name)
        {
            DeviceModelDO deviceModel = null;
            IQueryable<DeviceModelDO> list = DataAccessor
                .GetInstance()
                .LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name == name);
            // Count and First each run the query, so a name with no match gives null rather than
            // an exception.
            if (list.Count<DeviceModelDO>() > 0)
            {
                deviceModel = list.First<DeviceModelDO>();
            }
            return deviceModel;
        }

        /// <summary>
        /// Special method to be called on startup. This will set the connection state of 
        /// devices in their initial states.
        /// </summary>
        public void SetDevicesStartupStates()
        {
            DataAccessor accessor = new DataAccessor();

            // Loads every device, including inactive ones, so each device gets a startup state.
            List<DeviceDO> deviceCache =
                accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                        .ToList<DeviceDO>();

            foreach (DeviceDO device in deviceCache)
            {
                // A null InProduction counts as in production; any other value, for example "N",
                // goes to the "In Repair" branch.
                if ((device.InProduction == null) || (device.InProduction == "Y"))
                {
                    // Managed devices start as Disconnected until they report in. Devices whose
                    // model is unmanaged or has Managed unset are shown as Connected with status
                    // "Unmanaged".
                    if (device.DeviceModel.Managed != null && 
                        device.DeviceModel.Managed.GetValueOrDefault() && 
                        device.DeviceModel.Managed.HasValue)
                    {
                        device.Connected = (byte)ConnectionStatus.Disconnected;
                        device.WorkStatus = "Disconnected";
                    }
                    else
                    {
                        device.Connected = (byte)ConnectionStatus.Connected;
                        device.WorkStatus = "Unmanaged";
                    }
                }
                else
                {
                    // Devices out of production are set to Disconnected regardless of whether
                    // their model is managed.
                    device.Connected = (byte)ConnectionStatus.Disconnected;
                    device.WorkStatus = "In Repair";
                }

                // Each device is saved and the change event is raised inside the loop, so
                // listeners are notified once per device rather than once at the end.
                device.SetState(DOState.Dirty, true);
                accessor.SaveChanges(device);
                _FireOnDeviceChangeEvent();
            }
        }

        /// <summary>
        /// Sets the device connection status to the input; fires OnDeviceChange.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="status"></param>
        public void SetDeviceConnectionStatus(long deviceID, byte? status)
        {
            DataAccessor accessor = new DataAccessor();

            DeviceDO device =
                accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.ID == deviceID).FirstOrDefault<DeviceDO>();

            // An unknown ID is ignored, so no save and no event happen for it.
            if (device != null)
            {
                // The raw status byte is stored as given, including null.
                device.Connected = status;
                device.SetState(DOState.Dirty, true);

                accessor.SaveChanges(device);

                // The fallback name is used only in the log message; the stored device is not
                // changed.
                string computerName = (string.IsNullOrEmpty(device.ComputerName) ? "Unknown computer name" : device.ComputerName);
                // The byte status is translated to a ConnectionStatus only so the log line is
                // readable.
                ConnectionStatus state = _translateConnectionStatus(status);
                TraceLog.LogInfo("DeviceManager",
                    "<<<<<< SetDeviceConnectionStatus() DB Save:" + state.ToString() + " for device at  " + computerName + " >>>>>>");
                // The event is raised after the save and the log entry, so handlers see the stored
                // status.
                _FireOnDeviceChangeEvent();
            }
        }
        #endregion
    }
}
