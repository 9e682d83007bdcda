/*
 * Serializable command whose one data member is a device primary key.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class SPDeviceRegistrationCommand
    {
        [DataMember]
        public long DevicePKID { get; set; }
    }
}
