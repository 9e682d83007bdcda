using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Command to tell device to lockout.
    /// </summary>
    [DataContract]
    public class LockoutDeviceCommand
    {
        /// <summary>
        /// Gets or sets the type of the lockout.
        /// </summary>
        /// <value>The type of the lockout.</value>
        public LockoutProfileType LockoutType { get; set; }
    }
}
