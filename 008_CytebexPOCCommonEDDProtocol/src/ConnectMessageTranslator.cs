using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
   /// <summary>
   /// Translator to convert a CONNECT message to ConnectMessageDO and vice versa
   /// </summary>
   public class ConnectMessageTranslator : IEDDMessageTranslator
   {
      public string Name
      {
         // The name is taken from a fresh DO so that the translator and the message type cannot
         // disagree on the command word.
         get { return new ConnectMessageDO().Name; }
      }

      public EDDMessageDO FromMessage(string command, string arguments)
      {
         // short.Parse throws on empty, non-numeric or out-of-range text, so a port above 32767
         // cannot be read here.
         return new ConnectMessageDO() { Port = short.Parse(arguments) };
      }

      public string ToMessage(EDDMessageDO messageDO)
      {
         if (messageDO is ConnectMessageDO)
         {
             ConnectMessageDO connectMessageDo = (ConnectMessageDO) messageDO;

            StringBuilder builder = new StringBuilder(100);
            // Each field is written as its character count, a '|' and the text. For example, Port
            // 8080 gives "7|CONNECT 8080"; the port itself has no length prefix.
            builder.Append(connectMessageDo.Name.Length.ToString());
            builder.Append('|');
            builder.Append(connectMessageDo.Name);
            builder.Append(' ');
            builder.Append(connectMessageDo.Port.ToString());

            return builder.ToString();

         }
         else
            throw new EDDMessageException("messageDO is not of type ConnectMessageDO.");
      }
   }
}
