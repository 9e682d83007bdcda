/*
 * Serializable event carrying the Status of a finished shipping-position move, which it takes by
 * full name from the other namespace.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.BD.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class HardwareMoveToShippingPosDoneEvent
    {
        [DataMember]
        public Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule.Status Status { get; set; }
    }
}
