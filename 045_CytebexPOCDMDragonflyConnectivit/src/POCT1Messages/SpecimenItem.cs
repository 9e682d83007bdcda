/*
 * Serialization model of a specimen element: collection time, specimen ID, source code and type
 * code, each under an SPC.-prefixed element name.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines specimen element in the OBS.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class SpecimenItem
    {
        /// <summary>
        /// Initializes a new instance of the SpecimenItem class.
        /// </summary>
        public SpecimenItem()
        {
            // Only the time is created here. The ID, source and type stay null and are left out of
            // the serialized output until assigned, so readers must expect null for any of them
            // that a message omits.
            SpecimenTime = new HL7V3_TS();
        }

        /// <summary>
        /// Gets or sets specimen time.
        /// </summary>
        [XmlElement("SPC.specimen_dttm")]
        public HL7V3_TS SpecimenTime { get; set; }

        /// <summary>
        /// Gets or sets specimen ID.
        /// </summary>
        [XmlElement("SPC.specimen_id")]
        public HL7V3_CV SpecimenId { get; set; }

        /// <summary>
        /// Gets or sets specimen source code.
        /// </summary>
        [XmlElement("SPC.source_cd")]
        public HL7V3_CE SourceCode { get; set; }

        /// <summary>
        /// Gets or sets specimen type code.
        /// </summary>
        [XmlElement("SPC.type_cd")]
        public HL7V3_CE TypeCode { get; set; }
    }
}
