using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an internal simulator channel item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class InternalSimulatorChannelItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalSimulatorChannelItem"/> class.
        /// </summary>
        public InternalSimulatorChannelItem()
        {
            // Only the channel, config and channel outcome exist by default. Units, the L1 to L3
            // values and outcomes, and the analytes stay null and are serialized only when set.
            TorrelixChannel = new HL7V3_ST();
            // The config and the per-level outcomes are code types (HL7V3_CS), while the channel
            // values and units are plain strings.
            TorrelixConfig = new HL7V3_CS();
            TorrelixChanOutcome = new HL7V3_ST();
        }

        /// <summary>
        /// Gets or sets the torrelix channel
        /// </summary>
        [XmlElement("ISC.torrelix_channel")]
        public HL7V3_ST TorrelixChannel { get; set; }

        /// <summary>
        /// Gets or sets the torrelix config
        /// </summary>
        [XmlElement("ISC.torrelix_config")]
        public HL7V3_CS TorrelixConfig { get; set; }

        /// <summary>
        /// Gets or sets the torrelix channel outcome
        /// </summary>
        [XmlElement("ISC.torrelix_chan_outcome")]
        public HL7V3_ST TorrelixChanOutcome { get; set; }

        /// <summary>
        /// Gets or sets the torrelix units
        /// </summary>
        [XmlElement("ISC.torrelix_chan_units")]
        public HL7V3_ST TorrelixChanUnits { get; set; }

        /// <summary>
        /// Gets or sets the torrelix channel level1
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L1")]
        public HL7V3_ST TorrelixChanL1 { get; set; }

        /// <summary>
        /// Gets or sets the torrelix level1 channel outcome
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L1_outcome")]
        public HL7V3_CS TorrelixChanL1Outcome { get; set; }

        /// <summary>
        /// Gets or sets the torrelix channel level2
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L2")]
        public HL7V3_ST TorrelixChanL2 { get; set; }

        /// <summary>
        /// Gets or sets the torrelix level2 channel outcome
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L2_outcome")]
        public HL7V3_CS TorrelixChanL2Outcome { get; set; }

        /// <summary>
        /// Gets or sets the torrelix channel level3
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L3")]
        public HL7V3_ST TorrelixChanL3 { get; set; }

        /// <summary>
        /// Gets or sets the torrelix level3 channel outcome
        /// </summary>
        [XmlElement("ISC.torrelix_chan_L3_outcome")]
        public HL7V3_CS TorrelixChanL3Outcome { get; set; }

        /// <summary>
        /// Gets or sets the available analytes
        /// </summary>
        [XmlElement("ISC.torrelix_analytes")]
        public HL7V3_ST TorrelixAnalytes { get; set; }
    }
}
