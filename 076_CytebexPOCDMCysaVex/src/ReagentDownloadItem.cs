using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Reagent Download Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class ReagentDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReagentDownloadItem()
        {
            // Only the mandatory name, lot number and expiration date are created here. The other
            // members stay null and are left out of the XML unless a caller sets them.
            Name = new HL7V3_ST();
            LotNumber = new HL7V3_ST();
            ExpirationDate = new HL7V3_TS();
        }

        /// <summary>
        /// Name.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.name")]
        public HL7V3_ST Name { get; set; }

        /// <summary>
        /// Lot number.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.lot_number")]
        public HL7V3_ST LotNumber { get; set; }

        /// <summary>
        /// Expiration date.
        /// M.
        /// <see cref="HL7V3_TS"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.expiration_date")]
        public HL7V3_TS ExpirationDate { get; set; }

        /// <summary>
        /// Type.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.type")]
        public HL7V3_ST Type { get; set; }

        /// <summary>
        /// Level.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.level_cd")]
        public HL7V3_ST LevelCode { get; set; }

        /// <summary>
        /// Range type.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.ctrl_type")]
        public HL7V3_ST CtrlType { get; set; }

        /// <summary>
        /// Low min.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.low_min")]
        public HL7V3_ST LowMin { get; set; }

        /// <summary>
        /// Low max.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.low_max")]
        public HL7V3_ST LowMax { get; set; }

        /// <summary>
        /// High min.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.high_min")]
        public HL7V3_ST HighMin { get; set; }

        /// <summary>
        /// High max.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.high_max")]
        public HL7V3_ST HighMax { get; set; }

        /// <summary>
        /// Default expiration date.
        /// M.
        /// <see cref="HL7V3_TS"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.default_expiration_date")]
        public HL7V3_TS DefaultExpirationDate { get; set; }

        /// <summary>
        /// Default low min.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.default_low_min")]
        public HL7V3_ST DefaultLowMin { get; set; }

        /// <summary>
        /// Default low max.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.default_low_max")]
        public HL7V3_ST DefaultLowMax { get; set; }

        /// <summary>
        /// Default high min.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.default_high_min")]
        public HL7V3_ST DefaultHighMin { get; set; }

        /// <summary>
        /// Default high max.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.default_high_max")]
        public HL7V3_ST DefaultHighMax { get; set; }

        /// <summary>
        /// Cartridge Name.
        /// C.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT.data")]
        public HL7V3_ST Data { get; set; }
    }
}
