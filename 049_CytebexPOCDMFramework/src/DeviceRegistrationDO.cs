/*
 * Holds a device's registration details: model, serial number, protocol, host name and domain.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract()]
    public class DeviceRegistrationDO : Cytebex.POC.Framework.BaseDO
    {
        public string Model { get; set; }
        public string SerialNo { get; set; }
        public string Protocol { get; set; }
        public string HostName { get; set; }
        public string Domain { get; set; }
    }
}
