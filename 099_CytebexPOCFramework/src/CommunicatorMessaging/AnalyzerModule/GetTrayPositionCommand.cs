/*
 * Serializable command whose only member is a TrayPosition value named Position.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetTrayPositionCommand
    {
        [DataMember]
        public TrayPosition Position { get; set; }
    }
}
