using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Meter Config General Download Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterConfigGeneralDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterConfigGeneralDownloadItem()
        {
            // Both fields are created here, so both GEN_CFG child elements are always written.
            // Values are strings, so no range or number format is checked here.
            application_timeout = new HL7V3_ST();
            activity_turn_off = new HL7V3_ST();
        }
        /// <summary>
        /// Application Timeout.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("GEN_CFG.application_timeout")]
        public HL7V3_ST application_timeout { get; set; }

        /// <summary>
        /// Activity Turn-off Enable.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("GEN_CFG.activity_turn_off")]
        public HL7V3_ST activity_turn_off { get; set; }
    }
}
