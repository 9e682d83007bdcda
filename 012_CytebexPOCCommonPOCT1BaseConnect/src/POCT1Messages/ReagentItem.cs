using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 reagent item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReagentItem"/> class.
        /// </summary>
        public ReagentItem()
        {
            // The name, lot number and expiration date are always written. The manufacturer,
            // product, custom expiry, validation, fluid and sensor fields are omitted unless set.
            Name = new HL7V3_ST();
            LotNumber = new HL7V3_ST();
            // The custom expiration (RGT.torrelix_custom_exp_date) is a separate field from this
            // standard expiration date.
            ExpirationDate = new HL7V3_TS();
        }

        /// <summary>
        /// Gets or sets the name field
        /// </summary>
        [XmlElement("RGT.name")]
        public HL7V3_ST Name { get; set; }

        /// <summary>
        /// Gets or sets the lot number field
        /// </summary>
        [XmlElement("RGT.lot_number")]
        public HL7V3_ST LotNumber { get; set; }

        /// <summary>
        /// Gets or sets the expiration time field
        /// </summary>
        [XmlElement("RGT.expiration_date")]
        public HL7V3_TS ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixManufactureId field
        /// </summary>
        [XmlElement("RGT.torrelix_manu_id")]
        public HL7V3_CE TorrelixManufactureId { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixProductId field
        /// </summary>
        [XmlElement("RGT.torrelix_product_id")]
        public HL7V3_CE TorrelixProductId { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixExpirationDate field
        /// </summary>
        [XmlElement("RGT.torrelix_custom_exp_date")]
        public HL7V3_TS TorrelixExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixValidationCode field
        /// </summary>
        [XmlElement("RGT.torrelix_validation_code")]
        public HL7V3_CS TorrelixValidationCode { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixFluidCode field
        /// </summary>
        [XmlElement("RGT.torrelix_fluid_code")]
        public HL7V3_ST TorrelixFluidCode { get; set; }

        /// <summary>
        /// Gets or sets the TorrelixSensorCode field
        /// </summary>
        [XmlElement("RGT.torrelix_sensor_code")]
        public HL7V3_ST TorrelixSensorCode { get; set; }
    }
}
