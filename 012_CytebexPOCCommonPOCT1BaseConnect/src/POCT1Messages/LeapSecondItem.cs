using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a leap second POCT1 item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class LeapSecondItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeapSecondItem"/> class.
        /// </summary>
        public LeapSecondItem()
        {
            // Cumulative starts at zero rather than null, so LS.cumulative is always written. The
            // new time and new cumulative are written only when set.
            Cumulative = new HL7V3_INT();
            // V is the value carried by the HL7V3_INT wrapper. It is set explicitly so a fresh
            // item reports a cumulative count of 0.
            Cumulative.V = 0;
        }

        /// <summary>
        /// Gets or sets the cumulative value
        /// </summary>
        [XmlElement("LS.cumulative")]
        public HL7V3_INT Cumulative { get; set; }

        /// <summary>
        /// Gets or sets the new time
        /// </summary>
        [XmlElement("LS.new_dttm")]
        public HL7V3_TS NewTime { get; set; }

        /// <summary>
        /// Gets or sets the new cumulative value
        /// </summary>
        [XmlElement("LS.new_cumulative")]
        public HL7V3_INT NewCumulative { get; set; }
    }
}
