/*
 * Serializable event reporting an image compaction's status text for one test ID and one cartridge
 * serial number.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class ImageCompactDoneEvent
    {
        public ImageCompactDoneEvent()
        { }

        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string TestID { get; set; }
        [DataMember]
        public string CartridgeSerialNumber { get; set; }
    }
}
