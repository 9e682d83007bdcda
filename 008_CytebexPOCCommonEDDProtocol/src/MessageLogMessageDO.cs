using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// MESSAGE_LOG message DO
    /// </summary>
    public class MessageLogMessageDO : EDDMessageDO
    {
        /// <summary>
        /// Name is the command word on the wire; "MESSAGE_LOG" is sent as "11|MESSAGE_LOG".
        /// </summary>
        public MessageLogMessageDO()
        {
            Name = "MESSAGE_LOG";
        }
        /// <summary>
        /// Message description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Severity
        /// </summary>
        public string Severity { get; set; }
    }
}
