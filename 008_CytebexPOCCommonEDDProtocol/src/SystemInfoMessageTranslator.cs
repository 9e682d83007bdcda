/*
 * Converts between SYSTEM_INFO text and SystemInfoMessageDO; ToMessage writes the name and then
 * HWVersion and SWVersion as key/value pairs, each key and value a length-prefixed field.
 */
using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// Translator to convert a SYSTEM_INFO message to SystemInfoMessageDO and vice versa
    /// </summary>
    public class SystemInfoMessageTranslator : IEDDMessageTranslator
    {
        public string Name
        {
            get { return new SystemInfoMessageDO().Name; }
        }

        public EDDMessageDO FromMessage(string command, string arguments)
        {
            // Arguments are not parsed; every version and name property of the returned DO stays
            // null.
            return new SystemInfoMessageDO();
        }

        public string ToMessage(EDDMessageDO messageDO)
        {
            if (messageDO is SystemInfoMessageDO)
            {
                SystemInfoMessageDO systemInfoMessageDo = (SystemInfoMessageDO)messageDO;

                StringBuilder builder = new StringBuilder(200);
                builder.Append(systemInfoMessageDo.Name.Length.ToString());
                builder.Append('|');
                builder.Append(systemInfoMessageDo.Name);
                builder.Append(" ");
                // The key is a fixed literal whose prefix 9 is the length of "HWVersion"; renaming
                // the key means updating the number.
                builder.Append("9|HWVersion ");
                builder.Append(systemInfoMessageDo.HWVersion.Length.ToString());
                builder.Append('|');
                builder.Append(systemInfoMessageDo.HWVersion);
                builder.Append(" ");
                builder.Append("9|SWVersion ");
                builder.Append(systemInfoMessageDo.SWVersion.Length.ToString());
                builder.Append('|');
                builder.Append(systemInfoMessageDo.SWVersion);
                // Each pair ends with a space, so output such as "11|SYSTEM_INFO 9|HWVersion 3|1.0
                // 9|SWVersion 3|2.1 " keeps a trailing space; a null version throws on Length.
                builder.Append(" ");

                return builder.ToString();

            }
            else
                throw new EDDMessageException("messageDO is not of type SystemInfoMessageDO.");
        }
    }
}
