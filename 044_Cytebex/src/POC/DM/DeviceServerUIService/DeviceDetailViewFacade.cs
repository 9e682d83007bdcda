/*
 * Passes a device record to a new DeviceResultDetailReader and returns the detail view
 * configuration DTO that the reader builds for it.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceDetailViewFacade : BaseDO
    {
        public DeviceDetailViewFacade()
        {
        }

        public Cytebex.POC.DM.Framework.DetailViewDTO GetViewConfigDTO(Cytebex.POC.Framework.DeviceDO rec)
        {
            DeviceResultDetailReader detailView = new DeviceResultDetailReader();
            return detailView.GetViewConfigDTO(rec);
        }

    }
}
