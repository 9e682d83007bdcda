/*
 * Binds the TZ time-zone structure: the current offset and label, plus a new timestamp, offset and
 * label, each as an HL7 V3 string or timestamp under its dotted TZ. element name. Members left
 * null are omitted by XmlSerializer, so only the values that are set appear.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a timezone structure.
    /// </summary>
    /// <remarks>
    /// Time zone (TZ) - Structure 
    ///     TZ.offset(element name=" offset" type="ST")
    ///     TZ.label(element name=" label" type="ST")
    ///     TZ.new_dttm(element name=" new_dttm" type="TS")
    ///     TZ.new_offset(element name="new_offset" type="ST" )
    ///     TZ.new_label(element name="new_label" type="ST" )
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class TimeZoneItem
    {
        /// <summary>
        /// Offset starts as an HL7V3_ST built from the string "00", so a new item writes TZ.offset.
        /// Label, NewTime, NewOffset and NewLabel stay null and are omitted until set.
        /// </summary>
        public TimeZoneItem()
        {
            Offset = new HL7V3_ST("00");
        }

        /// <summary>
        /// TZ.offset
        /// </summary>
        /// <remarks>
        ///     element name="offset" type="ST"
        /// </remarks>
        [XmlElement("TZ.offset")]
        public HL7V3_ST Offset { get; set; }

        /// <summary>
        /// TZ.label
        /// </summary>
        /// <remarks>
        ///     element name="label" type="ST"
        /// </remarks>
        [XmlElement("TZ.label")]
        public HL7V3_ST Label { get; set; }

        /// <summary>
        /// TZ.new_dttm
        /// </summary>
        /// <remarks>
        ///     element name="new_dttm" type="TS"
        /// </remarks>
        [XmlElement("TZ.new_dttm")]
        public HL7V3_TS NewTime { get; set; }

        /// <summary>
        /// TZ.new_offset
        /// </summary>
        /// <remarks>
        ///     element name="new_offset" type="ST"
        /// </remarks>
        [XmlElement("TZ.new_offset")]
        public HL7V3_ST NewOffset { get; set; }

        /// <summary>
        /// TZ.new_label
        /// </summary>
        /// <remarks>
        ///     element name="new_label" type="ST" 
        /// </remarks>
        [XmlElement("TZ.new_label")]
        public HL7V3_ST NewLabel { get; set; }
    }
}
