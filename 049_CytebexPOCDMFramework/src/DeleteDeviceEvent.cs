/*
 * Identifies a device to delete by its database key and its serial number.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DeleteDeviceEvent
    {
        public DeleteDeviceEvent()
        {
        }
        public long DevicePKID { get; set; }
        public string SerialNumber { get; set; }
    }
}
