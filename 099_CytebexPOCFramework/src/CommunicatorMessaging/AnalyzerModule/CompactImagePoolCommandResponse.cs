/*
 * Serializable reply reporting whether the compaction succeeded, with an error text beside the
 * flag.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class CompactImagePoolCommandResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
    }
}
