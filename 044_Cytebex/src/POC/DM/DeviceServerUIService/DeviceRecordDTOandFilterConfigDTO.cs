/*
 * Pairs a device record filter configuration with a list of device DTOs so both travel together.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceRecordDTOandFilterConfigDTO
    {
        public DeviceRecordFilterConfigDO filterConfigDO;
        public List<DeviceDTO> testRecordDTOList;
    }
}
