using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// DEVICE_EVENT message DO
    /// </summary>
    public class DeviceEventMessageDO : EDDMessageDO
    {
        /// <summary>
        /// Name is the command word on the wire; changing it also changes the length prefix, since
        /// "DEVICE_EVENT" gives "12|DEVICE_EVENT".
        /// </summary>
        public DeviceEventMessageDO()
        {
            Name = "DEVICE_EVENT";
        }
        /// <summary>
        /// Device events
        /// </summary>
        public DeviceEvents Event { get; set; }
    }
}
