using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    /// <summary>
    /// Response to UnlockDeviceCommand
    /// </summary>
    [DataContract]
    public class UnlockDeviceCommandResponse
    {
    }
}
