using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Command to tell device to unlock.
    /// </summary>
    [DataContract]
    public class UnlockDeviceCommand
    {
        /// <summary>
        /// Gets or sets the type of the lockout.
        /// </summary>
        /// <value>The type of the lockout.</value>
        public LockoutProfileType LockoutType { get; set; }
    }
}
