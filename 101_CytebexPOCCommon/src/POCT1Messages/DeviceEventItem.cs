/*
 * Carries one device event inside an EVT element: description, time, severity code, operator and
 * an optional event-type extension. WriteXml writes each value as an "EVT."-prefixed child, except
 * the operator, which writes its own element. ReadXml reverses this until the closing EVT tag,
 * logging and skipping anything it does not recognise. Validate reports whether the four required
 * values pass their own checks.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// Device event item. Description, time, severity and operator are required; TorrelixEventType is
    /// an optional extension.
    /// </summary>
    public class DeviceEventItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "EVT";

        // Attribute tag names
        private const string DESCRIPTION_TAG = "description";
        private const string EVENT_TIME_TAG = "event_dttm";
        private const string SEVERITY_CODE_TAG = "severity_cd";
        private const string TORRELIX_EVENT_TYPE = "torrelix_event_type";

        public DeviceEventItem()
        {
            Description = new HL7V3_ST();
            EventTime = new HL7V3_TS();
            SeverityCode = new HL7V3_CS();
            Operator = new OperatorItem();
            TorrelixEventType = new HL7V3_ST();
        }

        public HL7V3_ST Description { get; set; }
        public HL7V3_TS EventTime { get; set; }
        public HL7V3_CS SeverityCode { get; set; }
        public OperatorItem Operator { get; set; }
        public HL7V3_ST TorrelixEventType { get; set; }

        /// <summary>
        /// Uses &amp;= rather than early exits, so every required field's Validate is called even
        /// after one fails; TorrelixEventType does not affect the result.
        /// </summary>
        public override bool Validate()
        {

            // Validate all the required attributes
            bool ok = Description.Validate();

            ok &= EventTime.Validate();

            ok &= SeverityCode.Validate();

            ok &= Operator.Validate();
            
            return ok;
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + DESCRIPTION_TAG);
            Description.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + EVENT_TIME_TAG);
            EventTime.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ITEM_TAG + "." + SEVERITY_CODE_TAG);
            SeverityCode.WriteXml(writer);
            writer.WriteEndElement();

            // The operator item writes its own element directly under EVT, with no EVT.-prefixed
            // wrapper, which is why ReadXml matches it by the bare name OPR.
            Operator.WriteXml(writer);

            // TorrelixEventType is written even when empty, because it is not checked here.
            writer.WriteStartElement(ITEM_TAG + "." + TORRELIX_EVENT_TYPE);
            TorrelixEventType.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        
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
                int index = tag.IndexOf('.');
                tag = tag.Substring(index + 1);

                string ignoredString;
                
                switch (tag)
                {

                    case DESCRIPTION_TAG:
                        Description.ReadXml(reader);
                        break;

                    case EVENT_TIME_TAG:
                        EventTime.ReadXml(reader);
                        break;

                    case SEVERITY_CODE_TAG:
                        SeverityCode.ReadXml(reader);
                        break;

                    // OPR contains no dot, so the prefix stripping leaves it whole; the operator's
                    // ReadXml then consumes its content.
                    case "OPR":
                        Operator.ReadXml(reader);
                        break;

                    case TORRELIX_EVENT_TYPE:
                    // "torrelix_tag" is read into the same field as torrelix_event_type, so either name is
                    // accepted on input. Output always uses torrelix_event_type.
                    case "torrelix_tag":
                        TorrelixEventType.ReadXml(reader);
                        break;
                    
                    default:
                        // The skipped content comes back as text and is logged, so an unexpected
                        // element does not stop the read.
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Device Event item: " + ignoredString);

                        break;
                }
            }
        }
        
    }
}
