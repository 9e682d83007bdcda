/*
 * Represents the POCT1 operator (OPR) item: operator id, entry method, name, an access control
 * block, a validation code and a list of notes. Validate looks only at the operator id. WriteXml
 * always writes the id and adds every other part only if it validates. The access control block
 * and each note are written by their own WriteXml, with no "OPR." wrapper. ReadXml routes
 * "OPR."-prefixed children to the matching field, passes an ACC child to the existing
 * AccessControl object and builds a new NoteItem for every NTE child.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class OperatorItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "OPR";
        private const string OPERATOR_ID_TAG = "operator_id";
        private const string NAME_TAG = "name";
        private const string TORRELIX_ID_ENTRY_METHOD_TAG = "torrelix_id_entry_method";
        private const string TORRELIX_VALIDATION_TAG = "torrelix_validation_code";

        public OperatorItem()
        {
            this.OperatorId = new HL7V3_ST();
            this.Name = new HL7V3_PN();
            // AccessControl is created up front. An incoming ACC child is read into this object,
            // and WriteXml can call its Validate without a null check.
            this.AccessControl = new AccessControlItem();
            this.TorrelixOperatorIDEntryMethod = new HL7V3_CS();
            this.TorrelixValidationCode = new HL7V3_CS();
            // The list starts empty. Notes come only from NTE children in ReadXml or from callers
            // adding to the list.
            this.Notes = new List<NoteItem>();
        }

        public HL7V3_ST OperatorId { get; set; }
        public HL7V3_PN Name { get; set; }
        public AccessControlItem AccessControl { get; set; }
        public List<NoteItem> Notes { get; set; }
        public HL7V3_CS TorrelixOperatorIDEntryMethod { get; set; }
        public HL7V3_CS TorrelixValidationCode { get; set; }

        /// <summary>
        /// Validates the Operator item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            // As far as this check goes, the name, access control, codes and notes are all
            // optional.
            bool validated = this.OperatorId.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the Operator item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Write order is operator id, entry method, name, access control, validation code,
            // then notes.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + OPERATOR_ID_TAG);
            // This is written even when unset, so every OPR element has an OPR.operator_id child.
            this.OperatorId.WriteXml(writer);
            writer.WriteEndElement();

            if (this.TorrelixOperatorIDEntryMethod.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_ID_ENTRY_METHOD_TAG);
                this.TorrelixOperatorIDEntryMethod.WriteXml(writer);
                writer.WriteEndElement();
            }

            //Write optional fields
            if (this.Name.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + NAME_TAG);
                this.Name.WriteXml(writer);
                writer.WriteEndElement();
            }

            // AccessControlItem.WriteXml is called directly inside OPR, with no OPR.-prefixed
            // element opened around it.
            if (this.AccessControl.Validate())
            {
                this.AccessControl.WriteXml(writer);
            }

            if (this.TorrelixValidationCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_VALIDATION_TAG);
                this.TorrelixValidationCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            // NoteItem.WriteXml writes each note whole, as an NTE element carrying NTE.text. An
            // empty list adds nothing.
            if (this.Notes.Count > 0)
            {
                foreach (NoteItem n in this.Notes)
                {
                    n.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Operator details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Significant functionality, cannot be split further")]
        public override void ReadXml(XmlReader reader)
        {
            // The reader is expected to be on the OPR opening element, since the first Read moves
            // into its children.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // "OPR.name" splits at index 3 into "name". "ACC" and "NTE" have no dot, so
                // IndexOf gives -1 and the whole name reaches the switch.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case OPERATOR_ID_TAG:
                        this.OperatorId.ReadXml(reader);
                        break;
                    case NAME_TAG:
                        this.Name.ReadXml(reader);
                        break;
                    case TORRELIX_ID_ENTRY_METHOD_TAG:
                        this.TorrelixOperatorIDEntryMethod.ReadXml(reader);
                        break;
                    case TORRELIX_VALIDATION_TAG:
                        this.TorrelixValidationCode.ReadXml(reader);
                        break;
                    // The access control block is read into the existing object. A second ACC
                    // child would be read into that same object, not kept separately.
                    case "ACC":
                        this.AccessControl.ReadXml(reader);
                        break;
                    // A new NoteItem is created for each NTE child and appended in document order.
                    // Earlier notes in the list are kept.
                    case "NTE":
                        var noteItem = new NoteItem();
                        noteItem.ReadXml(reader);
                        this.Notes.Add(noteItem);
                        break;

                    // Unknown children are logged under "Alert" and skipped, and parsing goes on
                    // with the next node.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Operator item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
