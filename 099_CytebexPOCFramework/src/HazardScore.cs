using System;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Hazard Score for patient test results
    /// </summary>
    [DataContract]
    public class HazardScore
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HazardScore" /> class.
        /// </summary>
        public HazardScore()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HazardScore" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="typeCode">The type code of the value.</param>
        /// <param name="unit">The unit.</param>
        public HazardScore(string name, string value, XmlTypeCode typeCode, string unit)
        {
            // Value is kept as text. ValueType says how that text should be read, e.g. "7.5" with
            // a decimal code, so the two must be set together.
            Name = name;
            Value = value;
            ValueType = typeCode;
            // Unit is stored as given and may be null. No check ties it to Value.
            Unit = unit;
        }

        /// <summary>
        /// Name of the hazard score
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// value of the hazard score
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// type of the hazard score value
        /// </summary>
        public XmlTypeCode ValueType { get; set; }

        /// <summary>
        /// unit of the hazard score
        /// </summary>
        public string Unit { get; set; }
    }
}
