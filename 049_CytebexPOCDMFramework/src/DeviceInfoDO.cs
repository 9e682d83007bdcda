/*
 * Identifies a device by model and serial number, on top of BaseDO.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class DeviceInfoDO : BaseDO
    {
        public string Model { get; set; }
        public string SerialNumber { get; set; }
    }
}
