/*
 * Carries one device's ID, connection state, work status text and managed flag, as filled by
 * DeviceStatusDTOConverter.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// DTO for device status.
    /// </summary>
    public class DeviceStatusDTO
    {
        public long DeivceID { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public string WorkStatus { get; set; }
        public bool Managed { get; set; }
    }
}
