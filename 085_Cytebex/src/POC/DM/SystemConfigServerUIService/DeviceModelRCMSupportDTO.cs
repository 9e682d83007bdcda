/*
 * Row pairing a device model with its RCM support setting, all as strings.
 */
namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class DeviceModelRCMSupportDTO
    {
        public string ID { get; set; }
        public string DeviceModel { get; set; }
        public string RCMSupport { get; set; }
    }
}
