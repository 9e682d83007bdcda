/*
 * Converts between DEVICE_EVENT message text and DeviceEventMessageDO; ToMessage writes each field
 * as its character count, a '|' and the text, with fields separated by spaces.
 */
using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// Translator to convert a DEVICE_EVENT message to DeviceEventMessageDO and vice versa
    /// </summary>
    public class DeviceEventMessageTranslator : IEDDMessageTranslator
    {
        public string Name
        {
            // A fresh DO is built only to read the name its constructor sets, so the command name
            // has one source.
            get { return new DeviceEventMessageDO().Name; }
        }

        public EDDMessageDO FromMessage(string command, string arguments)
        {
            // The arguments are not read, so Event keeps its default value, Started.
            return new DeviceEventMessageDO();
        }

        public string ToMessage(EDDMessageDO messageDO)
        {
            if (messageDO is DeviceEventMessageDO)
            {
                DeviceEventMessageDO deviceEventMessageDo = (DeviceEventMessageDO)messageDO;

                StringBuilder builder = new StringBuilder(200);
                builder.Append(deviceEventMessageDo.Name.Length.ToString());
                builder.Append('|');
                builder.Append(deviceEventMessageDo.Name);
                builder.Append(" ");
                // Event is written by its enum name, so Crashed gives "12|DEVICE_EVENT 7|Crashed".
                builder.Append(deviceEventMessageDo.Event.ToString().Length);
                builder.Append('|');
                builder.Append(deviceEventMessageDo.Event.ToString());

                return builder.ToString();

            }
            else
                throw new EDDMessageException("messageDO is not of type DeviceEventMessageDO.");
        }
    }
}
