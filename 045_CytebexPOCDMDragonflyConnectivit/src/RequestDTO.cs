/*
 * Carries a request message: its own ID and a request code.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class RequestDTO
    {
        public string MessageID { get; set; }
        public string RequestCode { get; set; }
    }
}
