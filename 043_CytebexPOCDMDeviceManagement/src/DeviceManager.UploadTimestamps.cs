/*
 * This part of DeviceManager stores per-device timestamps and resolves devices by serial number.
 * Each method opens its own DataAccessor and loads the device with OverwriteChanges, so the entity
 * reflects the stored values. It then changes fields, marks the entity Updated and saves it.
 * GetDeviceInfo returns an existing device's identifiers. If no device matches the serial, it
 * first creates one under the default user and returns that device's identifiers.
 */
using System;
using System.Linq;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Web;
using System.ServiceModel;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        public void UpdateDeviceUploadTimeStampInfo(DeviceContextDTO deviceContext, String uploadTopicName)
        {
            DataAccessor da = new DataAccessor();
            // The lookup uses the device ID from the context. If no row matches, the method
            // returns without saving anything.
            var deviceDO = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == deviceContext.Device.ID);

            if (deviceDO != null)
            {
                // The topic string is compared with the enum member names, and each topic copies
                // one timestamp from deviceContext.Status. For example, "Operators" copies
                // OperatorUpdateDTT. A topic that matches none of them still reaches SetState and
                // SaveChanges, but with no field altered.
                if (uploadTopicName == UploadElementName.Patients.ToString())
                {
                    deviceDO.PatientUpdateTime = deviceContext.Status.PatientUpdateDTT;
                }
                else if (uploadTopicName == UploadElementName.Operators.ToString())
                {
                    deviceDO.OperatorUpdateTime = deviceContext.Status.OperatorUpdateDTT;
                }
                else if (uploadTopicName == UploadElementName.LotList.ToString())
                {
                    deviceDO.LotListUpdateTime = deviceContext.Status.ReagentLotListUpdateDTT;
                }
                else if (uploadTopicName == UploadElementName.MeterCannedComments.ToString())
                {
                    deviceDO.MeterCannedCommentUpdateTime = deviceContext.Status.MeterCannedCommentListUpdateDTT;
                }
                else if (uploadTopicName == UploadElementName.MeterConfig.ToString())
                {
                    deviceDO.MeterConfigUpdateTime = deviceContext.Status.MeterConfigListUpdateDTT;
                }

                deviceDO.SetState(DOState.Updated);

                da.SaveChanges(deviceDO);
            }

        }

        public void UpdateDevicelastdownloadtime(DeviceContextDTO deviceContext, DateTimeOffset lastDownloadtime)
        {
            DataAccessor da = new DataAccessor();
            // Same load pattern as above, keyed by the context's device ID.
            var deviceDO = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == deviceContext.Device.ID);

            if (deviceDO != null)
            {
                // Only LastDownloadTime changes, and the value is stored exactly as given,
                // including its offset.
                deviceDO.LastDownloadTime = lastDownloadtime; 
                deviceDO.SetState(DOState.Updated);

                da.SaveChanges(deviceDO);
            }

        }

        /// <summary>
        /// Return device info based on SerialNumber
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="devModel"></param>
        public DeviceInputDTO GetDeviceInfo(string sn, string devModel)
        {
            DataAccessor da = new DataAccessor();

            // The match is on serial number alone. devModel is not used to filter, and only the
            // first match is taken.
            var deviceDO = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.SerialID == sn);
            if (deviceDO != null)
            {
                // The DTO copies the model name, serial, name and the model, location, department
                // and facility keys of the stored device.
                return new DeviceInputDTO(deviceDO.DeviceModel.Name, deviceDO.SerialID) { DeviceName = deviceDO.Name, ID = deviceDO.ID, DeviceModelPKID = deviceDO.DeviceModel.ID, LocationPKID = deviceDO.LocationPKID, DeptPKID = deviceDO.DeptPKID, FacilityPKID = deviceDO.FacilityPKID };
            }
            else
            {
                // create a device
                DeviceDO device = new DeviceDO();
                // A new device starts with the serial given and the placeholder name "-". Its
                // model is resolved from devModel by name, and SetNewDeviceAttrib fills in the
                // remaining attributes before creation.
                device.SerialID = sn;
                device.Name = "-";
                device.DeviceModel = DeviceManager.FindDeviceModelByName(devModel);
                device = this.SetNewDeviceAttrib(device, da);

                bool bDupName = true;
                string UptInstName = string.Empty;
                string curUsr = DeviceContext.DEFAULT_USER;
                // Creation runs as DeviceContext.DEFAULT_USER with the final argument true. A null
                // result falls through to the null return below.
                DeviceDO newDevice = this.CreateDevice(device, curUsr, out bDupName, out UptInstName, true);
                if (newDevice != null)
                {
                    return new DeviceInputDTO(newDevice.DeviceModel.Name, newDevice.SerialID) { DeviceName = newDevice.Name, ID = newDevice.ID, DeviceModelPKID = newDevice.DeviceModel.ID, LocationPKID = newDevice.LocationPKID, DeptPKID = newDevice.DeptPKID, FacilityPKID = newDevice.FacilityPKID };
                }
            }
            // This is reached only when CreateDevice returned null.
            return null;
        }

    }
}
