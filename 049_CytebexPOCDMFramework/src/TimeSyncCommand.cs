/*
 * A data contract naming a device by DeviceID and the DeviceDestinations value to target.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class TimeSyncCommand
    {
        [DataMember]
        public long DeviceID { get; set; }

        [DataMember]
        public DeviceDestinations DeviceDestination { get; set; }
    }
}
