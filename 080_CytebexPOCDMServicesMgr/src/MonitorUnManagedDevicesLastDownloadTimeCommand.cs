/*
 * Checks every device whose model is unmanaged for a last download older than a threshold in hours
 * (24 by default). A device past it gets a DEVICE_NO_DOWNLOADING alert, or keeps the one it has. A
 * device within it has any such alert copied to alert history and then deleted. Every query goes
 * through one shared, lazily created DataAccessor with MergeOption.OverwriteChanges, so loaded
 * rows reflect the store. The class is also its own factory: MakeCommand returns a new instance
 * only when the first argument parses as an int.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ServicesMgr
{
    public class MonitorUnManagedDevicesLastDownloadTimeCommand : ICommand, ICommandFactory
    {
        /// <summary>
        /// Shared by all instances; created under double-checked locking in GetDataAccessor, with
        /// volatile so a thread checking outside the lock sees the assigned reference.
        /// </summary>
        private static volatile DataAccessor _dataAccessor = null;
        private static object _lockDataAccessor = new object();

        // 24 Hours
        private const int DEFAULT_THRESHOLD_ELAPSED_HRS = 24;
        /// <summary>
        /// Set to the 24-hour default in the constructor; nothing else here changes it.
        /// </summary>
        private int THRESHOLD_ELASPED_HRS;

        public MonitorUnManagedDevicesLastDownloadTimeCommand()
        {
            THRESHOLD_ELASPED_HRS = DEFAULT_THRESHOLD_ELAPSED_HRS;
        }

        private static DataAccessor GetDataAccessor()
        {
            if (_dataAccessor == null)
            {
                // The second null check stops two threads that both passed the first check from
                // each creating an accessor.
                lock (_lockDataAccessor)
                {
                    if (_dataAccessor == null)
                    {
                        _dataAccessor = new DataAccessor();
                    }
                }
            }

            return _dataAccessor;
        }


        /// <summary>
        /// Finds the first alert whose device ID matches and whose DMAlert name equals the enum
        /// name; when there is none, deviceAlertDO is null and the result is false.
        /// </summary>
        private bool HasExistingDeviceAlert(DeviceDO deviceDO, AlertTypes alertType,
                                            out DeviceAlertDO deviceAlertDO)
        {
            DataAccessor dataAccessor = GetDataAccessor();
            string sAlertType = alertType.ToString();

            var deviceAlert = (from d in
                                   dataAccessor.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                               where d.Device.ID == deviceDO.ID &&
                                     d.DMAlert.Name == sAlertType
                               select d).FirstOrDefault();

            deviceAlertDO = deviceAlert;
            if (deviceAlert != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the alert's fields into a new history row and saves it; the alert itself is left
        /// in place, and the caller deletes it afterwards.
        /// </summary>
        private void AddDeviceAlertHistory(DeviceAlertDO deviceAlertDO)
        {
            DataAccessor dataAccessor = GetDataAccessor();

            DeviceAlertHistoryDO deviceAlertHistoryDO = new DeviceAlertHistoryDO()
                {
                    Action = deviceAlertDO.Action,
                    CreateTime = deviceAlertDO.CreateTime,
                    Device = deviceAlertDO.Device,
                    DMAlert = deviceAlertDO.DMAlert,
                    StartDate = deviceAlertDO.StartDate,
                    Detail = deviceAlertDO.Detail
                };
            deviceAlertHistoryDO.SetState(DOState.New, true);
            dataAccessor.SaveChanges(deviceAlertHistoryDO);
        }

        /// <summary>
        /// Marks the alert for update and saves it without changing any of its fields here.
        /// </summary>
        private void UpdateDeviceAlertEndDate(DeviceAlertDO deviceAlertDO)
        {
            DataAccessor dataAccessor = GetDataAccessor();

            deviceAlertDO.SetState(DOState.Update, true);
            dataAccessor.SaveChanges(deviceAlertDO);
        }


        private void CreateDeviceAlert(DeviceDO deviceDO, AlertTypes alertType, string detail = "")
        {
            DataAccessor dataAccessor = GetDataAccessor();

            DateTime startDate = DateTime.Now;
            string sAlertType = alertType.ToString();
            // If no DMAlert has this name, dmAlert is null and a new alert is created without one.
            DMAlertDO dmAlert = (from a in
                                     dataAccessor.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges)
                                 where a.Name == sAlertType
                                 select a).FirstOrDefault();

            var deviceAlert = (from d in dataAccessor.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                               where d.Device.ID == deviceDO.ID &&
                                     d.DMAlert.Name == sAlertType
                               select d).FirstOrDefault();

            // An alert already open for this device and type is kept instead of being duplicated,
            // so one device gets at most one such alert from this method.
            if (deviceAlert != null)
            {
                UpdateDeviceAlertEndDate(deviceAlert);
            }
            else
            {
                // StartDate and CreateTime take the same instant; Detail defaults to an empty
                // string.
                deviceAlert = new DeviceAlertDO()
                {
                    Device = deviceDO,
                    StartDate = startDate,
                    Detail = detail,
                    Action = "SYSTEM AUTO",
                    DMAlert = dmAlert,
                    CreateTime = startDate
                };

                deviceAlert.SetState(DOState.New, true);
            }

            dataAccessor.SaveChanges(deviceAlert);
        }

        /// <summary>
        /// Loads every alert of the type and deletes each one with its own SaveChanges call.
        /// </summary>
        private void DeleteAllDeviceAlertsByType(AlertTypes alertType)
        {
            DataAccessor dataAccessor = GetDataAccessor();

            var alertTypeDeviceNoDownloading = alertType.ToString();

            List<DeviceAlertDO> allDeviceAlerts = (from d in dataAccessor.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                                                   where d.DMAlert.Name == alertTypeDeviceNoDownloading
                                                   select d).ToList();

            foreach (DeviceAlertDO deviceAlertDO in allDeviceAlerts)
            {
                deviceAlertDO.SetState(DOState.Delete, true);
                dataAccessor.SaveChanges(deviceAlertDO);
            }
        }

        private void DeleteOldDeviceAlertsByTypeAndId(AlertTypes alertType, List<long?> toBeDeletedAlertIds)
        {
            DataAccessor dataAccessor = GetDataAccessor();

            var alertTypeDeviceNoDownloading = alertType.ToString();

            // Only alerts of this type whose ID is in the list are loaded; IDs of other types are
            // ignored.
            List<DeviceAlertDO> allDeviceAlerts = (from d in dataAccessor.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                                                   where d.DMAlert.Name == alertTypeDeviceNoDownloading &&
                                                         toBeDeletedAlertIds.Contains(d.ID)
                                                   select d).ToList();

            foreach (DeviceAlertDO deviceAlertDO in allDeviceAlerts)
            {
                deviceAlertDO.SetState(DOState.Delete, true);
                dataAccessor.SaveChanges(deviceAlertDO);
            }
        }


        private bool HasLastDownloadTimeOverThresholdLimit(DeviceDO device)
        {
            // are there any Un-Managed RADs that have been setup to not download successfully over LastDownloadTime Threshold (hours) limit?
            DateTimeOffset now = DateTime.Now;

            // A null LastDownloadTime is replaced by the current time, giving a difference near
            // zero, so a device that never downloaded raises no alert.
            TimeSpan diff = now - (device.LastDownloadTime ?? DateTime.Now);
            // Strictly greater: with a 24-hour threshold, a download 30 h ago gives 30 > 24 and
            // alerts, while exactly 24 h does not. A future time gives a negative difference and
            // no alert.
            if (diff.TotalHours > this.THRESHOLD_ELASPED_HRS)
            {
                // they are... trigger alert
                return true;
            }

            return false;
        }


        /// <summary>
        /// Raises the no-downloading alert of each unmanaged device past the threshold; the alert of
        /// one that downloads again goes to its history.
        /// </summary>
        private void UpdateNoDownloadingActivityForUnManagedDevices()
        {
            DataAccessor dataAccessor = GetDataAccessor();

            List<DeviceDO> unManagedDevices = (from d in dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                               where d.DeviceModel.Managed == false
                                               select d).ToList();

            foreach (DeviceDO deviceDO in unManagedDevices)
            {
                DeviceAlertDO deviceAlertDO;
                // The threshold is checked first, so an existing alert is cleared only once the
                // device is back within the limit.
                if (HasLastDownloadTimeOverThresholdLimit(deviceDO))
                {
                    CreateDeviceAlert(deviceDO, AlertTypes.DEVICE_NO_DOWNLOADING);
                }
                else if (HasExistingDeviceAlert(deviceDO, AlertTypes.DEVICE_NO_DOWNLOADING, out deviceAlertDO))
                {
                    AddDeviceAlertHistory(deviceAlertDO);
                    // Deletion is by the alert's own ID, after the history copy has been saved, so
                    // history keeps the record.
                    DeleteOldDeviceAlertsByTypeAndId(AlertTypes.DEVICE_NO_DOWNLOADING, new List<long?> { deviceAlertDO.ID });
                }
            }
        }

        /// <summary>
        /// With both intervals at zero, ServiceMgr.Start runs this command once, at startup.
        /// </summary>
        public int IntervalMinutes
        {
            get { return 0; }
        }

        public int IntervalSeconds
        {
            get { return 0; }
        }

        public bool IsExecuteOnStartup
        {
            get { return true; }
        }

        public void Execute()
        {
            // One full pass over all unmanaged devices per call.
            this.UpdateNoDownloadingActivityForUnManagedDevices();
        }


        public string CommandName
        {
            // The runtime type name, so it matches the class name found by reflection.
            get { return this.GetType().Name; }
        }

        public string Description
        {
            get
            {
                return "Monitors Un-Managed Devices for LastDownload Time. If past the given time threshold, then, alert is raised."; 
            }
        }

        /// <summary>
        /// With no arguments, or with a first argument that is not an int such as "abc", the result
        /// is InvalidCommand. With "15" it is a new instance built by the parameterless
        /// constructor, so its threshold is 24 hours.
        /// </summary>
        public ICommand MakeCommand(string[] arguments)
        {
            int timeOffset = 15;

            // Argument length of 0 is for creating Factory list
            if (arguments.Count() == 0 || !(int.TryParse(arguments[0], out timeOffset)))
            {
                return new InvalidCommand();
            }

            return new MonitorUnManagedDevicesLastDownloadTimeCommand();
        }
    }
}
