using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a list crc item (the base dataset item for all POCT item lists)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListCRCItem"/> class.
        /// </summary>
        public ListCRCItem()
        {
            // Every derived list type (operator, patient, reagent) inherits this CRC and writes it
            // as LCR.torrelix_op_crc ahead of its own list elements.
            TorrelixOpCRC = new HL7V3_INT();
        }

        /// <summary>
        /// Gets or sets the torrelix op CRC
        /// </summary>
        [XmlElement("LCR.torrelix_op_crc")]
        public HL7V3_INT TorrelixOpCRC { get; set; }
    }
}
