/*
 * Maps a STATUS element carrying a status code and a status time. WriteXml emits STATUS.status_cd
 * and then STATUS.status_dttm. ReadXml routes children by the part of the name after the first
 * period until it reaches the STATUS end tag. Unlike the DFE items, any other name stops the read
 * with an exception instead of being logged and skipped.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class DeviceStatusChangeItem : POCT1CustomMessageItem
    {
        #region Tags

        private const string ITEM_TAG = "STATUS";
        private const string STATUS_CODE_TAG = "status_cd";
        private const string STATUS_TIME_TAG = "status_dttm";

        #endregion

        #region Constructors

        /// <summary>
        /// Both values start non-null so the read and write paths can call them directly.
        /// </summary>
        public DeviceStatusChangeItem() : base()
        {
            StatusCode = new HL7V3_CS();
            StatusTime = new HL7V3_TS();
        }

        #endregion

        #region Properties

        public HL7V3_CS StatusCode { get; set; }
        public HL7V3_TS StatusTime { get; set; }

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

                // "STATUS.status_dttm" has its period at index 6, so Substring(7) gives
                // "status_dttm".
                string tagName = reader.LocalName;
                int periodIndex = tagName.IndexOf('.');
                tagName = tagName.Substring(periodIndex + 1);

                switch (tagName)
                {
                    case STATUS_CODE_TAG:
                        StatusCode.ReadXml(reader);
                        break;

                    case STATUS_TIME_TAG:
                        StatusTime.ReadXml(reader);
                        break;

                    // Any unmatched name throws. Fields already read before the exception keep
                    // their values.
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);
            
            writer.WriteStartElement(ITEM_TAG + "." + STATUS_CODE_TAG);
            StatusCode.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + STATUS_TIME_TAG);
            StatusTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
