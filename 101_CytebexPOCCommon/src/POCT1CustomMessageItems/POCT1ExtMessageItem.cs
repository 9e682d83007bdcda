/*
 * Maps one EXTEND element carrying a message name, message type, timestamp and a data string.
 * WriteXml always emits all four, as EXTEND.msg_name, EXTEND.msg_type, EXTEND.msg_dttm and
 * EXTEND.msg_data. ReadXml fills them by name suffix until the EXTEND end tag and throws on any
 * child it does not recognize. POCT1ExtMessage creates one of these for each EXTEND element it
 * meets.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class POCT1ExtMessageItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "EXTEND";
        private const string MESSAGE_NAME_TAG = "msg_name";
        private const string MESSAGE_TYPE_TAG = "msg_type";
        private const string MESSAGE_TIME_TAG = "msg_dttm";
        private const string MESSAGE_DATA_TAG = "msg_data";

        #endregion

        #region Constructors

        /// <summary>
        /// All four values start as empty instances, so writing a fresh item emits four children
        /// with empty content.
        /// </summary>
        public POCT1ExtMessageItem() : base()
        {
            MessageName = new HL7V3_ST();
            MessageType = new HL7V3_ST();
            TimeStamp = new HL7V3_TS();
            MessageData = new HL7V3_ST();
        }

        #endregion

        #region Properties

        public HL7V3_ST MessageName { get; set; }
        public HL7V3_ST MessageType { get; set; }
        public HL7V3_TS TimeStamp { get; set; }
        public HL7V3_ST MessageData { get; set; }

        #endregion

        #region Operations

        /// <summary>
        /// Name, type and timestamp must all pass, and &amp;= calls each Validate even after one
        /// fails. MessageData is not checked, so an empty payload is accepted.
        /// </summary>
        public override bool Validate()
        {
            bool isValid;

            isValid = MessageName.Validate();
            isValid &= MessageType.Validate();
            isValid &= TimeStamp.Validate();

            return isValid;
        }

        #endregion

        #region Read/Write 

        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    return;
                }

                // "EXTEND.msg_dttm" has its period at index 6, so Substring(7) gives "msg_dttm",
                // which fills TimeStamp.
                string tagName = reader.LocalName;
                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);

                switch (tagName)
                {
                    case MESSAGE_NAME_TAG:
                        MessageName.ReadXml(reader);
                        break;

                    case MESSAGE_TYPE_TAG:
                        MessageType.ReadXml(reader);
                        break;

                    case MESSAGE_TIME_TAG:
                        TimeStamp.ReadXml(reader);
                        break;

                    case MESSAGE_DATA_TAG:
                        MessageData.ReadXml(reader);
                        break;

                    // Any other suffix throws, with the full local name in the message, and the
                    // read is abandoned part way.
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + MESSAGE_NAME_TAG);
            MessageName.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + MESSAGE_TYPE_TAG);
            MessageType.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + MESSAGE_TIME_TAG);
            TimeStamp.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + MESSAGE_DATA_TAG);
            MessageData.WriteXml(writer);
            writer.WriteEndElement();
              
            writer.WriteEndElement();
        }

        #endregion
    }
}
