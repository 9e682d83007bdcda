/*
 * Turns one device record into a detail view DTO. It wraps the record in DeviceDetailView and
 * copies that provider's data elements and group count. It keeps no state, so one instance can
 * handle any number of records.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceResultDetailReader
    {
        /// <summary>
        /// Handle showing device detail page logic
        /// </summary>
        /// <param name="rec">the device record</param>
        /// <returns>a detail view with device detail item data</returns>
        public DetailViewDTO GetViewConfigDTO(DeviceDO rec)
        {
            DetailViewDTO dto = new DetailViewDTO();

            DeviceDetailView provider = new DeviceDetailView(rec);

            dto.Elements = provider.GetDataElements();
            dto.GroupCount = provider.GetGroupCount();
            return dto;
        }
    }
}
