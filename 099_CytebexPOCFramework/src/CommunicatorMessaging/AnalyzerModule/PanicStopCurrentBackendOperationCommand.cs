/*
 * Serializable command with no members; the type alone asks for the stop.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class PanicStopCurrentBackendOperationCommand
    {
    }
}
