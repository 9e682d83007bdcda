using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// One control or calibration entry; only Name and Observations are created by the constructor,
    /// so every other element is omitted until it is set.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ControlCalibrationItem
    {
        /// <summary>
        /// A multiple repeating fields
        /// </summary>
        [XmlElement("CTC.name")]
        public HL7V3_ST Name { get; set; }

        [XmlElement("CTC.lot_number")]
        public HL7V3_CS LotNumber { get; set; }

        [XmlElement("CTC.expiration_date")]
        public HL7V3_TS ExpirationDate { get; set; }

        [XmlElement("CTC.level_cd")]
        public HL7V3_CV LevelCode { get; set; }

        /// <summary>
        /// The element name contains a hyphen, which is valid in XML names, so it must be kept
        /// exactly as written.
        /// </summary>
        [XmlElement("CTC.cal-ver_repetition")]
        public HL7V3_INT CalVerRepetition { get; set; }

        // For Liquid control entry, this can be either C(critical) or W(warning) value
        // For Cal-Ver entry type, this can be either C or N value.
        // For Cal entry type, this is nothing.
        [XmlElement("CTC.torrelix_outcome")]
        public HL7V3_CS TorrelixOutcome { get; set; }

        /// <summary>
        /// A list of OBS objects. It must be at least one per message.
        /// </summary>
        [XmlElement("OBS")]
        public List<ObservationItem> Observations { get; set; }

        /// <summary>
        /// A list of a set of ISC(Internal Simulator Channel) signals. This is optional field and the fluidic device might be larger than 1. It  is used in a case of electronic QC lot entry.
        /// </summary>
        [XmlElement("ISC")]
        public List<InternalSimulatorChannelItem> InternalSimulatorChannels { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlCalibrationItem()
        {
            // Observations starts empty, so the at-least-one rule is left to the caller;
            // InternalSimulatorChannels stays null and writes no ISC.
            Name = new HL7V3_ST();
            Observations = new List<ObservationItem>();
        }
    }
}
