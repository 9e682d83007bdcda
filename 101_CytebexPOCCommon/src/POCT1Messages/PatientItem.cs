/*
 * Represents the patient segment of a POCT1 message and converts it to and from XML. The segment
 * holds HL7 V3 typed fields and a list of observation segments. WriteXml emits a "PT" element
 * whose children are named "PT." plus a field tag. ReadXml walks the reader up to the closing "PT"
 * element and strips each element name up to its first dot. It then hands the reader to the
 * matching field, or to a new ObservationItem for each observation.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
    using System.Collections.Generic;
    using System.Xml;

    using HL7V3DataTypes;

    public class PatientItem : POCT1MessageItem
    {
        /// <summary>
        /// Name of the enclosing element. Each child element is named with this tag, a dot and one
        /// of the field tags below, so the patient id is written as "PT.patient_id".
        /// </summary>
        private const string ITEM_TAG = "PT";

        private const string PATIENT_ID_TAG = "patient_id";
        private const string LOCATION_TAG = "location";
        private const string NAME_TAG = "name";
        private const string BIRTH_DATE_TAG = "birth_date";
        private const string GENDER_TAG = "gender_cd";
        private const string HEIGHT_TAG = "height";
        private const string WEIGHT_TAG = "weight";
        private const string TORRELIX_ID_ENTRY_METHOD_TAG = "torrelix_id_entry_method";
        private const string TORRELIX_VALIDATION_TAG = "torrelix_validation_code";

        /// <summary>
        /// Every field starts as an empty typed value and the observation list as an empty list.
        /// Validate, WriteXml and ReadXml can then call into them directly, as long as no caller
        /// assigns null to a property.
        /// </summary>
        public PatientItem()
        {
            PatientId = new HL7V3_ST();
            Location = new HL7V3_ST();
            Name = new HL7V3_PN();
            BirthDate = new HL7V3_TS();
            Gender = new HL7V3_CS();
            Weight = new HL7V3_PQ();
            Height = new HL7V3_PQ();
            TorrelixPatientIDEntryMethod = new HL7V3_CS();
            TorrelixValidationCode = new HL7V3_CS();

            Observations = new List<ObservationItem>();
        }

        public HL7V3_ST PatientId { get; set; }
        public HL7V3_ST Location { get; set; }
        public HL7V3_PN Name { get; set; }
        public HL7V3_TS BirthDate { get; set; }
        public HL7V3_CS Gender { get; set; }
        public HL7V3_PQ Weight { get; set; }
        public HL7V3_PQ Height { get; set; }
        public HL7V3_CS TorrelixPatientIDEntryMethod { get; set; }
        public HL7V3_CS TorrelixValidationCode { get; set; }

        /// <summary>
        /// Observation segments nested inside this patient. WriteXml emits them after all patient
        /// fields, and ReadXml appends one per "OBS" element in document order.
        /// </summary>
        public List<ObservationItem> Observations { get; set; }

        /// <summary>
        /// Only the patient id decides validity. The other fields are optional and are just left
        /// out of the XML when they fail their own checks.
        /// </summary>
        public override bool Validate()
        {
            bool valid = PatientId.Validate();

            return valid;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // The patient id element is written even when its value fails validation, unlike every
            // field after it.
            writer.WriteStartElement(ITEM_TAG + "." + PATIENT_ID_TAG);
            PatientId.WriteXml(writer);
            writer.WriteEndElement();

            // The optional fields follow in a fixed order that differs from the order of the tag
            // constants. Each one is emitted only when its own Validate call returns true.
            if (TorrelixPatientIDEntryMethod.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_ID_ENTRY_METHOD_TAG);
                TorrelixPatientIDEntryMethod.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Location.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + LOCATION_TAG);
                Location.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Name.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + NAME_TAG);
                Name.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (BirthDate.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + BIRTH_DATE_TAG);
                BirthDate.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Gender.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + GENDER_TAG);
                Gender.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Weight.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + WEIGHT_TAG);
                Weight.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Height.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + HEIGHT_TAG);
                Height.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (TorrelixValidationCode.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_VALIDATION_TAG);
                TorrelixValidationCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (Observations.Count > 0)
            {
                // Each observation writes its own element inside the still-open "PT" element, so
                // observations come after the patient fields and before the closing tag.
                foreach (ObservationItem o in Observations)
                {
                    o.WriteXml(writer);
                }
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Consumes nodes until the end tag of the "PT" element, leaving the reader on that end
            // tag. The loop also ends when the reader runs out of input.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                string str = reader.LocalName;
                // For "PT.gender_cd" the dot is at index 2 and the switch sees "gender_cd". With
                // no dot, IndexOf returns -1 and Substring(0) keeps the whole name.
                int idx = str.IndexOf('.');
                str = str.Substring(idx + 1);

                switch (str)
                {
                    case PATIENT_ID_TAG:
                        PatientId.ReadXml(reader);
                        break;
                    case LOCATION_TAG:
                        Location.ReadXml(reader);
                        break;
                    case NAME_TAG:
                        Name.ReadXml(reader);
                        break;
                    case BIRTH_DATE_TAG:
                        BirthDate.ReadXml(reader);
                        break;
                    case GENDER_TAG:
                        Gender.ReadXml(reader);
                        break;
                    case WEIGHT_TAG:
                        Weight.ReadXml(reader);
                        break;
                    case HEIGHT_TAG:
                        Height.ReadXml(reader);
                        break;
                    case TORRELIX_ID_ENTRY_METHOD_TAG:
                        TorrelixPatientIDEntryMethod.ReadXml(reader);
                        break;
                    case TORRELIX_VALIDATION_TAG:
                        TorrelixValidationCode.ReadXml(reader);
                        break;
                    // Observation elements carry no "PT." prefix, so they match on their whole
                    // local name.
                    case "OBS":
                        ObservationItem obs = new ObservationItem();
                        obs.ReadXml(reader);
                        Observations.Add(obs);
                        break;
                    // Any other name is passed to ReadUnknownElement and logged as a warning, and
                    // reading continues with the next node.
                    default:
                        string unknownTag = ReadUnknownElement(reader);
                        Framework.TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Patient item: " + unknownTag);
                        break;
                }
            }
        }
    }
}
