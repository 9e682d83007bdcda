/*
 * Serialization model of a time element: a TM.dttm timestamp and a TM.accy real value.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines time element of the TMV message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class TimeItem
    {
        /// <summary>
        /// Initializes a new instance of the TimeItem class.
        /// </summary>
        public TimeItem()
        {
            // Time is created here. Accuracy stays null and is omitted from the output until it is
            // set.
            Time = new HL7V3_TS();
        }

        /// <summary>
        /// Gets or sets time.
        /// </summary>
        [XmlElement("TM.dttm")]
        public HL7V3_TS Time { get; set; }

        /// <summary>
        /// Gets or sets time delta.
        /// </summary>
        [XmlElement("TM.accy")]
        public HL7V3_REAL Accuracy { get; set; }
    }
}
