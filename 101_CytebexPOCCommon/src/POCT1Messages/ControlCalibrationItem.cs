namespace Cytebex.POC.Common.POCT1Messages
{
    using System.Collections.Generic;
    using System.Xml;
    using Cytebex.POC.Framework;
    using HL7V3DataTypes;

    /// <summary>
    /// POCT1 Report Item ControlCalibrationItem
    /// </summary>
    public class ControlCalibrationItem : POCT1MessageItem
    {
        /// <summary>
        /// Control/calibration item (CTC). It describes the control or calibrator material and
        /// holds the observations measured on it.
        /// </summary>
        private const string LOCAL_TAG = "CTC";

        private const string NAME_TAG = "name";
        private const string LOT_NUMBER_TAG = "lot_number";
        private const string EXPIRATION_DATE_TAG = "expiration_date";
        private const string LEVEL_CODE_TAG = "level_cd";
        /// <summary>
        /// Note the hyphen in this tag name; it must match the wire name exactly.
        /// </summary>
        private const string CAL_VER_TAG = "cal-ver_repetition";
        private const string TORRELIX_OUTCOME_TAG = "torrelix_outcome";

        /// <summary>
        /// ControlCalibrationItem Initialize Constructor
        /// </summary>
        public ControlCalibrationItem()
        {
            this.Name = new HL7V3_ST();
            this.LotNumber = new HL7V3_CS();
            this.ExpirationDate = new HL7V3_TS();
            this.LevelCode = new HL7V3_CV();
            this.CalVerRepetition = new HL7V3_INT();
            this.TorrelixOutcome = new HL7V3_CS();

            // Observations start as an empty list and grow only by appending during reads.
            this.Observations = new List<ObservationItem>();
        }

        /// <summary>
        /// Gets or sets the item Name
        /// </summary>
        public HL7V3_ST Name { get; set; }

        /// <summary>
        /// Gets or sets the item LotNumber
        /// </summary>
        public HL7V3_CS LotNumber { get; set; }

        /// <summary>
        /// Gets or sets the item ExpirationDate
        /// </summary>
        public HL7V3_TS ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the item LevelCode
        /// </summary>
        public HL7V3_CV LevelCode { get; set; }

        /// <summary>
        /// Gets or sets the item Cal Ver Repetition
        /// </summary>
        public HL7V3_INT CalVerRepetition { get; set; }

        /// <summary>
        /// Gets or sets collection of observations
        /// </summary>
        public List<ObservationItem> Observations { get; set; }

        /// <summary>
        /// Gets or sets the item TorrelixOutcome
        /// </summary>
        public HL7V3_CS TorrelixOutcome { get; set; }

        /// <summary>
        /// Validate all data values are different from NULLs
        /// </summary>
        /// <returns>Returns true to indicate all parameters are valid</returns>
        public override bool Validate()
        {
            // Only the name is required. Every observation must also validate, and an empty list
            // passes.
            bool valid = this.Name.Validate();

            // The &= runs every observation's Validate, with no early exit.
            if (this.Observations.Count > 0)
            {
                foreach (ObservationItem observation in this.Observations)
                {
                    valid &= observation.Validate();
                }
            }

            return valid;
        }

        /// <summary>
        /// Overload method to write item XML elements and attributes
        /// </summary>
        /// <param name="writer">Xml writer. This is the master Writer object where the
        /// item XML Stream will be added as a new child</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Start Item Control Calibration Element
            writer.WriteStartElement(LOCAL_TAG);

            // Write Name Element
            writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + NAME_TAG);
            // The name is always written. The other scalar fields are written only when they
            // validate.
            Name.WriteXml(writer);
            writer.WriteEndElement();

            // Write Lot Number Element
            if (this.LotNumber.Validate())
            {
                writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + LOT_NUMBER_TAG);
                LotNumber.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write Expiration Date Element
            if (this.ExpirationDate.Validate())
            {
                writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + EXPIRATION_DATE_TAG);
                ExpirationDate.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write Control Level Code Element
            if (this.LevelCode.Validate())
            {
                writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + LEVEL_CODE_TAG);
                LevelCode.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write Cal Ver Repetition Element
            if (this.CalVerRepetition.Validate())
            {
                writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + CAL_VER_TAG);
                CalVerRepetition.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write Torrelix Outcome Element
            if (this.TorrelixOutcome.Validate())
            {
                writer.WriteStartElement(LOCAL_TAG + MESSAGE_PREFIX + TORRELIX_OUTCOME_TAG);
                TorrelixOutcome.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Write all existing Observations
            if (this.Observations.Count > 0)
            {
                // Observations are nested after all scalar fields. Each one writes its own
                // element, so the scalar fields must come first to keep this order.
                foreach (ObservationItem item in this.Observations)
                {
                    item.WriteXml(writer);
                }
            }

            // End Item Control Calibration Element
            writer.WriteEndElement();
        }

        /// <summary>
        /// Overload method to write item XML elements from XmlReader
        /// </summary>
        /// <param name="reader">Xml reader. This is the stream from which
        /// the item parameters will be read</param>
        public override void ReadXml(XmlReader reader)
        {
            // Reads until the closing CTC tag, matching child names after the first dot.
            while (reader.Read())
            {
                // End Element CTC
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == LOCAL_TAG)
                {
                    // Stopping on the end tag leaves the reader there, for the caller to continue
                    // with the next sibling.
                    return;
                }

                string localName = reader.LocalName;

                // Remove the "CTC." from the name of the parameter
                int index = localName.IndexOf('.');
                localName = localName.Substring(index + 1);

                switch (localName)
                {
                    case NAME_TAG:
                        Name.ReadXml(reader);
                        break;

                    case LOT_NUMBER_TAG:
                        LotNumber.ReadXml(reader);
                        break;

                    case EXPIRATION_DATE_TAG:
                        ExpirationDate.ReadXml(reader);
                        break;

                    case LEVEL_CODE_TAG:
                        LevelCode.ReadXml(reader);
                        break;

                    case CAL_VER_TAG:
                        CalVerRepetition.ReadXml(reader);
                        break;

                    case TORRELIX_OUTCOME_TAG:
                        TorrelixOutcome.ReadXml(reader);
                        break;

                    // Nested observation elements arrive under their own item tag, which has no
                    // dot, so the whole name "OBS" is matched. Each one is read fully and
                    // appended.
                    case "OBS":
                        ObservationItem observationItem = new ObservationItem();
                        observationItem.ReadXml(reader);
                        this.Observations.Add(observationItem);
                        break;

                    // Unknown children are consumed and logged rather than thrown, so extra vendor
                    // fields do not stop the parse.
                    default:
                        string unknownMessage = this.ReadUnknownElement(reader);
                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Control Calibration item: " + unknownMessage);
                        break;
                }
            }
        }
    }
}
