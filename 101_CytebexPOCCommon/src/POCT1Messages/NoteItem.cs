using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// Note segment ("NTE"), holding a single text field. It is nested inside observation and
    /// operator segments.
    /// </summary>
    public class NoteItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "NTE";
        private const string TEXT_TAG = "text";

        public NoteItem()
        {
            this.Text = new HL7V3_ST();
        }

        public HL7V3_ST Text { get; set; }

        /// <summary>
        /// Validates the Note item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            bool validated = this.Text.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the Note item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // The text element is always written, even when empty. Validate reports whether text
            // is present.
            writer.WriteStartElement(ITEM_TAG + "." + TEXT_TAG);
            this.Text.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Note details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        public override void ReadXml(XmlReader reader)
        {
            // Stops on the closing NTE tag, so a parent reading several notes in a row resumes
            // after each one.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case TEXT_TAG:
                        this.Text.ReadXml(reader);
                        break;

                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Note item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
