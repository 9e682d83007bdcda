using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.Handheld
{
    /// <summary>
    /// Command to get the local machines mac address
    /// </summary>
    [DataContract]
    public class GetLocalMacAddressCommand
    { }
}
