/*
 * Serializable reply listing performance test names, with a success flag and an error text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgPerformanceTestsCommandResponse
    {
        /// <summary>
        /// PerformanceTests starts empty, so even a failed reply carries a non-null list.
        /// </summary>
        public GetMfgPerformanceTestsCommandResponse()
        {
            PerformanceTests = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public List<string> PerformanceTests { get; set; }
    }
}
