/*
 * Builds and parses the POCT1 message header (HDR): message type, control id, version id, creation
 * time and encoding characters, each in a child element named "HDR." plus the field tag. The
 * constructor presets the version id to "POCT1", so a header written without further setup still
 * carries it. WriteXml writes the control id, version id and creation time unconditionally, and
 * adds the message type and encoding characters only when they validate. ReadXml fills the same
 * objects from the child elements until the closing HDR tag. Validate is not overridden here, so
 * the base class version applies.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class HeaderItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "HDR";
        private const string MESSAGE_TYPE_TAG = "message_type";
        private const string CONTROL_ID_TAG = "control_id";
        private const string VERSION_ID_TAG = "version_id";
        private const string CREATION_TIME_TAG = "creation_dttm";
        private const string ENCODING_CHARS_TAG = "encoding_chars";
        /// <summary>
        /// This is the starting content of the version id. ReadXml reads any incoming version_id
        /// element into the same object.
        /// </summary>
        private const string VERSION_ID_STRING = "POCT1";

        public HeaderItem()
        {
            this.MessageType = new HL7V3_CV();
            this.ControlId = new HL7V3_ST();
            // Every new header starts with "POCT1" as its version id without the caller having to
            // set it.
            this.VersionId = new HL7V3_ST(VERSION_ID_STRING);
            this.CreationTime = new HL7V3_TS();
            this.EncodingChars = new HL7V3_ST();
        }

        public HL7V3_CV MessageType { get; set; }
        public HL7V3_ST ControlId { get; set; }
        public HL7V3_ST VersionId { get; set; }
        public HL7V3_TS CreationTime { get; set; }
        public HL7V3_ST EncodingChars { get; set; }

        /// <summary>
        /// Writes the Header item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The optional message type comes first, ahead of the required fields. The element
            // order is message type, control id, version id, creation time, then encoding chars.
            writer.WriteStartElement(ITEM_TAG);

            if (this.MessageType.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + MESSAGE_TYPE_TAG);
                this.MessageType.WriteXml(writer);
                writer.WriteEndElement();
            }

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + CONTROL_ID_TAG);
            // The control id, version id and creation time are written even if unset, so every HDR
            // element has these three children.
            this.ControlId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + VERSION_ID_TAG);
            this.VersionId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CREATION_TIME_TAG);
            this.CreationTime.WriteXml(writer);
            writer.WriteEndElement();

            // The encoding characters are optional and are dropped when their Validate fails.
            if (this.EncodingChars.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + ENCODING_CHARS_TAG);
                this.EncodingChars.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Header details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        public override void ReadXml(XmlReader reader)
        {
            // The loop starts from the HDR opening element and advances one node per Read until
            // the matching end tag breaks it.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // "HDR.creation_dttm" splits at index 3 into "creation_dttm". A name with no dot
                // passes through unchanged, because IndexOf returns -1 and Substring(0) keeps it
                // whole.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case MESSAGE_TYPE_TAG:
                        this.MessageType.ReadXml(reader);
                        break;
                    case CONTROL_ID_TAG:
                        this.ControlId.ReadXml(reader);
                        break;
                    case VERSION_ID_TAG:
                        this.VersionId.ReadXml(reader);
                        break;
                    case CREATION_TIME_TAG:
                        this.CreationTime.ReadXml(reader);
                        break;
                    case ENCODING_CHARS_TAG:
                        this.EncodingChars.ReadXml(reader);
                        break;

                    // Unknown header children are logged with their text and skipped, not treated
                    // as errors.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Header item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
