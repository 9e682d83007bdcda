namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// HL7 V3 REAL datatype
    /// </summary>
    [Serializable]
    public class HL7V3_REAL : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_REAL class.
        /// </summary>
        public HL7V3_REAL()
        {
        }

        /// <summary>
        /// Gets or sets the V attribute
        /// </summary>
        [XmlAttribute]
        public float V { get; set; }

        /// <summary>
        /// Gets or sets the NULL attribute.
        /// </summary>        
        [XmlAttribute]
        public string NULL { get; set; }
    }
}
