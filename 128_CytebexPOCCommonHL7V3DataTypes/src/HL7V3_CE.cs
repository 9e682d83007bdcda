namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 concept descriptor
    /// </summary>
    [Serializable]
    public class HL7V3_CE : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_CE class.
        /// </summary>
        public HL7V3_CE()
        {
            // XmlSerializer writes no attribute for a null string but does write an empty one, so
            // these four always appear, as V="" etc., on a freshly built instance. S is left null
            // and is omitted until set.
            V = string.Empty;
            DN = string.Empty;
            SN = string.Empty;
            // TRANSLTN is left null, so no TRANSLTN elements are written until a list is assigned;
            // each list item becomes its own repeated TRANSLTN element rather than a wrapped list.
            SV = string.Empty;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the value code for the CD.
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

        /// <summary>
        /// Gets or sets the TRANSLTN attribute tag specifying an alternative encoding for this CD
        /// </summary>
        [XmlElement("TRANSLTN")]
        public List<HL7V3_CV> TRANSLTN { get; set; }
    }
}
