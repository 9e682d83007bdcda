/*
 * Data-contract event whose one serialized member is a device primary key.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangeDeviceEvent
    {
        public ChangeDeviceEvent()
        { }
        [DataMember]
        public long DevicePKID { get; set; }
    }
}
