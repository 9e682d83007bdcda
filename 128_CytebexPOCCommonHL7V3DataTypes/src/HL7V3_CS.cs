namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 CS type has constrained values that are selected from a coded vocabulary.
    /// </summary>
    [Serializable]
    public class HL7V3_CS : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_CS class.
        /// </summary>
        public HL7V3_CS()
        {
            // V and DN start empty so both attributes are always written; SN and SV stay null and
            // are omitted unless set.
            V = string.Empty;
            DN = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the HL7V3_CS class.
        /// </summary>
        /// <param name="valueCode">The value attribute code for an HL7 constraining value.</param>
        /// <param name="displayName">The text descriptor of the value code.</param>
        public HL7V3_CS(string valueCode, string displayName)
        {
            // Values are stored as given, so passing null here drops the attribute from the XML
            // instead of writing it empty.
            V = valueCode;
            DN = displayName;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the value code for the CS.
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the DN attribute specifying the display name for the value code.
        /// </summary>        
        [XmlAttribute]
        public string DN { get; set; }

        /// <summary>
        /// Gets or sets the SN attribute tag specifying the coding authority name, responsible for maintaining the coding system    .
        /// </summary>
        [XmlAttribute]
        public string SN { get; set; }

        /// <summary>
        /// Gets or sets the SV attribute tag specifying the coding system version.
        /// </summary>
        [XmlAttribute]
        public string SV { get; set; }
    }
}
