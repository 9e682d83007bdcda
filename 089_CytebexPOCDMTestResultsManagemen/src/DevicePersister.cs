/*
 * Builds a DeviceDO from a device DTO, resolving its model by name, lets DeviceManager fill in
 * new-device attributes using the supplied accessor, and creates the device under the "System"
 * role string, returning the created object.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class DevicePersister
    {
        public static DeviceDO Save(DragonFlyDeviceDTO dragonflyDTO, DataAccessor da)
        {
            DeviceManager deviceMgr = new DeviceManager();

            DeviceDO deviceDO = new DeviceDO();
            deviceDO.Name = dragonflyDTO.DeviceName;
            deviceDO.SerialID = dragonflyDTO.SerialID;
            deviceDO.DeviceModel = DeviceManager.FindDeviceModelByName(dragonflyDTO.ModelName);
            // The accessor is used only for this attribute step; CreateDevice receives no
            // accessor.
            deviceDO = deviceMgr.SetNewDeviceAttrib(deviceDO, da);

            bool bSuccess = true;
            string sErr = "";
            string sRoles = "System";
            DeviceDO deviceDOOut = deviceMgr.CreateDevice(deviceDO, sRoles, out bSuccess, out sErr, true);
            return deviceDOOut;
        }
    }
}
