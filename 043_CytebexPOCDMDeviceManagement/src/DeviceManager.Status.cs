/*
 * Reads and updates the status fields and simple attributes of stored devices as service
 * operations on the partial DeviceManager. Each ID-based setter follows the same sequence: create
 * a DataAccessor, load the device by ID with OverwriteChanges, change one or two fields, mark the
 * object Updated, save through that same accessor, then fire the device change event. Getters
 * return null when no device matches, and setters do nothing for an unknown ID, with no save and
 * no event. GetAlertCount counts the in-production devices in two disconnected-device queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Web;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using System.ServiceModel.Activation;
using System.Data.Objects.SqlClient;

namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        /// <summary>
        /// Load device based on device ID
        /// </summary>
        /// <param name="deviceID">Device ID</param>
        /// <returns>Device</returns>
        [OperationContract]
        public DeviceDO LoadDevicebyID(long deviceID)
        {
            // OverwriteChanges makes the query take field values from the database rather than
            // from any tracked copy, and FirstOrDefault yields null when no device has this ID.
            return new DataAccessor().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();
        }

        [OperationContract]
        public void AssignToLocation(DeviceDO device, LocationDO location)
        {
            // The caller's instance is changed and saved directly, with no reload by ID, so
            // nothing here checks that the device still exists.
            device.Location = location;
            device.SetState(DOState.Updated, true);
            new DataAccessor().SaveChanges(device);

            // Fire the device change notification event
            _FireOnDeviceChangeEvent();
        }

        [OperationContract]
        public DataStatisticsDO GetStatistics()
        {
            var statistics = new DataStatisticsDO();

            // Every device row is counted, in or out of production; the other statistics fields
            // keep their default values.
            statistics.TotalCount = new DataAccessor().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Count();

            return statistics;
        }

        [OperationContract]
        public System.Collections.Generic.List<OperationLogDO> GetOperationLogsByDeviceID(int deviceID)
        {
            // This method uses the shared GetInstance accessor instead of a new one, and it
            // matches logs through the related Device's ID, taking an int where the other methods
            // take a long.
            var operationLogs = DataAccessor.GetInstance().LoadQuery<OperationLogDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Device.ID == deviceID);
            // Newest entries come first; an unknown device gives an empty list, not null.
            return operationLogs.OrderByDescending(c => c.CreateTime).ToList();
        }

        /// <summary>
        /// Get device Alert count
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        public int GetAlertCount()
        {
            // Only devices whose InProduction flag is exactly "Y" count as alerts; devices taken
            // out of service are excluded.
            List<DeviceDO> manageddevicesList = (GetAlertCountManagedDisconnected().Where(c => c.InProduction == "Y").ToList());
            List<DeviceDO> unmanageddevicesList = (GetAlertCountUnManagedDisconnected().Where(c => c.InProduction == "Y").ToList());

            // The two lists are appended without removing duplicates, so a device returned by both
            // queries is counted twice; for example, 3 managed plus 2 unmanaged gives 5.
            List<DeviceDO> enitelist = new List<DeviceDO>();
            foreach (DeviceDO device in manageddevicesList)
            {
                enitelist.Add(device);
            }
            foreach (DeviceDO device in unmanageddevicesList)
            {
                enitelist.Add(device);
            }

            return enitelist.Count();
        }


        /// <summary>
        /// Get device operational status
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        [OperationContract]
        public String GetDeviceOperationStatus(long deviceID)
        {
            // The public operation only delegates to the private helper, which returns null when
            // the ID is not found.
            string operationStatus = _GetDeviceOperationStatus(deviceID);
            return operationStatus;
        }
        private String _GetDeviceOperationStatus(long deviceID)
        {
            string operationStatus = null;
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                operationStatus = device.OperationStatus;
            }
            return operationStatus;
        }
        

        [OperationContract]
        public void SetDeviceOperationStatus(long deviceID, string status)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                // The status string is stored as given, with no check against a set of allowed
                // values.
                device.OperationStatus = status;
                device.SetState(DOState.Updated, true);
                dataAccessor.SaveChanges(device);

                // Fire the device change notification event
                _FireOnDeviceChangeEvent();
            }
        }

        [OperationContract]
        public void SetDeviceConditionStatus(long deviceID, string status)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                // The condition status is written as given, with the same load, mark and save
                // order as the other setters.
                device.ConditionStatus = status;
                device.SetState(DOState.Updated, true);
                dataAccessor.SaveChanges(device);

                // Fire the device change notification event
                _FireOnDeviceChangeEvent();
            }
        }

        [OperationContract]
        public void SetDeviceWorkStatus(long deviceID, string status)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                // Unlike the other setters, this one logs the written value, and only after the
                // save and the change event.
                device.WorkStatus = status;
                device.SetState(DOState.Updated, true);
                dataAccessor.SaveChanges(device);

                // Fire the device change notification event
                _FireOnDeviceChangeEvent();

                // log
                _LogInfo("<<<<  SetDeviceWorkStatus() DB Write: " + status + " >>>>>");            
            }
        }

        [OperationContract]
        public void UpdateDeviceName(long deviceID, string name)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            // An unknown ID ends the call with no save and no change event.
            if (device == null)
            {
                return;
            }

            device.Name = name;
            device.SetState(DOState.Updated, true);
            dataAccessor.SaveChanges(device);

            // Fire the device change notification event
            _FireOnDeviceChangeEvent();
        }

        [OperationContract]
        public void UpdateDeviceSWversion(long deviceID, string swVersion)
        {
            DataAccessor dataAccessor = new DataAccessor();
            // Each call loads the device afresh, so only SWVersion changes; other fields keep
            // their stored values.
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device == null)
            {
                return;
            }

            // The version string is saved exactly as passed, including null or empty values.
            device.SWVersion = swVersion;
            device.SetState(DOState.Updated, true);
            dataAccessor.SaveChanges(device);

            // Fire the device change notification event
            _FireOnDeviceChangeEvent();
        }
        /// <summary>
        /// Get device in-production flag
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        [OperationContract]
        public String GetDeviceInOutService(long deviceID)
        {
            // The raw InProduction flag is returned, "Y" or "N" as written by the setter below, or
            // null when the device is missing.
            string deviceInOutServiceFlag = null;
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                deviceInOutServiceFlag = device.InProduction;
            }
            return deviceInOutServiceFlag;
        }

        [OperationContract]
        public void SetDeviceInOutService(long deviceID, bool status)
        {
            // The public operation delegates all work to the private helper.
            _SetDeviceInOutService(deviceID, status);
        }

        private void _SetDeviceInOutService(long deviceID, bool status)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            if (device != null)
            {
                // The flag is inverted: status true means taking the device out of service, so
                // InProduction becomes "N"; status false puts it back as "Y".
                device.InProduction = (status ? "N" : "Y"); 
                var deviceState = "Disconnected";
                // Only an explicit false on the model's Managed value selects "Unmanaged"; a null
                // Managed value keeps "Disconnected".
                if(device.DeviceModel.Managed != null && (bool)device.DeviceModel.Managed == false)
                {
                    deviceState = "Unmanaged";
                }
                // Example: status true sets WorkStatus to "In Repair"; status false sets
                // "Disconnected", or "Unmanaged" for an unmanaged model, replacing whatever work
                // status was stored before.
                device.WorkStatus = (status ? "In Repair" : deviceState); 
                // Both fields are changed before the single save, so InProduction and WorkStatus
                // are written together.
                device.SetState(DOState.Updated, true);
                dataAccessor.SaveChanges(device);

                // Fire the device change notification event
                _FireOnDeviceChangeEvent();

            }
        }
        
        [OperationContract]
        public void UpdateDeviceComputerName(long deviceID, string computerName)
        {
            DataAccessor dataAccessor = new DataAccessor();
            DeviceDO device = dataAccessor.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            // A missing device makes this a silent no-op, as in the other ID-based setters.
            if (device == null)
            {
                return;
            }

            // The computer name is stored as given and the change event fires only after the save.
            device.ComputerName = computerName;
            device.SetState(DOState.Updated, true);
            dataAccessor.SaveChanges(device);

            // Fire the device change notification event
            _FireOnDeviceChangeEvent();
        }
    }
}
