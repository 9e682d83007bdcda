using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Response to LockoutDeviceCommand
    /// </summary>
    [DataContract]
    public class LockoutDeviceCommandResponse
    {
    }
}
