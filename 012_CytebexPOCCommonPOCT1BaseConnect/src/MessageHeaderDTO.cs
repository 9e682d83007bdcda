/*
 * Message header data: a message type string and message ID.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class MessageHeaderDTO
    {
        public string MessageType { get; set; }
        public string MessageID { get; set; }
    }
}
