#region Namespaces

using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.Objects;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Threading.Tasks;

#endregion

namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        #region NewDevice
        /// <summary>
        /// Set attributes for new device.
        /// </summary>
        /// <param name="newDeviceDO"></param>
        /// <returns></returns>
        [OperationContract]
        public DeviceDO SetNewDeviceAttrib(DeviceDO newDeviceDO, DataAccessor da)
        {
            // FirstOrDefault leaves Location null if no location named Unassigned exists.
            newDeviceDO.Location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").FirstOrDefault();
            newDeviceDO.CreateTime = DateTime.Now;
            newDeviceDO.LastDownloadTime = DateTime.Now;
            newDeviceDO.OperationStartDate = DateTime.Now;
            newDeviceDO.SequenceNum = Guid.NewGuid();
            newDeviceDO.WorkStatus = "Disconnected";
            newDeviceDO.Port = "9201";
            newDeviceDO.Confirmed = true;
            newDeviceDO.DeviceRunHour = 0;
            newDeviceDO.ConditionStatus = "NEW";
            newDeviceDO.DeviceTestCount = 0;
            newDeviceDO.Connected = 0;
            // DeviceModel must already be set, or this line and the description line both throw.
            newDeviceDO.DeviceModel.Managed = true;
            newDeviceDO.InProduction = "Y";
            newDeviceDO.Confirmed = true;
            newDeviceDO.Description = newDeviceDO.DeviceModel.Name + " (Auto-Registered)";
            return newDeviceDO;
        }

        /// <summary>
        /// Create Device
        /// </summary>
        /// <param name="deviceDO">an instance of DeviceDO mapping to Device model entity</param>
        /// <param name="currentUser">Current user login name</param>
        /// <param name="validationMsg"></param>
        /// <param name="success"></param>
        /// <returns>an instance of DeviceDO mapping to Device model entity</returns>
        [OperationContract]
        public DeviceDO CreateDevice(DeviceDO deviceDO, string currentUser, out bool success, out string validationMsg, bool Confirmed = false)
        {
            var da = new DataAccessor();
            success = true;
            validationMsg = string.Empty;

            DeviceDO actDevice = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.SerialID == deviceDO.SerialID).FirstOrDefault();
            if (actDevice != null)
            {
                if (!actDevice.Active)
                {
                    // A known serial number that is inactive is reactivated at the requested
                    // location, not inserted again. This returns early with success still true and
                    // skips the duplicate computer-name check.
                    return ActivateDevice(actDevice, deviceDO.Location.ID);
                }
                // An active device with the same serial is a conflict. The existing record is
                // returned, so callers must check success, not just whether the result is null.
                success = false;
                validationMsg = LabelMgr.GetParameterizedLabel("Msg_ConflictExistingDeviceSerialNo_1", deviceDO.SerialID);
                return actDevice;
            }

            DeviceDO dupComputerDevice = _ValidatedeviceModel4iSTATDLDR(deviceDO);


            // The lookup always runs, but a match only blocks creation when the incoming model is
            // i-STATDL. Other models may share a computer name with an i-STATDL record.
            if (dupComputerDevice != null && deviceDO.DeviceModel.Name == "i-STATDL")
            {
                success = false;
                validationMsg = LabelMgr.GetParameterizedLabel("Msg_ValidateDuplicatedComputerName_1", deviceDO.ComputerName);               
                return dupComputerDevice;
            }

            // First() throws if no model has this name, so the caller must send the name of a
            // model that exists. The model is reloaded so the new device refers to the stored
            // entity, not the one the client supplied.
            DeviceModelDO deviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == deviceDO.DeviceModel.Name).First();
            string deviceTypeName = "DM." + deviceModel.Type + "Device"; // Note this uses [DM. name space] indicating the device namespace from DM
            var newDeviceDO = new DeviceDO();

            if (deviceDO.DeviceModel.Name == "i-STATDL")
            {
                // An i-STATDL record with a blank or whitespace name falls back to its computer
                // name, so it always gets a display name. Other models keep the name as given,
                // even if empty.
                if (String.IsNullOrWhiteSpace(deviceDO.Name))
                    newDeviceDO.Name = deviceDO.ComputerName;
                else
                    newDeviceDO.Name = deviceDO.Name;
            }
            else
            {
                newDeviceDO.Name = deviceDO.Name;
            }
            newDeviceDO.Description = deviceDO.Description;
            newDeviceDO.SerialID = deviceDO.SerialID;
            newDeviceDO.ConnectorType = deviceDO.ConnectorType;
            newDeviceDO.ConnectivityType = deviceDO.ConnectivityType;
            newDeviceDO.Port = deviceDO.Port;
            newDeviceDO.DeviceModel = deviceModel;
            newDeviceDO.DeviceModelPKID = deviceModel.ID;
            newDeviceDO.ComputerName = deviceDO.ComputerName;

            // First() throws when the location ID does not exist. deviceDO.Location must not be
            // null, or this line, and line 76 on reactivation, will fail.
            LocationDO deviceLocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deviceDO.Location.ID).First();
            newDeviceDO.LocationPKID = deviceLocation.ID;
            newDeviceDO.Location = deviceLocation;
            newDeviceDO.CreateTime = DateTime.Now;           
            newDeviceDO.SequenceNum = Guid.NewGuid();
            // SetState(Created) marks the entity for insert; SaveChanges below assigns
            // newDeviceDO.ID, which the audit and the AddDeviceEvent in _CreateDevicePostProcess
            // both need, so post-processing must stay after the save.
            newDeviceDO.SetState(DOState.Created, true);

            newDeviceDO.SWVersion = deviceDO.SWVersion;
            newDeviceDO.HWVersion = deviceDO.HWVersion;
            newDeviceDO.InProduction = deviceDO.InProduction;
            newDeviceDO.Active = true;
            newDeviceDO.ReportingType = deviceDO.ReportingType; 

            if (deviceDO.DeviceModel.Name == "i-STATDL")
            {
                // Set bogus date to allow reports on newly added iSTATDLDeviceRecords to appear at top of device list screen
                newDeviceDO.LastDownloadTime = DeviceConstants.iSTATDLDR_LastdownloadFutureTime;
            }

            // Managed.Value throws if the model's Managed flag is null. Unmanaged devices are
            // marked connected, since there is no live link to track.
            if (!newDeviceDO.DeviceModel.Managed.Value)
            {
                newDeviceDO.Connected = 1;
                newDeviceDO.WorkStatus = "Unmanaged";

                TraceLog.LogInfo("reminder", "Check this for i-STAT and unmanaged devices");
            }

            if (Confirmed)
            {
                newDeviceDO.LastDownloadTime = DateTime.Now;
                newDeviceDO.Confirmed = true;
            }

            ///
            /// Jira - DM2013-433 
            /// Jira - DM2013-7900
            /// Update all existing hierarchical ID breadcrumbs.
            /// Create redundant/cascade FKs to Department and Facility records.
            ///
            _ProcessDeviceLocationHierarchy(newDeviceDO);

            da.SaveChanges(newDeviceDO);
            da.Dispose();
            // Post-processing runs only after the save has committed and the accessor is disposed.
            // If SaveChanges throws, nothing is audited or published. The last argument is false
            // because this path is not an import.
            _CreateDevicePostProcess(new DeviceUserInputFieldsDTO(newDeviceDO), newDeviceDO.ID, currentUser, false);
            return newDeviceDO;
        }

        /// <summary>
        /// create device
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [OperationContract]
        public DeviceDO CreateDevice(DeviceUserInputFieldsDTO dto)
        {
            DataAccessor da = new DataAccessor();
            // First() throws for an unknown model ID.
            DeviceModelDO deviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == dto.ModelPKID).First();
            string deviceTypeName = "DM." + deviceModel.Type + "Device"; // Note this uses [DM. name space] 

            IDevice deviceComponent = null;
            DeviceDO deviceDO = new DeviceDO();

            // Only i-STAT models get a device object from the type-specific component, with its
            // connectivity type. Other models use a plain DeviceDO without a connectivity type.
            if (deviceModel.Type == "i-STAT")
            {
                deviceComponent = (IDevice)CommonObjectFactory.CreateObject(deviceTypeName);
                deviceDO = deviceComponent.CreateDO();
                deviceDO.ConnectivityType = deviceComponent.GetConnectivityType();
            }

            deviceDO.DeviceModelPKID = dto.ModelPKID;

            if (deviceModel.Name == "i-STATDL")
            {
                deviceDO.Name = dto.ComputerName;
            }
            else
            {
                deviceDO.Name = dto.Name;
            }

            deviceDO.SerialID = dto.SerialNumber;
            deviceDO.ComputerName = dto.ComputerName;

            deviceDO.LocationPKID = dto.LocationPKID;
            deviceDO.InProduction = "Y";
            deviceDO.Active = true;

            deviceDO.CreateTime = DateTime.Now;           
            deviceDO.SetState(DOState.Created, true);

            // Glucose models always get the factory-default config profile for their model. If
            // there is none, ConfigProfile stays null.
            if ("CytebexGlu" == deviceModel.DeviceType.Name || "ACCU-CHEK2" == deviceModel.DeviceType.Name)
            {
                // hard coded the config profile to the factory one for glucose metering devices
                deviceDO.ConfigProfile = da.LoadQuery<ConfigProfileDO>(MergeOption.OverwriteChanges).Where(x => x.DeviceModel.ID == deviceModel.ID && x.IsFactoryDefault == true).FirstOrDefault();
            }

            ///
            /// Jira - DM2013-433 
            /// Jira - DM2013-7900
            /// Update all existing hierarchical ID breadcrumbs.
            /// Create redundant/cascade FKs to Department and Facility records.
            ///
            _ProcessDeviceLocationHierarchy(deviceDO);

            da.SaveChanges(deviceDO);
            da.Dispose();

            var userMgr = new UserManager();
            // This path takes the audited user from the current login, not from a parameter, and
            // passes imported = true.
            string userID = userMgr.GetCurrentLoginUserID();
            _CreateDevicePostProcess(dto, deviceDO.ID, userID, true);
            return deviceDO;
        }
        #endregion

        /// <summary>
        /// Useful for Formative Reviews:
        /// Updates all existing device records with their correct hierarchical ID breadcrumbs, using
        /// the reference record defined by the location that is passed in.
        /// </summary>
        /// <param name="device"></param>
        public void _ProcessDeviceLocationHierarchy(DeviceDO device)
        {
            #region Hierarchy Initialization Flow

            // LocationPKID must have a value; .Value throws on null. Both create paths set it
            // before this call.
            LocationIDSet ids = LocationMgr.GetLocationIDSet(device.LocationPKID.Value);

            device.FacilityPKID = ids.FacilityuPKID;
            // A zero DeptPKID means the location has no department. In that case the device's
            // existing DeptPKID is left as it was, not set to zero.
            if (ids.DeptPKID != 0)
                device.DeptPKID = ids.DeptPKID;

            #endregion
        }

        #region Private helper methods for createdevice

        /// <summary>
        /// Post process to be done after firing the creation.
        /// Post process includes, but not limited to: REFRESH, AUDIT, NOTIFICATION, PLUGIN...
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="devicePKID"></param>
        /// <param name="currentUser"></param>
        /// <param name="imported"></param>
        private void _CreateDevicePostProcess(DeviceUserInputFieldsDTO dto, long devicePKID, string currentUser, bool imported)
        {
            // audit creation of device (must do after creation committed to get PKID)
            var audit = new DeviceAuditTrailMgr();
            // The audit is written first and synchronously, so a failure here stops both the
            // change event and the AddDeviceEvent.
            audit.AuditCreateDevice(dto, devicePKID, currentUser, imported);

            _FireOnDeviceChangeEvent();

            //Fire an AddDeviceEvent (for use by AP)
            Task.Factory.StartNew(() =>
            {
                var eventReceiver = new CommunicatorEventReceiver();
                eventReceiver.PublishEvent(new AddDeviceEvent {DevicePKID = devicePKID}, CommunicatorConfigFiles.Event,
                    CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
            });
        }

        private DeviceDO _ValidatedeviceModel4iSTATDLDR(DeviceDO deviceDO)
        {
            DataAccessor da = new DataAccessor();

            // Any i-STATDL record with the same computer name counts as a duplicate, whether it is
            // active or inactive. This is unlike the serial check, which reactivates inactive
            // devices.
            var dupDevice = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(
                c => c.DeviceModel.Name == "i-STATDL" && c.ComputerName == deviceDO.ComputerName).FirstOrDefault();

            return dupDevice;
        }
        #endregion        

        #region Perform Upload
        /// <summary>
        /// Publish PerformUpload command
        /// </summary>
        /// <param name="deviceDO"></param>
        /// <param name="uploadCommandType"></param>
        /// <param name="uploadMode"></param>
        public void PerformDeviceUploadCommand(DeviceDO deviceDO, UploadCommandType uploadCommandType, UploadMode uploadMode)
        {
            // Create command
            var performDeviceUploadCommand = new PerformDeviceUploadCommand
            {
                CommandType = uploadCommandType,
                Mode = uploadMode,
                DeviceID = deviceDO.ID,
            };

            var eventReceiver = new CommunicatorEventReceiver();
            eventReceiver.PublishCommand(performDeviceUploadCommand, CommunicatorConfigFiles.Event,
                CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);

            _LogInfo("Publishing PerformDeviceUploadCommand for Connectivity ...");
        }
        #endregion
 
        #region Delete Device
        /// <summary>
        /// Delete device
        /// </summary>
        /// <param name="deviceID">ID of device to be deleted.</param>
        /// <returns>deviceID of device</returns>
        [OperationContract]
        public long DeleteDevicebyID(long deviceID)
        {
            // Get device using device ID
            var da = new DataAccessor();
            DeviceDO deviceDO =
                da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).First();
            // The audit's fields are read while the device is in the context, where its model and
            // location load on first use.
            var auditFields = new DeviceUserInputFieldsDTO(deviceDO);
            // Set Active flag to false; the row stays, retired, for the records it stored
            deviceDO.Active = false;
            deviceDO.SetState(DOState.Updated, true);

            // Save changes
            da.SaveChanges(deviceDO);

            _FireOnDeviceChangeEvent();

            // broadcast that device has been deleted to application tier so that other
            // listening components can see are updated as needed.            
            var eventReceiver = new CommunicatorEventReceiver();
            // SerialID is read after the save; the loaded entity still holds it, so listeners get
            // the serial of the retired device.
            eventReceiver.PublishEvent(new DeleteDeviceEvent
            {
                DevicePKID = deviceID,
                SerialNumber = deviceDO.SerialID
            },
            CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command,
            CommunicatorConfigFiles.Config);

            // DataAccess Audit Trail
            var userMgr = new UserManager();
            string userID = userMgr.GetCurrentLoginUserID();
            DeviceAuditTrailMgr audit = new DeviceAuditTrailMgr();
            // The audit of the delete comes last, after the save and the broadcasts, so if
            // auditing fails, the device is already retired and listeners have already been told.
            audit.AuditDeleteDevice(auditFields, deviceDO.ID, userID);       

            // Return deviceID
            return deviceID;
        }
        #endregion

    }
}
