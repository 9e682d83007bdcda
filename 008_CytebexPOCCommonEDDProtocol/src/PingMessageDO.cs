using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// PING message DO
    /// </summary>
    public class PingMessageDO : EDDMessageDO
    {
        /// <summary>
        /// A ping carries no fields, so the command word alone is the whole message.
        /// </summary>
        public PingMessageDO()
        {
            Name = "PING";
        }
    }
}
