/*
 * Escape data: message ID, related topic request ID, plus note and detail text.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class EscapeDTO
    {
        public string MessageID { get; set; }
        public string TopicRequestMessageID { get; set; }
        public string Note { get; set; }
        public string Detail { get; set; }
    }
}
