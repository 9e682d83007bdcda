/*
 * Converts a message object to XML text and parses XML back into one.
 */
namespace Cytebex.POC.Framework
{
    public interface IMessageTranslator
    {
        /// <summary>
        /// Name
        /// </summary>
        string Name { get; }

        string ToXML(MessageDO messageDO);

        MessageDO FromXML(string xmlMessage);
    }
}
