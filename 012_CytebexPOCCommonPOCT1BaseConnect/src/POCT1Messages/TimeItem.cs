/*
 * Binds the TM time structure: a timestamp and its accuracy as an HL7 V3 real number, each under a
 * dotted TM. element name.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a time structure.
    /// </summary>
    /// <remarks>
    /// Time (TM) - Structure
    ///     TM.dttm(element name=" dttm" type="TS")
    ///     TM.accy(element name=" accy" type="REAL")
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class TimeItem
    {
        /// <summary>
        /// Only Time is created here; Accuracy stays null and writes no TM.accy element until it is
        /// set.
        /// </summary>
        public TimeItem()
        {
            Time = new HL7V3_TS();
        }

        /// <summary>
        /// TM.dttm
        /// </summary>
        /// <remarks>
        ///     element name="dttm" type="TS"
        /// </remarks>
        [XmlElement("TM.dttm")]
        public HL7V3_TS Time { get; set; }

        /// <summary>
        /// TM.accy
        /// </summary>
        /// <remarks>
        ///     element name="accy" type="REAL"
        /// </remarks>
        [XmlElement("TM.accy")]
        public HL7V3_REAL Accuracy { get; set; }
    }
}
