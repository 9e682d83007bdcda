/*
 * Holds one RSN result note made of a prompt, its content, an id code and two coded flags, and
 * moves it between objects and POCT1 XML. Validate, WriteXml and ReadXml all work on the five
 * fields the constructor creates. WriteXml names each child element from the item tag, the
 * inherited MESSAGE_PREFIX and a field tag, and ReadXml recognises a child by the part of its name
 * after the first dot.
 */
namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    using POCT1Messages.HL7V3DataTypes;
    using System.Xml;

    public class ResultNoteItem : POCT1CustomMessageItems.POCT1CustomMessageItem
    {
        /// <summary>
        /// Private, so only this class builds or matches the RSN element name; ReadXml compares it
        /// with reader.Name to detect the end of the item.
        /// </summary>
        private const string ITEM_TAG = "RSN";

        private const string PROMPT_TAG = "torrelix_prompt";
        private const string CONTENT_TAG = "torrelix_content";
        private const string ID_TAG = "torrelix_id";
        private const string CHARTABLE_TAG = "torrelix_chartable";
        private const string ENTRY_TAG = "torrelix_entry";

        public ResultNoteItem()
        {
            this.Prompt = new HL7V3_ST();
            this.Content = new HL7V3_ST();
            this.Id = new HL7V3_CV();
            this.Chartable = new HL7V3_CS();
            this.Entry = new HL7V3_CS();
        }

        public HL7V3_ST Prompt { get; set; }
        public HL7V3_ST Content { get; set; }
        public HL7V3_CV Id { get; set; }
        public HL7V3_CS Chartable { get; set; }
        public HL7V3_CS Entry { get; set; }

        /// <summary>
        /// All five fields are required: evaluation stops at the first failing one in the order
        /// Prompt, Content, Id, Chartable, Entry, and false is returned without checking the rest.
        /// </summary>
        public override bool Validate()
        {
            bool valid = this.Prompt.Validate();

            if (valid)
            {
                valid = this.Content.Validate();
            }

            if (valid)
            {
                valid = this.Id.Validate();
            }

            if (valid)
            {
                valid = this.Chartable.Validate();
            }

            if (valid)
            {
                valid = this.Entry.Validate();
            }

            return valid;
        }

        /// <summary>
        /// Emits all five child elements regardless of content, nested inside one RSN element that
        /// is closed at the end.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // Start Result Note Item
            writer.WriteStartElement(ITEM_TAG);

            // Write Prompt
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PROMPT_TAG);
            this.Prompt.WriteXml(writer);
            writer.WriteEndElement();

            // Write Content
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + CONTENT_TAG);
            this.Content.WriteXml(writer);
            writer.WriteEndElement();

            // Write Id
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + ID_TAG);
            this.Id.WriteXml(writer);
            writer.WriteEndElement();

            // Write Chartable
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + CHARTABLE_TAG);
            this.Chartable.WriteXml(writer);
            writer.WriteEndElement();

            // Write Entry
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + ENTRY_TAG);
            this.Entry.WriteXml(writer);
            writer.WriteEndElement();

            // End Result Note Item
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each recognised child is handed to its field's own ReadXml; the loop then continues from
        /// wherever that call left the reader until the closing RSN element appears.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Loop through all nodes and absorb the ResultNote parameters
            while (reader.Read())
            {
                // End Result Note Item
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    return;
                }

                // For RSN.torrelix_id, IndexOf returns 3 and the remainder torrelix_id selects the
                // Id case; a name without a dot is matched whole.
                string localName = reader.LocalName;
                int index = localName.IndexOf('.');
                localName = localName.Substring(index + 1);
                switch (localName)
                {
                    case PROMPT_TAG:
                        this.Prompt.ReadXml(reader);
                        break;

                    case CONTENT_TAG:
                        this.Content.ReadXml(reader);
                        break;

                    case ID_TAG:
                        this.Id.ReadXml(reader);
                        break;

                    case CHARTABLE_TAG:
                        this.Chartable.ReadXml(reader);
                        break;

                    case ENTRY_TAG:
                        this.Entry.ReadXml(reader);
                        break;

                    // Unrecognised nodes end parsing with an exception rather than being skipped.
                    default:
                        throw new System.Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }
    }
}
