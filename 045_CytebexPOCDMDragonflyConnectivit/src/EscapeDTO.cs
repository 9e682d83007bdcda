/*
 * Carries an escape message: its ID, the topic request it refers to, and note and detail text.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class EscapeDTO
    {
        public string MessageID { get; set; }
        public string TopicRequestMessageID { get; set; }
        public string Note { get; set; }
        public string Detail { get; set; }
    }
}
