/*
 * Serialization model of a time zone element: the current offset and label, plus a new time, new
 * offset and new label, each under a TZ.-prefixed element name.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines time zone element of the TMV message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class TimeZoneItem
    {
        /// <summary>
        /// Initializes a new instance of the TimeZoneItem class.
        /// </summary>
        public TimeZoneItem()
        {
            // Offset starts as the text "00", so a new instance always writes a TZ.offset element.
            // Label, NewTime, NewOffset and NewLabel stay null and are omitted until assigned, and
            // they read back as null when a message lacks them.
            Offset = new HL7V3_ST("00");
        }

        /// <summary>
        /// Gets or sets offset.
        /// </summary>
        [XmlElement("TZ.offset")]
        public HL7V3_ST Offset { get; set; }

        /// <summary>
        /// Gets or sets label.
        /// </summary>
        [XmlElement("TZ.label")]
        public HL7V3_ST Label { get; set; }

        /// <summary>
        /// Gets or sets new time.
        /// </summary>
        [XmlElement("TZ.new_dttm")]
        public HL7V3_TS NewTime { get; set; }

        /// <summary>
        /// Gets or sets new time zone offset.
        /// </summary>
        [XmlElement("TZ.new_offset")]
        public HL7V3_ST NewOffset { get; set; }

        /// <summary>
        /// Gets or sets new label.
        /// </summary>
        [XmlElement("TZ.new_label")]
        public HL7V3_ST NewLabel { get; set; }
    }
}
