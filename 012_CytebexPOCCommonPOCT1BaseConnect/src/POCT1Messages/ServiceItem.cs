using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 service item (common base for all services)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ServiceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceItem"/> class.
        /// </summary>
        public ServiceItem()
        {
            // The role, observation time, status, torrelix status and star code are always written.
            // The reason code, sequence number and QCC fields are written only when set.
            RoleCode = new HL7V3_CS();
            ObservationTime = new HL7V3_TS();
            StatusCode = new HL7V3_CS();
            TorrelixStatus = new HL7V3_CS();
            // The role code comment lists C, Q or P, but no value is checked here.
            TorrelixStarCode = new HL7V3_CS();
        }

        /// <summary>
        /// Gets or sets the role code (C, Q, or P)
        /// </summary>
        [XmlElement("SVC.role_cd")]
        public HL7V3_CS RoleCode { get; set; }

        /// <summary>
        /// Gets or sets the observation time
        /// </summary>
        [XmlElement("SVC.observation_dttm")]
        public HL7V3_TS ObservationTime { get; set; }

        /// <summary>
        /// Gets or sets the status code
        /// </summary>
        [XmlElement("SVC.status_cd")]
        public HL7V3_CS StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the reason code
        /// </summary>
        [XmlElement("SVC.reason_cd")]
        public HL7V3_CS ReasonCode { get; set; }

        /// <summary>
        /// Gets or sets the sequence number
        /// </summary>
        [XmlElement("SVC.sequence_nbr")]
        public HL7V3_INT SequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the torrelix status
        /// </summary>
        [XmlElement("SVC.torrelix_status")]
        public HL7V3_CS TorrelixStatus { get; set; }

        /// <summary>
        /// Gets or sets the torrelix star code - IDAL_STAR Results Codes
        /// </summary>
        [XmlElement("SVC.torrelix_starcode")]
        public HL7V3_CS TorrelixStarCode { get; set; }

        /// <summary>
        /// Gets or sets the QCC Information
        /// </summary>
        [XmlElement("SVC.torrelix_qcc")]
        public HL7V3_ST TorrelixQCC { get; set; }

        /// <summary>
        /// Gets or sets the QCC Description Information
        /// </summary>
        [XmlElement("SVC.torrelix_qcc_desc")]
        public HL7V3_ST TorrelixQCCDesc { get; set; }

    }
}
