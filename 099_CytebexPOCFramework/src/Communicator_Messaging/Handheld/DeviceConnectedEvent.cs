using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Device connected data
    /// </summary>
    [DataContract]
    public class DeviceConnectedEvent
    {
        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        /// <value>The device identifier.</value>
        public string DeviceIdentifier { get; set; }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Name of the device.
        /// </summary>
        public string DeviceName { get; set; }
    }
} 
