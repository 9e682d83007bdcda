using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Command to tell device to end pairing mode.
    /// </summary>
    [DataContract]
    public class ExitHandheldPairingModeCommand
    {
    }
}
