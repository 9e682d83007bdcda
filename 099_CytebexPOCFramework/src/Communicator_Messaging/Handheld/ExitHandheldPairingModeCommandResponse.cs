using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Response to ExitHandheldPairingModeCommand
    /// </summary>
    [DataContract]
    public class ExitHandheldPairingModeCommandResponse
    {
    }
}
