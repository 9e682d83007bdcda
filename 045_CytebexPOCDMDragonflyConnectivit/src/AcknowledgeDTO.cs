/*
 * Carries an acknowledgement: its own message ID, the ID it answers, an accept flag, and optional
 * note and error text.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class AcknowledgeDTO
    {
        public string MessageID { get; set; }
        public bool IsAccepted { get; set; }
        public string ResponsedMessageID { get; set; }
        public string Note { get; set; }
        public string ErrorDetail { get; set; }
    }
}
