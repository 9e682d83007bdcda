/*
 * Serializable command naming a destination and a Super flag for compacting an image pool.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class CompactImagePoolCommand
    {
        [DataMember]
        public string Destination { get; set; }
        [DataMember]
        public bool Super { get; set; }
    }
}
