namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// HL7 ED type used to represent documents of unspecified structure
    /// </summary>
    [Serializable]
    public class HL7V3_ED : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_ED class.
        /// </summary>
        public HL7V3_ED()
        {
            // All five attributes start empty so each is written, even if blank. ENC, COMPN, IC
            // and MT are plain strings, so nothing ties them to the values in
            // HL7V3CommonDefinitions.
            ENC = string.Empty;
            COMPN = string.Empty;
            IC = string.Empty;
            MT = string.Empty;
            // Data is an attribute, not element text, so the whole payload, for example a Base64
            // block, ends up inside one attribute value.
            Data = string.Empty;
        }

        /// <summary>
        /// Gets or sets the ENC attribute indicating the format of the data contained in the ED (B64 or TXT).
        /// </summary>        
        [XmlAttribute]
        public string ENC { get; set; }

        /// <summary>
        /// Gets or sets the COMPN attribute specifying the compression method used (DF, GZ, ZL, Z).
        /// </summary>
        [XmlAttribute]
        public string COMPN { get; set; }

        /// <summary>
        /// Gets or sets the IC attribute indicating the integrity mechanism used.
        /// </summary>
        [XmlAttribute]
        public string IC { get; set; }

        /// <summary>
        /// Gets or sets the MT attribute specifying the Internet MIME type for this ED. 
        /// </summary>
        [XmlAttribute]
        public string MT { get; set; }

        /// <summary>
        /// Gets or sets the Data attribute
        /// </summary>
        [XmlAttribute]
        public string Data { get; set; }
    }
}
