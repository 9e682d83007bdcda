using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 update action item (base for all types of updates)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class UpdateActionItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateActionItem"/> class.
        /// </summary>
        public UpdateActionItem()
        {
            // Derived update actions inherit this code. It is written first as UPD.action_cd,
            // before the subclass's repeated child elements.
            ActionCode = new HL7V3_CS();
        }

        /// <summary>
        /// Gets or sets the action code
        /// </summary>
        [XmlElement("UPD.action_cd")]
        public HL7V3_CS ActionCode { get; set; }
    }
}
