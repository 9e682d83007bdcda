/*
 * Maps one CRN element for XmlSerializer, with each property bound to a CRN.torrelix_ child
 * element.
 */
using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class CriticalNotificationItem
    {
        /// <summary>
        /// A multiple repeating fields
        /// </summary>
        [XmlElement("CRN.torrelix_read_back")]
        public HL7V3_CV Readback { get; set; }

        [XmlElement("CRN.torrelix_notification_dttm")]
        public HL7V3_TS NotificationTime { get; set; }

        [XmlElement("CRN.torrelix_notified_caregiver")]
        public HL7V3_ST Caregiver { get; set; }

        [XmlElement("CRN.torrelix_comment")]
        public HL7V3_ST Comment { get; set; }

        [XmlElement("CRN.torrelix_patient_name")]
        public HL7V3_PN PatientName { get; set; }
      
        /// <summary>
        /// Only the readback, time and caregiver values are created, so Comment and PatientName
        /// stay null, and XmlSerializer leaves those elements out until a caller sets them.
        /// </summary>
        public CriticalNotificationItem()
        {
            Readback = new HL7V3_CV();
            NotificationTime = new HL7V3_TS();
            Caregiver = new HL7V3_ST();
        }
     }
}
