using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Command to tell device to go into pairing mode.
    /// </summary>
    [DataContract]
    public class EnterHandheldPairingModeCommand
    {
    }
}
