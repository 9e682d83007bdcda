/*
 * Serialises and parses the TM segment: a timestamp (TM.dttm) with an optional accuracy (TM.accy)
 * that is written only when it validates. ReadXml reads children until the closing TM tag,
 * dispatches on the name after the first dot, and logs unknown children. DTVR02Message uses it for
 * the device time setting.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class TimeItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "TM";

        private const string TIME_TAG = "dttm";
        private const string ACCURACY_TAG = "accy";

        public TimeItem()
        {
            Time = new HL7V3_TS();
            Accuracy = new HL7V3_REAL();
        }
        public HL7V3_TS Time { get; set; }
        public HL7V3_REAL Accuracy { get; set; }
        public override bool Validate()
        {
            // Only the timestamp is required; an unset accuracy does not make the item invalid.
            return Time.Validate();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            // Written unconditionally; only the accuracy below is guarded by its own check.
            writer.WriteStartElement(ITEM_TAG + "." + TIME_TAG);
            Time.WriteXml(writer);
            writer.WriteEndElement();


            if (Accuracy.Validate() == true)
            {
                writer.WriteStartElement(ITEM_TAG + "." + ACCURACY_TAG);
                Accuracy.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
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
                    // TM.accy becomes accy; a name with no dot gives IndexOf -1 and is kept whole.
                    elementId = elementId.Substring(pos + 1);

                    switch (elementId)
                    {
                        case TIME_TAG:
                            Time.ReadXml(reader);
                            break;

                        case ACCURACY_TAG:
                            Accuracy.ReadXml(reader);
                            break;

                        // Unknown children are logged and skipped, not stored.
                        default:
                            string xmlText = ReadUnknownElement(reader);
                            TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Time item: " + xmlText);
                            break;

                    }
                }

            }
        }
    }
}
