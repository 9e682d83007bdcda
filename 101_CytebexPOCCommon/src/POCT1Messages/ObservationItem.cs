/*
 * Represents one POCT1 observation (OBS) result. It holds an id, a numeric or qualitative value,
 * method, status and interpretation codes, three low-high limit ranges and any number of attached
 * notes. Validate requires the id, the method code and at least one of the two values. WriteXml
 * always writes the id, writes every other single field only if it validates, and finally writes
 * each note as a nested NTE element through NoteItem.WriteXml. ReadXml strips the "OBS." prefix
 * from child names and creates a new NoteItem for each NTE child, appending it to the Note list in
 * document order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class ObservationItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "OBS";
        private const string OBSERVATION_ID_TAG = "observation_id";
        private const string VALUE_TAG = "value";
        private const string QUALITATIVE_VALUE_TAG = "qualitative_value";
        private const string METHOD_CODE_TAG = "method_cd";
        private const string STATUS_CODE_TAG = "status_cd";
        private const string INTERPRETATION_CODE_TAG = "interpretation_cd";
        private const string NORMAL_LOW_HIGH_LIMIT_TAG = "normal_lo-hi_limit";
        private const string CRITICAL_LOW_HIGH_LIMIT_TAG = "critical_lo-hi_limit";
        /// <summary>
        /// The limit tags contain a hyphen ("lo-hi"), and the switch in ReadXml must match these
        /// exact strings.
        /// </summary>
        private const string TORRELIX_INST_LOW_HIGH_LIMIT_TAG = "torrelix_inst_lo-hi_limit";

        public ObservationItem()
        {
            this.ObservationId = new HL7V3_CE();
            this.Value = new HL7V3_PQ();
            this.QualitativeValue = new HL7V3_CV();
            this.MethodCode = new HL7V3_CS();
            this.StatusCode = new HL7V3_CS();
            this.InterpretationCode = new HL7V3_CS();
            this.NormalLowHighLimit = new HL7V3_IVLPQ();
            this.CriticalLowHighLimit = new HL7V3_IVLPQ();
            this.TorrelixInstLowHighLimit = new HL7V3_IVLPQ();
            // The note list starts empty, so WriteXml writes no NTE elements unless notes are
            // added or read.
            this.Note = new List<NoteItem>();
        }

        public HL7V3_CE ObservationId { get; set; }
        public HL7V3_PQ Value { get; set; }
        public HL7V3_CV QualitativeValue { get; set; }
        public HL7V3_CS MethodCode { get; set; }
        public HL7V3_CS StatusCode { get; set; }
        public HL7V3_CS InterpretationCode { get; set; }
        public HL7V3_IVLPQ NormalLowHighLimit { get; set; }
        public HL7V3_IVLPQ CriticalLowHighLimit { get; set; }
        public HL7V3_IVLPQ TorrelixInstLowHighLimit { get; set; }
        public List<NoteItem> Note { get; set; }

        /// <summary>
        /// Validates the Observation item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            bool validated = this.ObservationId.Validate();
            // The || is evaluated before the &=, so this is validated = validated & (Value ||
            // QualitativeValue). QualitativeValue.Validate is called only if Value fails. For
            // example, a valid numeric value with no qualitative value still passes this step.
            validated &= this.Value.Validate() || this.QualitativeValue.Validate();
            // MethodCode must validate as well, so an observation with an id and a value but no
            // method code fails.
            validated &= this.MethodCode.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the Observation item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Element order is fixed: id, value, qualitative value, method, status,
            // interpretation, the three limits, then the notes.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields

            writer.WriteStartElement(ITEM_TAG + "." + OBSERVATION_ID_TAG);
            // The id element is written even when ObservationId would fail Validate.
            this.ObservationId.WriteXml(writer);
            writer.WriteEndElement();

            //Write optional fields
            if (this.Value.Validate())
            {
                // Value and QualitativeValue are each checked on their own here, so both are
                // written when both validate.
                writer.WriteStartElement(ITEM_TAG + "." + VALUE_TAG);
                this.Value.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.QualitativeValue.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + QUALITATIVE_VALUE_TAG);
                this.QualitativeValue.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.MethodCode.Validate())
            {
                // Although Validate requires MethodCode, here it is written only when it
                // validates, like the other optional fields.
                writer.WriteStartElement(ITEM_TAG + "." + METHOD_CODE_TAG);
                this.MethodCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.StatusCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + STATUS_CODE_TAG);
                this.StatusCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.InterpretationCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + INTERPRETATION_CODE_TAG);
                this.InterpretationCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.NormalLowHighLimit.Validate())
            {
                // Each limit range becomes its own OBS.*_lo-hi_limit element, and a range that
                // fails Validate is left out.
                writer.WriteStartElement(ITEM_TAG + "." + NORMAL_LOW_HIGH_LIMIT_TAG);
                this.NormalLowHighLimit.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.CriticalLowHighLimit.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + CRITICAL_LOW_HIGH_LIMIT_TAG);
                this.CriticalLowHighLimit.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.TorrelixInstLowHighLimit.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_INST_LOW_HIGH_LIMIT_TAG);
                this.TorrelixInstLowHighLimit.WriteXml(writer);
                writer.WriteEndElement();
            }
            // Notes come last. NoteItem.WriteXml writes each one as a complete NTE element
            // containing NTE.text, with no "OBS." name. An empty list writes nothing.
            if (this.Note.Count > 0)
            {
                foreach (NoteItem n in this.Note)
                {
                    n.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Observation details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Significant functionality, cannot be split further")]
        public override void ReadXml(XmlReader reader)
        {
            // The reader must be on the OBS opening element. NoteItem.ReadXml stops on its own
            // closing NTE tag, so the end check below breaks only on this item's closing OBS tag.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // "OBS.status_cd" gives offset 3 and "status_cd". A note arrives as "NTE" with no
                // dot, so IndexOf is -1, Substring(0) keeps "NTE", and it reaches its case below.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case OBSERVATION_ID_TAG:
                        this.ObservationId.ReadXml(reader);
                        break;
                    case VALUE_TAG:
                        this.Value.ReadXml(reader);
                        break;
                    case QUALITATIVE_VALUE_TAG:
                        this.QualitativeValue.ReadXml(reader);
                        break;
                    case METHOD_CODE_TAG:
                        this.MethodCode.ReadXml(reader);
                        break;
                    case STATUS_CODE_TAG:
                        this.StatusCode.ReadXml(reader);
                        break;
                    case INTERPRETATION_CODE_TAG:
                        this.InterpretationCode.ReadXml(reader);
                        break;
                    case NORMAL_LOW_HIGH_LIMIT_TAG:
                        this.NormalLowHighLimit.ReadXml(reader);
                        break;
                    case CRITICAL_LOW_HIGH_LIMIT_TAG:
                        this.CriticalLowHighLimit.ReadXml(reader);
                        break;
                    case TORRELIX_INST_LOW_HIGH_LIMIT_TAG:
                        this.TorrelixInstLowHighLimit.ReadXml(reader);
                        break;
                    // Each NTE child makes a fresh NoteItem, so repeated notes are all kept.
                    // Reading twice into the same ObservationItem appends to the notes already in
                    // the list instead of clearing them.
                    case "NTE":
                        var noteItem = new NoteItem();
                        noteItem.ReadXml(reader);
                        this.Note.Add(noteItem);
                        break;

                    default:
                        {
                            // Unknown children are passed to ReadUnknownElement and logged with
                            // the text it returns, and parsing continues.
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Observation item: " + elementXml);
                        }
                        break;
                }
            }
        }
    }
}
