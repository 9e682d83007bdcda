using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Event for bluetooth dongle connection changes
    /// </summary>
    [DataContract]
    public class BluetoothDongleStateChangedEvent
    {
        /// <summary>
        /// Gets or sets the Mac address of the dongle.
        /// </summary>
        /// <value>The Mac address.</value>
        public string MacAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the dongle is active.
        /// </summary>
        /// <value><c>true</c> if the dongle is active; otherwise, <c>false</c>.</value>
        public bool IsActive { get; set; }
    }
}
