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
         // int.Parse throws on empty or non-numeric text; any port up to 65535 is read.
         return new ConnectMessageDO() { Port = int.Parse(arguments) };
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
