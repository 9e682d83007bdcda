/*
 * Holds a POCT1 end-of-topic (EOT) item and converts it to and from XML, with each field in a
 * child element named "EOT." plus the field tag. Validate checks only the topic code. WriteXml
 * always writes the topic code and adds the update time and control id only when their own
 * Validate passes. ReadXml walks the child nodes until the closing EOT tag, strips the "EOT."
 * prefix and hands each known field to the matching HL7V3 object. Any other child is passed to
 * ReadUnknownElement and logged as a warning.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class EndOfTopicItem : POCT1MessageItem
    {
        /// <summary>
        /// Root element name. Child elements join it with a dot, so "EOT" and "topic_cd" give
        /// "EOT.topic_cd".
        /// </summary>
        private const string ITEM_TAG = "EOT";
        private const string TOPIC_CODE_TAG = "topic_cd";
        private const string UPDATE_TIME_TAG = "update_dttm";
        private const string EOT_CONTROL_TAG = "eot_control_id";

        public EndOfTopicItem()
        {
            this.TopicCode = new HL7V3_CV();
            this.UpdateTime = new HL7V3_TS();
            this.EndOfTopicControlId = new HL7V3_ST();
        }

        public HL7V3_CV TopicCode { get; set; }
        public HL7V3_TS UpdateTime { get; set; }
        public HL7V3_ST EndOfTopicControlId { get; set; }

        /// <summary>
        /// Validates the End of Topic item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            // The update time and control id are optional and do not affect the result.
            bool validated = this.TopicCode.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the End of topic item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Elements are written in a fixed order: topic code, then update time, then control
            // id, all inside one EOT element.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + TOPIC_CODE_TAG);
            // This has no Validate check, so an unset topic code still produces an EOT.topic_cd
            // element.
            this.TopicCode.WriteXml(writer);
            writer.WriteEndElement();

            // When Validate returns false, an optional field is left out entirely, with neither
            // its start nor its end tag written.
            if (this.UpdateTime.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + UPDATE_TIME_TAG);
                this.UpdateTime.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (this.EndOfTopicControlId.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + EOT_CONTROL_TAG);
                this.EndOfTopicControlId.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses End of Topic details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Significant functionality, cannot be split further")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Significant functionality, cannot be split further")]
        public override void ReadXml(XmlReader reader)
        {
            // The first Read moves off the current node, so the reader must already sit on the EOT
            // opening element. The loop then visits each following node until the matching end
            // tag.
            while (reader.Read())
            {
                // This break leaves the while loop, not a switch, and the reader stays on the
                // closing EOT tag.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // Only the text after the first dot is kept. For "EOT.update_dttm", IndexOf gives
                // 3 and Substring(4) gives "update_dttm". With no dot, IndexOf returns -1 and
                // Substring(0) leaves the name whole.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case TOPIC_CODE_TAG:
                        this.TopicCode.ReadXml(reader);
                        break;
                    case UPDATE_TIME_TAG:
                        this.UpdateTime.ReadXml(reader);
                        break;
                    case EOT_CONTROL_TAG:
                        this.EndOfTopicControlId.ReadXml(reader);
                        break;

                    // Any name not matched above goes to ReadUnknownElement, and the text it
                    // returns is logged under "Alert". The loop then carries on with the next node
                    // instead of failing.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in End Of Topic item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
