using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Response to EnterHandheldPairingModeCommand
    /// </summary>
    [DataContract]
    public class EnterHandheldPairingModeCommandResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether [success].
        /// </summary>
        /// <value><c>true</c> if [success]; otherwise, <c>false</c>.</value>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the paired device count.
        /// </summary>
        /// <value>The paired device count.</value>
        public int PairedDeviceCount { get; set; }
    }
}
