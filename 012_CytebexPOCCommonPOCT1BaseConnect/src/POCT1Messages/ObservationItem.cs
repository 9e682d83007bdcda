using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an observation item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ObservationItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObservationItem"/> class.
        /// </summary>
        public ObservationItem()
        {
            // The observation id, value and method code are always present. The description,
            // status, interpretation, the three limit ranges and the QC level codes stay null and
            // are omitted unless set.
            ObservationId = new HL7V3_CE();
            // The value is a physical quantity (HL7V3_PQ), so a numeric result travels together
            // with its unit.
            Value = new HL7V3_PQ();
            // The Notes list is not created here, so it stays null until a caller assigns it.
            // Callers must create the list before adding notes to it.
            MethodCode = new HL7V3_CS();
        }

        /// <summary>
        /// Gets or sets the observation id
        /// </summary>
        [XmlElement("OBS.observation_id")]
        public HL7V3_CE ObservationId { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [XmlElement("OBS.value")]
        public HL7V3_PQ Value { get; set; }

        /// <summary>
        /// Gets or sets the torrelix description
        /// </summary>
        [XmlElement("OBS.torrelix_desc")]
        public HL7V3_ST TorrelixDescription { get; set; }

        /// <summary>
        /// Gets or sets the method code
        /// </summary>
        [XmlElement("OBS.method_cd")]
        public HL7V3_CS MethodCode { get; set; }

        /// <summary>
        /// Gets or sets the status code
        /// </summary>
        [XmlElement("OBS.status_cd")]
        public HL7V3_CS StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the interpretation code
        /// </summary>
        [XmlElement("OBS.interpretation_cd")]
        public HL7V3_CS InterpretationCode { get; set; }

        /// <summary>
        /// Gets or sets the normal low high limit
        /// </summary>
        [XmlElement("OBS.normal_lo-hi_limit")]
        public HL7V3_IVLPQ NormalLowHighLimit { get; set; }

        /// <summary>
        /// Gets or sets the critical low high limit
        /// </summary>
        [XmlElement("OBS.critical_lo-hi_limit")]
        public HL7V3_IVLPQ CriticalLowHighLimit { get; set; }

        /// <summary>
        /// Gets or sets the torrelix institutional low high limit
        /// </summary>
        [XmlElement("OBS.torrelix_inst_lo-hi_limit")]
        public HL7V3_IVLPQ TorrelixInstLowHighLimit { get; set; }

        /// <summary>
        /// Gets or sets the torrelix internal qc level1 result
        /// </summary>
        [XmlElement("OBS.torrelix_int_qc_l1")]
        public HL7V3_CS TorrelixIntQcL1 { get; set; }

        /// <summary>
        /// Gets or sets the torrelix internal qc level2 result
        /// </summary>
        [XmlElement("OBS.torrelix_int_qc_l2")]
        public HL7V3_CS TorrelixIntQcL2 { get; set; }

        /// <summary>
        /// Gets or sets the torrelix internal qc level3 result
        /// </summary>
        [XmlElement("OBS.torrelix_int_qc_l3")]
        public HL7V3_CS TorrelixIntQcL3 { get; set; }

        /// <summary>
        /// Gets or sets the notes
        /// </summary>
        [XmlElement("NTE")]
        public List<NoteItem> Notes { get; set; }
    }
}
