/*
 * Holds the fields of a critical-result notification inside a CRN element and converts them to and
 * from XML. Validate decides whether the item is usable. WriteXml emits a CRN element with one
 * "CRN."-prefixed child per field. ReadXml walks the reader until the closing CRN tag and hands
 * each child element to the matching field's own ReadXml. The constructor gives every field an
 * empty instance, so reading fills them in place and the other methods need no null checks.
 */
using System;
using System.Xml;

using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class CriticalNotificationItem : POCT1CustomMessageItem
    {
        /// <summary>
        /// Name of the wrapping element; it is also the prefix of every child element name and the
        /// end tag that stops ReadXml.
        /// </summary>
        private const string ITEM_TAG = "CRN";

        // Attribute tag names
        private const string READBACK_TAG = "torrelix_read_back";
        private const string NOTIFICATION_TIME_TAG = "torrelix_notification_dttm";
        private const string CAREGIVER_TAG = "torrelix_notified_caregiver";
        private const string COMMENT_TAG = "torrelix_comment";
        private const string PATIENT_TAG = "torrelix_patient";
        
        public CriticalNotificationItem()
        {
            Readback = new HL7V3_CV();
            NotificationTime = new HL7V3_TS();
            Caregiver = new HL7V3_ST();
            Comment = new HL7V3_ST();
            Patient = new HL7V3_ST();
        }

        public HL7V3_CV Readback { get; set; }
        public HL7V3_TS NotificationTime { get; set; }
        public HL7V3_ST Caregiver { get; set; }
        public HL7V3_ST Comment { get; set; }
        public HL7V3_ST Patient { get; set; }
        /// <summary>
        /// The result depends only on Readback and Caregiver, and once ok is false every later
        /// check is skipped. Comment is not checked here at all; it only decides whether WriteXml
        /// emits that element.
        /// </summary>
        public override bool Validate()
        {
            bool ok = Readback.Validate();

            if (ok)
            {
                // An invalid notification time is not a critical error.
                NotificationTime.Validate();
            }

            if (ok)
            {
                ok = Caregiver.Validate();
            }

            if (ok)
            {
                // It is not critical if a patient is not defined.
                Patient.Validate();
            }
            
            return ok;
        }

        #region XML Read/Write Methods

        /// <summary>
        /// Every field except Comment is written whether or not it validates, in the fixed order
        /// read-back, notification time, caregiver, comment, patient; for example Readback goes
        /// into a CRN.torrelix_read_back element nested in CRN.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + READBACK_TAG);
            Readback.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + NOTIFICATION_TIME_TAG);
            NotificationTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + CAREGIVER_TAG);
            Caregiver.WriteXml(writer);
            writer.WriteEndElement();

            // Comment is emitted only when its own Validate passes, so an empty comment produces
            // no element at all.
            if (Comment.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + COMMENT_TAG);
                Comment.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteStartElement(ITEM_TAG + "." + PATIENT_TAG);
            Patient.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads forward node by node until the end element named CRN. Unlike the item classes in
        /// POCT1Messages, a node whose name suffix matches no field raises an Exception carrying
        /// the full local name instead of being skipped and logged.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    break;
                }
                // Read off the msg convention string, if present
                string tag = reader.LocalName;
                // With no dot, IndexOf gives -1 and Substring(0) keeps the whole name. For
                // example, "CRN.torrelix_comment" becomes "torrelix_comment", and "torrelix_comment" stays as
                // it is.
                int index = tag.IndexOf('.');
                tag = tag.Substring(index + 1);
                

                switch (tag)
                {
                    case READBACK_TAG:
                        Readback.ReadXml(reader);
                        break;
                    case NOTIFICATION_TIME_TAG:
                        NotificationTime.ReadXml(reader);
                        break;
                    case CAREGIVER_TAG:
                        Caregiver.ReadXml(reader);
                        break;
                    case COMMENT_TAG:
                        Comment.ReadXml(reader);
                        break;
                    case PATIENT_TAG:
                        Patient.ReadXml(reader);
                        break;
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }

        #endregion
    }
}
