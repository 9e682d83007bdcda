/*
 * Turns device records into status DTOs for the UI. The list method hands each device to the
 * single-item converter, which reads the device's model and turns the raw connected byte into a
 * ConnectionStatus value.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// Converter for device status.
    /// </summary>
    public class DeviceStatusDTOConverter
    {
        /// <summary>
        /// Converts list of DeviceDO to list of DeviceStatusDTO.
        /// </summary>
        public static List<DeviceStatusDTO> DOstoDTOs(List<DeviceDO> deviceDOlist)
        {
            List<DeviceStatusDTO> resultList = new List<DeviceStatusDTO>();
            if (deviceDOlist != null)
            {
                foreach (DeviceDO device in deviceDOlist)
                {
                    DeviceStatusDTO dto = DOtoDTO(device);
                    resultList.Add(dto);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Converts DeviceDO to DeviceStatusDTO.
        /// </summary>
        public static DeviceStatusDTO DOtoDTO(DeviceDO deviceDO)
        {
            if (deviceDO == null)
            {
                return null;
            }

            DeviceStatusDTO deviceStatusDTO = new DeviceStatusDTO();
            deviceStatusDTO.DeivceID = deviceDO.ID;
            deviceStatusDTO.ConnectionStatus = _getConnectionStatus(deviceDO.Connected);
            deviceStatusDTO.WorkStatus = deviceDO.WorkStatus;
            // The device must have its DeviceModel set; a missing Managed value on that model
            // counts as unmanaged.
            deviceStatusDTO.Managed = deviceDO.DeviceModel.Managed.HasValue ? deviceDO.DeviceModel.Managed.Value : false;

            return deviceStatusDTO;
        }

        /// <summary>
        /// Maps the stored byte to a status: null gives Unknown, 1 gives Connected, and any other
        /// value, such as 0 or 2, gives Disconnected.
        /// </summary>
        private static ConnectionStatus _getConnectionStatus(byte? connected)
        {
            if (connected == null)
                return ConnectionStatus.Unknown;

            if (connected == 1)
                return ConnectionStatus.Connected;

            return ConnectionStatus.Disconnected;
        }
    }
}
