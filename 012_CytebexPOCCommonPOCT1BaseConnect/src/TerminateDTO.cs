/*
 * Terminate data: message ID, reason and note text.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class TerminateDTO
    {
        public string MessageID { get; set; }
        public string Reason { get; set; }
        public string Note { get; set; }
    }
}
