/*
 * Serialises and parses the TZ segment: an offset and label plus a new time, new offset and new
 * label. Only the offset is required. WriteXml always writes TZ.offset and adds each other field
 * only when it validates. ReadXml reads children until the closing TZ tag, dispatches on the
 * suffix after the first dot, and logs anything unknown. DTVR02Message writes this item only when
 * its Validate passes.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class TimeZoneItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "TZ";

        private const string OFFSET_TAG = "offset";
        private const string LABEL_TAG = "label";
        private const string NEW_TIME_TAG = "new_dttm";
        private const string NEW_OFFSET_TAG = "new_offset";
        private const string NEW_LABEL_TAG = "new_label";
        public TimeZoneItem()
        {
            // The offset starts as "00" rather than empty, so a fresh item already carries an
            // offset value; the other fields start unset.
            Offset = new HL7V3_ST("00");
            Label = new HL7V3_ST();
            NewTime = new HL7V3_TS();
            NewOffset = new HL7V3_ST();
            NewLabel = new HL7V3_ST();
        }

        public HL7V3_ST Offset { get; set; }
        public HL7V3_ST Label { get; set; }
        public HL7V3_TS NewTime { get; set; }
        public HL7V3_ST NewOffset { get; set; }
        public HL7V3_ST NewLabel { get; set; }
        public override bool Validate()
        {
            // Validity depends only on the offset; the label and the new_* fields are optional.
            return Offset.Validate();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // The offset is always written, since it is the one required field.
            writer.WriteStartElement(ITEM_TAG + "." + OFFSET_TAG);
            Offset.WriteXml(writer);
            writer.WriteEndElement();

            // Each optional field appears only when it validates, so an unset label or new_* field
            // adds no empty element.
            if (Label.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + LABEL_TAG);
                Label.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (NewTime.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + NEW_TIME_TAG);
                NewTime.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (NewOffset.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + NEW_OFFSET_TAG);
                NewOffset.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (NewLabel.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + NEW_LABEL_TAG);
                NewLabel.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Loops until the closing TZ tag, leaving the reader on that end element.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break;
                }
                else
                {
                    string elementId = reader.LocalName;

                    int pos = elementId.IndexOf('.');
                    // TZ.new_offset becomes new_offset. Only the first dot is used, so any later
                    // dot stays in the suffix, and a dotless name is kept whole.
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case OFFSET_TAG:
                            Offset.ReadXml(reader);
                            break;

                        case LABEL_TAG:
                            Label.ReadXml(reader);
                            break;

                        case NEW_TIME_TAG:
                            NewTime.ReadXml(reader);
                            break;

                        case NEW_OFFSET_TAG:
                            NewOffset.ReadXml(reader);
                            break;

                        case NEW_LABEL_TAG:
                            NewLabel.ReadXml(reader);
                            break;

                        // Unknown children are logged and skipped, not kept.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Time Zone item: " + xmlText);
                            break;

                    }
                }

            }

        }
    }
}
