namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// This is a base HL7 datatype class used by concrete datatype classes to extend
    /// </summary>
    [Serializable]
    public class BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the BaseHL7DataType class.
        /// </summary>
        public BaseHL7DataType()
        {
        }

        /// <summary>
        /// Gets or sets the VT attribute tag specifying HL7 data type.
        /// </summary>
        [XmlAttribute]
        public string VT { get; set; }

        /// <summary>
        /// Gets or sets the PROB attribute tag specifying the probability of which this datatype is valid
        /// </summary>
        [XmlAttribute]
        public string PROB { get; set; }
    }
}
