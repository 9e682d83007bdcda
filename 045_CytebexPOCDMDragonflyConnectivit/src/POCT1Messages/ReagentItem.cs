/*
 * Serialization model of one reagent element. It holds the name, lot number and expiration date as
 * HL7V3_ST and HL7V3_TS values, plus torrelix-prefixed manufacturer, product, custom expiration,
 * validation, fluid and sensor fields. Each property maps to an RGT.-prefixed child element.
 * ReagentListItem builds on this class, so every reagent list entry shares these fields and the
 * same null behaviour.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines reagent element in the RGL message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentItem
    {
        /// <summary>
        /// Initializes a new instance of the ReagentItem class.
        /// </summary>
        public ReagentItem()
        {
            // Only the three standard fields are created here; the six torrelix fields stay null.
            // XmlSerializer leaves out null members, so those elements appear in the output only
            // once they are assigned, and they stay null after reading a message that lacks them.
            Name = new HL7V3_ST();
            LotNumber = new HL7V3_ST();
            ExpirationDate = new HL7V3_TS();
        }

        /// <summary>
        /// Gets or sets the reagent name.
        /// </summary>
        [XmlElement("RGT.name")]
        public HL7V3_ST Name { get; set; }

        /// <summary>
        /// Gets or sets the reagent lot number.
        /// </summary>
        [XmlElement("RGT.lot_number")]
        public HL7V3_ST LotNumber { get; set; }

        /// <summary>
        /// Gets or sets the reagent expiration date.
        /// </summary>
        [XmlElement("RGT.expiration_date")]
        public HL7V3_TS ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the manufacturer ID for the reagent/QC.
        /// </summary>
        [XmlElement("RGT.torrelix_manu_id")]
        public HL7V3_CE TorrelixManufactureId { get; set; }

        /// <summary>
        /// Gets or sets the reagent/QC product ID.
        /// </summary>
        [XmlElement("RGT.torrelix_product_id")]
        public HL7V3_CE TorrelixProductId { get; set; }

        /// <summary>
        /// Gets or sets the expiration date of the reagent/QC.
        /// </summary>
        [XmlElement("RGT.torrelix_custom_exp_date")]
        public HL7V3_TS TorrelixExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the validation code for the reagent/QC.
        /// </summary>
        [XmlElement("RGT.torrelix_validation_code")]
        public HL7V3_CS TorrelixValidationCode { get; set; }

        /// <summary>
        /// Gets or sets the reagent/QC fluid code.
        /// </summary>
        [XmlElement("RGT.torrelix_fluid_code")]
        public HL7V3_ST TorrelixFluidCode { get; set; }

        /// <summary>
        /// Gets or sets the reagent/QC sensor code.
        /// </summary>
        [XmlElement("RGT.torrelix_sensor_code")]
        public HL7V3_ST TorrelixSensorCode { get; set; }
    }
}
