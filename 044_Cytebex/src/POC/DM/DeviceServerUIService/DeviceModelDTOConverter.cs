/*
 * Converts device model records to and from the DTO shape the UI uses. The data types share most
 * field names, but the DTO calls the protocol Connectivity and the manufacturer name Manufacturer.
 * The list method hands each element to the single-item converter, which gives null for a null
 * input.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceModelDTOConverter
    {
        /// <summary>
        /// A null list gives an empty list, while a null element gives a null entry in the result.
        /// </summary>
        public static List<DeviceModelDTO> DOstoDTOs(List<DeviceModelDO> deviceModelList)
        {
            List<DeviceModelDTO> toReturn = new List<DeviceModelDTO>();
            if (deviceModelList != null)
            {
                foreach (DeviceModelDO deviceModel in deviceModelList)
                {
                    DeviceModelDTO dto = DeviceModelDTOConverter.DOtoDTO(deviceModel);
                    toReturn.Add(dto);
                }
            }
            return toReturn;
        }

        public static DeviceModelDTO DOtoDTO(DeviceModelDO deviceModelDO)
        {

            if (deviceModelDO == null)
                return null;

            DeviceModelDTO toReturn = new DeviceModelDTO
            {
                CreateTime = deviceModelDO.CreateTime.Value.DateTime,
                DefaultPort = deviceModelDO.DefaultPort,
                Description = deviceModelDO.Description,
                Connectivity = deviceModelDO.Protocol,
                Type = deviceModelDO.Type,
                Name = deviceModelDO.Name,
                ID = (int)deviceModelDO.ID,
                Manufacturer = deviceModelDO.ManufacturerName,
                Managed = deviceModelDO.Managed == true
            };

            return toReturn;
        }

        /// <summary>
        /// The reverse mapping carries ID and CreateTime over unchanged; the DTO field Connectivity
        /// becomes Protocol again.
        /// </summary>
        public static DeviceModelDO DTOtoDO(DeviceModelDTO deviceModelDTO)
        {
            if (deviceModelDTO == null)
                return null;

            DeviceModelDO deviceDO = new DeviceModelDO
            {
                CreateTime = deviceModelDTO.CreateTime,
                Description = deviceModelDTO.Description,
                Protocol = deviceModelDTO.Connectivity,
                DefaultPort = deviceModelDTO.DefaultPort,
                Type = deviceModelDTO.Type,
                Name = deviceModelDTO.Name,
                ID = deviceModelDTO.ID,
                ManufacturerName = deviceModelDTO.Manufacturer,
                Managed = deviceModelDTO.Managed,
            };
            return deviceDO;
        }
    }
}
