namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// HL7 V3 ST type.
    /// </summary>
    [Serializable]
    public class HL7V3_ST : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_ST class
        /// </summary>
        public HL7V3_ST()
        {
            // V starts empty so the attribute is always written.
            V = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the HL7V3_ST class
        /// </summary>
        /// <param name="value">HL7 V3</param>
        public HL7V3_ST(string value)
        {
            // ElementText is XmlIgnore, so only V is serialized; text set there never reaches or
            // comes back from the XML.
            V = value;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the string 
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }

        /// <summary>
        /// Gets or sets the ElementText
        /// </summary>
        [XmlIgnore]
        public string ElementText { get; set; }
    }
}
