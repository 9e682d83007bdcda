/*
 * Serializable command carrying only the name of the performance test to query.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgPerformanceTestInfoCommand
    {
        [DataMember]
        public string Name { get; set; }    
    }
}
