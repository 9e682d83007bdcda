using Cytebex.POC.Framework;
using Cytebex.QUABEVIA.DM.Framework;
using Cytebex.QUABEVIA.DM.ExceptionManagement;
using Cytebex.QUABEVIA.Common.DataProvider;

namespace Cytebex.QUABEVIA.DM.DeviceServerUIService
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
