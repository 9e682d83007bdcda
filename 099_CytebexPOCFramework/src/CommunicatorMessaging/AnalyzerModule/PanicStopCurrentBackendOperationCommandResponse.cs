/*
 * Serializable reply carrying only whether the stop succeeded, with no error text.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class PanicStopCurrentBackendOperationCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
    }
}
