namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// External web resource or URI, or an encoded password or biometric value.
    /// </summary>
    [Serializable]
    public class HL7V3_INTEXT : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_INTEXT class.
        /// </summary>
        public HL7V3_INTEXT() 
        {
            // V is mapped with XmlText, so it becomes the element's inner text rather than an
            // attribute. Starting empty writes an empty element instead of leaving out the text.
            V = string.Empty;
        }

        /// <summary>
        /// Gets or sets the V element.
        /// </summary>        
        [XmlText]
        public string V { get; set; }
    }
}
