/*
 * Maps one EVT event of an EVS.R01 message: description, time, severity, an optional operator and
 * an event type.
 */
using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceEventItem
    {
         /// <summary>
        /// A multiple repeating fields

        /// </summary>
        [XmlElement("EVT.description")]
        public HL7V3_ST Description { get; set; }

        [XmlElement("EVT.event_dttm")]
        public HL7V3_TS EventTime { get; set; }

        [XmlElement("EVT.severity_cd")]
        public HL7V3_ST SeverityCode { get; set; }

        [XmlElement("OPR")]
        public OperatorItem Operator { get; set; }

        [XmlElement("EVT.torrelix_event_type")]
        public HL7V3_ST TorrelixEventType { get; set; }

        /// <summary>
        /// Operator and TorrelixEventType stay null and are left out of the XML until set.
        /// SeverityCode is plain text, not a coded value, so the severity letters in
        /// CommonPOCT1Definitions are not checked against it.
        /// </summary>
        public DeviceEventItem()
        {
            Description = new HL7V3_ST();
            EventTime = new HL7V3_TS();
            SeverityCode = new HL7V3_ST();
        }
    }
}
