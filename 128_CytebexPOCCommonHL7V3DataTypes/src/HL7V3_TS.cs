namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// HL7 V3 TS type
    /// </summary>
    [Serializable]
    public class HL7V3_TS : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_TS class.
        /// </summary>
        public HL7V3_TS()
        {
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the time  
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the NULL attribute.
        /// </summary>        
        [XmlAttribute]
        public string NULL { get; set; }
    }
}
