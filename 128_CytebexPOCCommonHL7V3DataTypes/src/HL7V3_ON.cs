namespace Cytebex.POC.Common.HL7V3DataTypes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An HL7 name type representing only a single organization name.
    /// </summary>
    [Serializable]
    public class HL7V3_ON : BaseHL7DataType
    {
        /// <summary>
        /// Initializes a new instance of the HL7V3_ON class.
        /// </summary>
        public HL7V3_ON()
        {
            // V starts empty so the attribute is always written.
            V = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the HL7V3_ON class.
        /// </summary>
        /// <param name="orgName">The name string for the HL7V3 organization</param>
        public HL7V3_ON(string orgName)
        {
            // orgName is stored as given; null leaves the V attribute out of the XML.
            V = orgName;
        }

        /// <summary>
        /// Gets or sets the V attribute tag specifying the name for the organization. 
        /// </summary>
        [XmlAttribute]
        public string V { get; set; }
    }
}
