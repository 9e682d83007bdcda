/*
 * Converts between PING text and PingMessageDO; the message carries no fields beyond its name.
 */
using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// Translator to convert a PING message to PingMessageDO and vice versa
    /// </summary>
    public class PingMessageTranslator : IEDDMessageTranslator
    {
        public string Name
        {
            // The name comes from a new DO, so the translator and the DO share one constant.
            get { return new PingMessageDO().Name; }
        }

        public EDDMessageDO FromMessage(string command, string arguments)
        {
            // Any arguments are ignored, since a ping holds no data.
            return new PingMessageDO();
        }

        public string ToMessage(EDDMessageDO messageDO)
        {
            if (messageDO is PingMessageDO)
            {
                PingMessageDO pingMessageDo = (PingMessageDO)messageDO;

                StringBuilder builder = new StringBuilder(200);
                // The output is only the length-prefixed name, "4|PING", with no trailing space,
                // unlike SYSTEM_INFO.
                builder.Append(pingMessageDo.Name.Length.ToString());
                builder.Append('|');
                builder.Append(pingMessageDo.Name);
                
                return builder.ToString();

            }
            else
                throw new EDDMessageException("messageDO is not of type PingMessageDO.");
        }
    }
}
