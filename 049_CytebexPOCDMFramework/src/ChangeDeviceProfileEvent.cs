/*
 * Serializable event that carries only a device profile primary key as its data member.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangeDeviceProfileEvent
    {
        public ChangeDeviceProfileEvent()
        {
        }

        [DataMember]
        public long DeviceProfilePKID { get; set; }
    }
}
