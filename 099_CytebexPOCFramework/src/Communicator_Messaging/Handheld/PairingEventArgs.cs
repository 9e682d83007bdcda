using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Event when a device is paired/unpaired
    /// </summary>
    public class DevicePairingEvent
    {
        /// <summary>
        /// Gets or sets the address of the bluetooth device.
        /// </summary>
        /// <value>The bluetooth address.</value>
        public string BluetoothAddress { get; set; }
    }

    /// <summary>
    /// Event when a device is paired
    /// </summary>
    [DataContract]
    public class DevicePairedEvent : DevicePairingEvent
    {

    }

    /// <summary>
    /// Event when a device is unpaired
    /// </summary>
    [DataContract]
    public class DeviceUnpairedEvent : DevicePairingEvent
    {

    }
}
