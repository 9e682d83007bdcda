/*
 * Acknowledgement data: the answered message ID, whether it was accepted, plus note and error
 * text.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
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
