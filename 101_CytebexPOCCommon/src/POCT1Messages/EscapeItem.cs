/*
 * Models a POCT1 escape (ESC) item made of a control id, a detail code and an optional note text,
 * each serialised as a child element named "ESC." plus the field tag. Validate needs both the
 * control id and the detail code, and WriteXml always writes those two. The note text is added
 * only when it validates. ReadXml reads children until the closing ESC tag, routes each known
 * field to its HL7V3 object and logs anything else as a warning.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class EscapeItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "ESC";
        private const string ESCAPE_CONTROL_TAG = "esc_control_id";
        private const string DETAIL_CODE_TAG = "detail_cd";
        private const string NOTE_TEXT_TAG = "note_txt";

        public EscapeItem()
        {
            this.EscapeControlId = new HL7V3_ST();
            this.DetailCode = new HL7V3_CS();
            this.NoteText = new HL7V3_ST();
        }

        public HL7V3_ST EscapeControlId { get; set; }
        public HL7V3_CS DetailCode { get; set; }
        public HL7V3_ST NoteText { get; set; }

        /// <summary>
        /// Validates the Escape item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            bool validated = this.EscapeControlId.Validate();
            // &= does not short-circuit, so DetailCode.Validate runs even after the control id has
            // failed. The result is true only when both checks are true.
            validated &= this.DetailCode.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the Escape item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The control id and then the detail code are written unconditionally, in that order,
            // before the optional note.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + ESCAPE_CONTROL_TAG);
            this.EscapeControlId.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + DETAIL_CODE_TAG);
            this.DetailCode.WriteXml(writer);
            writer.WriteEndElement();

            //Write optional fields
            if (this.NoteText.Validate())
            {
                // An unset note leaves no ESC.note_txt element at all.
                writer.WriteStartElement(ITEM_TAG + "." + NOTE_TEXT_TAG);
                this.NoteText.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Escape details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        public override void ReadXml(XmlReader reader)
        {
            // The reader must be on the ESC opening element, because the first Read steps past it
            // into the children.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // For "ESC.detail_cd" the dot is at index 3, so Substring(4) gives "detail_cd" for
                // the switch.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case ESCAPE_CONTROL_TAG:
                        this.EscapeControlId.ReadXml(reader);
                        break;
                    case DETAIL_CODE_TAG:
                        this.DetailCode.ReadXml(reader);
                        break;
                    case NOTE_TEXT_TAG:
                        this.NoteText.ReadXml(reader);
                        break;

                    // Unrecognised children are passed to ReadUnknownElement and reported instead
                    // of raising an error. Reading then goes on with the next node, so one
                    // unexpected field does not stop the rest of the item from being read.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Escape item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
