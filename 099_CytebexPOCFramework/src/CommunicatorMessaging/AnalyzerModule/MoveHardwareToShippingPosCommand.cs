/*
 * Serializable command with no members; the type alone requests the move.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class MoveHardwareToShippingPosCommand
    {
    }
}
