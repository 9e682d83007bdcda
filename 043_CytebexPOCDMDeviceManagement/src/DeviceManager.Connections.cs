/*
 * Answers device queries for the device manager. It finds the devices of a model that sit under a
 * facility, lists active devices by whether they are managed and connected, and turns each
 * device's stored connection byte into a ConnectionStatus. It also builds an unsaved,
 * auto-registered device record for a remote address and finds the latest download time for a
 * connector type. Each method opens its own DataAccessor and queries through LoadQuery. The
 * managed-disconnected list loads each device again by ID through _getDeviceConnectionStatus,
 * which uses _translateConnectionStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        #region IDeviceMgr Members

        /// <summary>
        /// Finds devices at two depths under the facility. The first query matches devices whose
        /// location's parent has the facility name, the second those whose location's grandparent
        /// has it. The two lists are joined with the direct-child matches first.
        /// </summary>
        public List<DeviceDO> GetDevices4DE(string devModelName, string facilityName)
        {
            var da = new DataAccessor();
            var _devices = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.Name == devModelName && c.Location.LocationParent.Name == facilityName).ToList();
            var _devicesneak = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.Name == devModelName && c.Location.LocationParent.LocationParent.Name == facilityName).ToList();

            var mergeResult = _devices.Concat(_devicesneak);
            return mergeResult.ToList();
        }

        /// <summary>
        /// Works the same as the name-based overload, but matches the model and the parent or
        /// grandparent location by primary key.
        /// </summary>
        public List<DeviceDO> GetDevices4DE(long deviceModelPKID, long facilityLocPKID)
        {
            var da = new DataAccessor();
            var _devices = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.ID == deviceModelPKID && c.Location.LocationParent.ID == facilityLocPKID).ToList();
            var _devicesneak = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.ID == deviceModelPKID && c.Location.LocationParent.LocationParent.ID == facilityLocPKID).ToList();

            var mergeResult = _devices.Concat(_devicesneak);
            return mergeResult.ToList();
        }

        public List<DeviceDO> GetAlertCountManagedDisconnected()
        {
            return _GetAlertCountManagedDisconnected();
        }

        public List<DeviceDO> GetAlertCountUnManagedDisconnected()
        {
            return _GetAlertCountUnManagedDisconnected();
        }

        private List<DeviceDO> _GetAlertCountManagedDisconnected()
        {
            var devList = new List<DeviceDO>();
            var da = new DataAccessor();
            // Only active devices of managed models count. Each device's status is looked up again
            // by ID, so this runs one extra query per device. Both Disconnected and NotConnected
            // put the device on the list.
            var _devices = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.Managed == true && c.Active == true);
            foreach (var dev in _devices)
            {
                if (dev != null)
                {
                    var css = _getDeviceConnectionStatus(dev.ID);
                    if (css != ConnectionStatus.Connected)
                    {
                        devList.Add(dev);
                    }
                }
            }
            return devList;
        }

        private List<DeviceDO> _GetAlertCountUnManagedDisconnected()
        {
            var devList = new List<DeviceDO>();
            var da = new DataAccessor();
            // Unlike the managed list, connection status is never checked here: every active
            // device of an unmanaged model is returned.
            var _devices = da.LoadQuery<DeviceDO>().Where(c => c.DeviceModel.Managed == false && c.Active == true);
            foreach (var dev in _devices)
            {
                if (dev != null)
                {
                    devList.Add(dev);
                }
            }
            return devList;
        }

        public static ConnectionStatus GetDeviceConnectionStatus(long deviceID)
        {
            return _getDeviceConnectionStatus(deviceID);

        }

        /// <summary>
        /// Returns NotConnected when no device has the given ID, as well as when the stored value
        /// is null.
        /// </summary>
        public static ConnectionStatus _getDeviceConnectionStatus(long deviceID)
        {
            var connStatus = ConnectionStatus.NotConnected;
            var da = new DataAccessor();
            var device = da.LoadQuery<DeviceDO>().Where(c => c.ID == deviceID).FirstOrDefault();
            if (device != null)
            {
                connStatus = _translateConnectionStatus(device.Connected);
            }

            return connStatus;
        }

        /// <summary>
        /// Only null maps to NotConnected. A byte equal to Connected's numeric value gives
        /// Connected, and any other byte, even one equal to NotConnected's value, gives
        /// Disconnected.
        /// </summary>
        private static ConnectionStatus _translateConnectionStatus(byte? connected)
        {
            if (connected == null) return ConnectionStatus.NotConnected;
            if ((int)connected == (int)ConnectionStatus.Connected) return ConnectionStatus.Connected;
            return ConnectionStatus.Disconnected;
        }

        public DeviceDO GetSelfRegisteredTemporaryDevice(string remoteIP)
        {
            using (var da = new DataAccessor())
            {
                // First throws if no model with this name exists, so the method fails instead of
                // returning null.
                DeviceModelDO deviceModel = da.LoadQuery<DeviceModelDO>().Where(c => c.Name == "IVIS-Hem").First();
                // The implementation to create is chosen by the model's Type. For example, Type
                // "X" gives "DM.XDevice".
                string assemblyName = "DM." + deviceModel.Type + "Device";
                IDevice devicemgr = (IDevice)CommonObjectFactory.CreateObject(assemblyName);
                DeviceDO newDevice = devicemgr.CreateDO();


                newDevice.Name = "?";
                newDevice.Description = "Auto Registered";
                // The serial carries the remote IP, so each address gets its own temporary serial.
                newDevice.SerialID = "IVIS-HEM-TEMPORARY_" + remoteIP;
                newDevice.ConnectivityType = devicemgr.GetConnectivityType();
                newDevice.ConnectorType = "DMtoDevContinuousConnector";
                newDevice.Port = "9201";
                newDevice.ComputerName = remoteIP;

                long locationUnAssigned = 2;
                // The location with ID 2 is used as the unassigned one. First throws if it is
                // missing.
                LocationDO location = da.LoadQuery<LocationDO>().Where(c => c.ID == locationUnAssigned).First();
                newDevice.Location = location;



                newDevice.DeviceModel = deviceModel;
                // This sets Managed on the loaded model object that the new device now references,
                // not on a copy.
                newDevice.DeviceModel.Managed = true;
                newDevice.CreateTime = DateTime.Now;
                newDevice.SequenceNum = Guid.NewGuid();
                // The device is marked New and returned to the caller; this method makes no save
                // call.
                newDevice.SetState(DOState.New, true);

                newDevice.SWVersion = string.Empty;
                newDevice.HWVersion = string.Empty;

                return newDevice;
            }
        }


        [OperationContract]
        public DateTime? GetiStatLastDownloadtime(string connectorType)
        {
            DateTime? lgeDateTime = null;
            var da = new DataAccessor();
            var devices = da.LoadQuery<DeviceDO>().Where(c => c.ConnectorType == connectorType).ToList();
            // The count check guards the First call below, which would throw on an empty result.
            if (devices.Count > 0)
            {
                // The matching devices are queried again, ordered newest LastDownloadTime first.
                // The offset is dropped when the local DateTime part is taken.
                var device = da.LoadQuery<DeviceDO>().Where(c => c.ConnectorType == connectorType).OrderByDescending(t => t.LastDownloadTime).First();
                if (device != null && device.LastDownloadTime != null)
                    lgeDateTime = device.LastDownloadTime.Value.DateTime;
            }

            return lgeDateTime;
        }
        #endregion
    }
}
