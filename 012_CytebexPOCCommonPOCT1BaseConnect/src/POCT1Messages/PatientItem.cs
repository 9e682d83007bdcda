using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 patient item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientItem"/> class.
        /// </summary>
        public PatientItem()
        {
            // Only the patient id is created. All other patient fields stay null and their
            // elements are omitted unless set.
            PatientId = new HL7V3_ST();
        }

        /// <summary>
        /// Gets or sets the patient id
        /// </summary>
        [XmlElement("PT.patient_id")]
        public HL7V3_ST PatientId { get; set; }

        /// <summary>
        /// Gets or sets the torrelix patient id - direct, ea 
        /// </summary>
        [XmlElement("PT.torrelix_id_entry_method")]
        public HL7V3_CS TorrelixPatientIDEntryMethod { get; set; }

        /// <summary>
        /// Gets or sets the location
        /// </summary>
        [XmlElement("PT.location")]
        public HL7V3_ST Location { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [XmlElement("PT.name")]
        public HL7V3_PN Name { get; set; }

        /// <summary>
        /// Gets or sets the birth date
        /// </summary>
        [XmlElement("PT.birth_date")]
        public HL7V3_TS BirthDate { get; set; }

        /// <summary>
        /// Gets or sets the torrelix age 
        /// </summary>
        [XmlElement("PT.torrelix_age")]
        public HL7V3_PQ TorrelixAge { get; set; }

        /// <summary>
        /// Gets or sets the gender
        /// </summary>
        [XmlElement("PT.gender_cd")]
        public HL7V3_CS Gender { get; set; }

        /// <summary>
        /// Gets or sets the weight
        /// </summary>
        [XmlElement("PT.weight")]
        public HL7V3_PQ Weight { get; set; }

        /// <summary>
        /// Gets or sets the height
        /// </summary>
        [XmlElement("PT.height")]
        public HL7V3_PQ Height { get; set; }

        /// <summary>
        /// Written as PT.torrelix_validation_code, and only when assigned.
        /// </summary>
        [XmlElement("PT.torrelix_validation_code")]
        public HL7V3_CS TorrelixValidationCode { get; set; }
    }
}
