using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Locks the device when LockDevice is true and unlocks it when false.
    /// </summary>
    [DataContract]
    public class DeviceLockCommand
    {
        [DataMember]
        public bool LockDevice { get; set; }

        [DataMember]
        public long DeviceID { get; set; }
    }
}
