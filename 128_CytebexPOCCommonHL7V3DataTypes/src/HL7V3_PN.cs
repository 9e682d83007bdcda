namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 datatype used for handling names of people
    /// </summary>
    [Serializable]
    public class HL7V3_PN : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_PN class.
        /// </summary>
        public HL7V3_PN()
        {
            // Only V is preset. GIV, MID, FAM, PFX, SFX and DEL stay null and are not written
            // until assigned. Each one that is set becomes a child element that carries its text
            // in its own V attribute, for example GIV V="…", so the name parts are written
            // independently of the top-level V.
            V = string.Empty;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the first given name     
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the GIV element indicating a first given name.
        /// </summary>        
        [XmlElement("GIV")]
        public GivenName GIV { get; set; }

        /// <summary>
        /// Gets or sets the MID element indicating a middle name.
        /// </summary>        
        [XmlElement("MID")]
        public MiddleName MID { get; set; }

        /// <summary>
        /// Gets or sets the FAM element indicating a family name.
        /// </summary>        
        [XmlElement("FAM")]
        public FamilyName FAM { get; set; }

        /// <summary>
        /// Gets or sets the PFX element indicating a prefix
        /// </summary>        
        [XmlElement("PFX")]
        public Prefix PFX { get; set; }

        /// <summary>
        /// Gets or sets the SFX element indicating a suffix.
        /// </summary>        
        [XmlElement("SFX")]
        public Suffix SFX { get; set; }

        /// <summary>
        /// Gets or sets the DEL element indicating a delimiter.
        /// </summary>        
        [XmlElement("DEL")]
        public Delimiter DEL { get; set; }

        /// <summary>
        /// Represents the FamilyName element type for a person name
        /// </summary>
        public class FamilyName
        {
            /// <summary>
            /// Gets or sets the name of the family
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }

        /// <summary>
        /// Represents the GivenName element type for a person name
        /// </summary>
        public class GivenName
        {
            /// <summary>
            /// Gets or sets the name of a individual
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }

        /// <summary>
        /// Represents the MiddleName element type for a person name
        /// </summary>
        public class MiddleName
        {
            /// <summary>
            /// Gets or sets the middle name of a individual
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }

        /// <summary>
        /// Represents the Prefix element type for a person name.
        /// </summary>
        public class Prefix
        {
            /// <summary>
            /// Gets or sets the Prefix component of a  name 
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }

        /// <summary>
        /// Represents the Suffix element type for a person name.
        /// </summary>
        public class Suffix
        {
            /// <summary>
            /// Gets or sets the Suffix component of a  name 
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }

        /// <summary>
        /// Represents the Delimiter element type for a person name.
        /// </summary>
        public class Delimiter
        {
            /// <summary>
            /// Gets or sets the Delimiter component of a  name 
            /// </summary>
            [XmlAttribute]
            public string V { get; set; }
        }
    }
}
