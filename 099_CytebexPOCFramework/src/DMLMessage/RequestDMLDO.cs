/*
 * Carries one RequestCode value as a message.
 */
namespace Cytebex.POC.Framework.DMLMessage
{
    public class RequestDMLDO : BaseISMessageDO
    {
        public RequestCode RequestCode { get; set; }
    }
}
