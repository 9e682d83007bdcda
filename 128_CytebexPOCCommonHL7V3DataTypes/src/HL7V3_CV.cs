namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 concept descriptor sometimes referred to as a concept
    /// </summary>
    [Serializable]
    public class HL7V3_CV : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_CV class.
        /// </summary>
        public HL7V3_CV()
        {
            // Only V is initialised, so a new instance writes V="" and omits DN, S, SN and SV
            // until they are assigned.
            V = string.Empty;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the value code for the CV.
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the DN attribute specifying the display name for the value code.
        /// </summary>        
        [XmlAttribute]
        public string DN { get; set; }

        /// <summary>
        /// Gets or sets the S attribute tag specifying the coding system OID through which the value is defined.
        /// </summary>
        [XmlAttribute]
        public string S { get; set; }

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
