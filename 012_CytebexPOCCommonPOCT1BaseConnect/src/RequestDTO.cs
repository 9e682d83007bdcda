/*
 * Request data: message ID and a request code string.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class RequestDTO
    {
        public string MessageID { get; set; }
        public string RequestCode { get; set; }
    }
}
