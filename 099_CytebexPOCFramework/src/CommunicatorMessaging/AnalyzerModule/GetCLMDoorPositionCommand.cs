/*
 * Serializable command whose only member is a CLMDoorPosition value named Position.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetCLMDoorPositionCommand
    {
        [DataMember]
        public CLMDoorPosition Position { get; set; }
    }
}
