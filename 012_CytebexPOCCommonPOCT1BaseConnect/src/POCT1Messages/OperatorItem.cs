using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 operator item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorItem"/> class.
        /// </summary>
        public OperatorItem()
        {
            // Only the operator id is created. The entry method, name, validation code and access
            // control stay null and are serialized only when set.
            OperatorId = new HL7V3_ST();
        }

        /// <summary>
        /// Gets or sets the operator id (username)
        /// </summary>
        [XmlElement("OPR.operator_id")]
        public HL7V3_ST OperatorId { get; set; }

        /// <summary>
        /// Gets or sets the torrelix operator id - direct, ea 
        /// </summary>
        [XmlElement("OPR.torrelix_id_entry_method")]
        public HL7V3_CS TorrelixOperatorIDEntryMethod { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [XmlElement("OPR.name")]
        public HL7V3_PN Name { get; set; }

        /// <summary>
        /// Written as OPR.torrelix_validation_code, and only when a caller assigns a value.
        /// </summary>
        [XmlElement("OPR.torrelix_validation_code")]
        public HL7V3_CS TorrelixValidationCode { get; set; }

        /// <summary>
        /// Gets or sets the access control
        /// </summary>
        [XmlElement("ACC")]
        public AccessControlItem AccessControl { get; set; }
    }
}
