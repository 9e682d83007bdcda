/*
 * Models an ACK acknowledgement with a type code, the control id it answers, an optional note and
 * an optional error detail, and converts it to and from POCT1 XML. The type code and control id
 * are the only fields Validate requires and are always written. The note and error detail appear
 * in the output only when they validate, and on input they are read if present. Unknown child
 * elements are logged instead of rejected, so extra fields do not stop parsing.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    using System;
    using System.Xml;
    using Cytebex.POC.Framework;
    using HL7V3DataTypes;

    public class AcknowledgementItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "ACK";

        private const string TYPE_CODE_TAG = "type_cd";
        private const string ACK_CONTROL_ID_TAG = "ack_control_id";
        private const string NOTE_TEXT_TAG = "note_txt";
        private const string ERROR_DETAIL_TAG = "error_detail_cd";

        public AcknowledgementItem()
        {
            this.TypeCode = new HL7V3_CS();
            this.AckControlId = new HL7V3_ST();
            this.NoteText = new HL7V3_ST();
            this.ErrorDetail = new HL7V3_CV();
        }

        public HL7V3_CS TypeCode { get; set; }

        public HL7V3_ST AckControlId { get; set; }

        public HL7V3_ST NoteText { get; set; }

        public HL7V3_CV ErrorDetail { get; set; }

        /// <summary>
        /// Both required fields are always evaluated; the note and error detail never affect the
        /// result.
        /// </summary>
        public override bool Validate()
        {
            bool valid = this.TypeCode.Validate();
            valid &= this.AckControlId.Validate();

            return valid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Start Acknowledgement Item
            writer.WriteStartElement(ITEM_TAG);

            // Write Type Code
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + TYPE_CODE_TAG);
            this.TypeCode.WriteXml(writer);
            writer.WriteEndElement();

            // Write Acknowledgement Control ID
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + ACK_CONTROL_ID_TAG);
            this.AckControlId.WriteXml(writer);
            writer.WriteEndElement();

            // Write Note Text
            if (this.NoteText.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + NOTE_TEXT_TAG);
                this.NoteText.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write Error Detail
            if (this.ErrorDetail.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + ERROR_DETAIL_TAG);
                this.ErrorDetail.WriteXml(writer);
                writer.WriteEndElement();
            }

            // End Acknowledgement Item
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads until the closing ACK element; each known child is passed to its field, and after
        /// that call the loop resumes from the reader's new position.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Loop through all nodes and absorb the Acknowledgement parameters
            while (reader.Read())
            {
                // End Acknowledgement Item
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    return;
                }

                // For ACK.ack_control_id, IndexOf returns 3 and the remainder ack_control_id
                // selects that case.
                string localName = reader.LocalName;
                int index = localName.IndexOf('.');
                localName = localName.Substring(index + 1);

                switch (localName)
                {
                    case TYPE_CODE_TAG:
                        this.TypeCode.ReadXml(reader);
                        break;

                    case ACK_CONTROL_ID_TAG:
                        this.AckControlId.ReadXml(reader);
                        break;

                    case NOTE_TEXT_TAG:
                        this.NoteText.ReadXml(reader);
                        break;

                    case ERROR_DETAIL_TAG:
                        this.ErrorDetail.ReadXml(reader);
                        break;

                    default:
                        // The text returned by ReadUnknownElement goes into a warning and parsing
                        // goes on, unlike the other items here, which throw.
                        string unknownMessage = this.ReadUnknownElement(reader);
                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Acknowledgement item: " + unknownMessage);
                        break;
                }
            }
        }
    }
}
