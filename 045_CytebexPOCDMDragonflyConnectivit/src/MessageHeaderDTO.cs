/*
 * Holds only a message's type and ID, with no body fields.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class MessageHeaderDTO
    {
        public string MessageType { get; set; }
        public string MessageID { get; set; }
    }
}
