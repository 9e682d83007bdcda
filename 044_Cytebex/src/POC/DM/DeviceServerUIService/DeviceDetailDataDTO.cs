/*
 * Holds a device, the detail tab list for its model and a detail view object together in one
 * container.
 */
using System.Web;

using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceDetailDataDTO
    {
        public DeviceDTO DeviceDTO { get; set; }
        public DeviceDetailTabsByDeviceModelDTO DetailTabsList { get; set; }
        public DetailViewDTO DetailViewDTO { get; set; }
    }
}
