using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Returns the MAC address of the local machine
    /// </summary>
    [DataContract]
    public class GetLocalMacAddressCommandResponse
    {
        /// <summary>
        /// Gets or sets the mac address of the device.
        /// </summary>
        /// <value>The mac address.</value>
        public string MacAddress { get; set; }
    }
}
