/*
 * A data contract whose only serialized member is the long DevicePKID.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class AddDeviceEvent
    {
        #region Constructors...

        public AddDeviceEvent() { }

        #endregion Constructors...

        [DataMember]
        public long DevicePKID { get; set; }
    }
}
