namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 physical quantity datatype
    /// </summary>
    [Serializable]
    public class HL7V3_PQ : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_PQ class.
        /// </summary>
        public HL7V3_PQ()
        {
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the value of the physical quantity     
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the U attribute specifying the unit of measurement
        /// </summary>
        [XmlAttribute]
        public string U { get; set; }

        /// <summary>
        /// Gets or sets the NULL attribute.
        /// </summary>        
        [XmlAttribute]
        public string NULL { get; set; }
    }
}
