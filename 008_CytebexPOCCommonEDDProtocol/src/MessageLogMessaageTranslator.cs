/*
 * Converts between MESSAGE_LOG text and MessageLogMessageDO, writing the name, Description and
 * CreationTime as length-prefixed fields joined by single spaces.
 */
using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// Translator to convert a MESSAGE_LOG message to MessageLogMessageDO and vice versa
    /// </summary>
    public class MessageLogMessaageTranslator : IEDDMessageTranslator
    {
        public string Name
        {
            get { return new MessageLogMessageDO().Name; }
        }

        public EDDMessageDO FromMessage(string command, string arguments)
        {
            // The whole argument text becomes Description; no length prefix or CreationTime is
            // parsed from it.
            return new MessageLogMessageDO() { Description = arguments};
        }

        public string ToMessage(EDDMessageDO messageDO)
        {
            if (messageDO is MessageLogMessageDO)
            {
                MessageLogMessageDO messageLogMessageDo = (MessageLogMessageDO)messageDO;

                StringBuilder builder = new StringBuilder(200);
                builder.Append(messageLogMessageDo.Name.Length.ToString());
                builder.Append('|');
                builder.Append(messageLogMessageDo.Name);
                builder.Append(' ');
                // The prefix counts characters, so a Description holding spaces or '|' still has a
                // known end; a null Description throws here.
                builder.Append(messageLogMessageDo.Description.Length.ToString());
                builder.Append('|');
                builder.Append(messageLogMessageDo.Description);
                builder.Append(' ');
                // The time text is made once so its prefix matches what is appended, as in
                // "11|MESSAGE_LOG 5|hello n|<time>" where n is that text's length.
                string dateTimeString = messageLogMessageDo.CreationTime.ToString();
                builder.Append(dateTimeString.Length.ToString());
                builder.Append('|');
                builder.Append(dateTimeString);

                return builder.ToString();

            }
            else
                throw new EDDMessageException("messageDO is not of type MessageLogMessageDO.");
        }
    }
}
