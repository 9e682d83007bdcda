using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an end of topic item in POCT1 Messag
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class EndOfTopicItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EndOfTopicItem"/> class.
        /// </summary>
        public EndOfTopicItem()
        {
            // Only the topic code is created up front. The update time, control id and torrelix CRC
            // stay null until set, so XmlSerializer leaves those elements out of the output.
            TopicCode = new HL7V3_CV();
        }

        /// <summary>
        /// Gets or sets the topic code field
        /// </summary>
        [XmlElement("EOT.topic_cd")]
        public HL7V3_CV TopicCode { get; set; }

        /// <summary>
        /// Gets or sets the update time field
        /// </summary>
        [XmlElement("EOT.update_dttm")]
        public HL7V3_TS UpdateTime { get; set; }

        /// <summary>
        /// Gets or sets the end of topic control id
        /// </summary>
        [XmlElement("EOT.eot_control_id")]
        public HL7V3_ST EndOfTopicControlId { get; set; }

        /// <summary>
        /// Gets or sets the torrelix CRC
        /// </summary>
        [XmlElement("EOT.torrelix_crc")]
        public HL7V3_INT TorrelixCRC { get; set; }
    }
}
