/*
 * Carries a POCT1 leap-second (LS) item: the current cumulative count, an optional time of change
 * and the new cumulative count. The constructor gives all three an explicit starting value of
 * zero, DateTime.MinValue and zero. Validate checks only the cumulative value. WriteXml always
 * writes the cumulative value and adds the new time and new cumulative only when their Validate
 * passes. ReadXml fills the three values from "LS."-prefixed child elements until the closing LS
 * tag and logs anything else.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class LeapSecondItem : POCT1MessageItem
    {
        private const string ITEM_TAG = "LS";
        private const string CUMULATIVE_TAG = "cumulative";
        private const string NEW_TIME_TAG = "new_dttm";
        private const string NEW_CUMULATIVE_TAG = "new_cumulative";

        public LeapSecondItem()
        {
            this.Cumulative = new HL7V3_INT();
            // Cumulative has a defined value of 0 before any read, and WriteXml writes it even if
            // nothing else sets it.
            this.Cumulative.V = 0;

            this.NewTime = new HL7V3_TS();
            // NewTime starts at DateTime.MinValue. Whether it is later written depends on what
            // HL7V3_TS.Validate returns for that value.
            this.NewTime.V = DateTime.MinValue;

            this.NewCumulative = new HL7V3_INT();
            this.NewCumulative.V = 0;
        }

        public HL7V3_INT Cumulative { get; set; }
        public HL7V3_TS NewTime { get; set; }
        public HL7V3_INT NewCumulative { get; set; }

        /// <summary>
        /// Validates the Leap Second item to make sure it has the required fields
        /// </summary>
        public override bool Validate()
        {
            // The new time and new cumulative take no part here, so an item with only Cumulative
            // valid passes this check.
            bool validated = this.Cumulative.Validate();
            return validated;
        }

        /// <summary>
        /// Writes the Leap Second item out in XML for message transfer to the device
        /// </summary>
        /// <param name="writer">Output stream to write to</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Cumulative is written first and always. The two optional values follow in the order
            // new time, then new cumulative.
            writer.WriteStartElement(ITEM_TAG);

            //Write required fields
            writer.WriteStartElement(ITEM_TAG + "." + CUMULATIVE_TAG);
            this.Cumulative.WriteXml(writer);
            writer.WriteEndElement();

            if (this.NewTime.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + NEW_TIME_TAG);
                this.NewTime.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Each optional element is written with both its tags or not at all.
            if (this.NewCumulative.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + NEW_CUMULATIVE_TAG);
                this.NewCumulative.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads/parses Leap Second details from the XML Stream
        /// </summary>
        /// <param name="reader">XML Reader object holding object XML stream</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Significant functionality, cannot be split further")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Significant functionality, cannot be split further")]
        public override void ReadXml(XmlReader reader)
        {
            // The reader must start on the LS opening element, since the first Read steps into its
            // children.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    break; //Return when done - sender expects it
                }

                String name = reader.LocalName;

                // In "LS.new_cumulative" the dot is at index 2, so Substring(3) gives
                // "new_cumulative". The two-letter root needs no special handling, because the
                // offset comes from IndexOf.
                int offset = name.IndexOf('.');
                name = name.Substring(offset + 1);

                switch (name)
                {
                    case CUMULATIVE_TAG:
                        this.Cumulative.ReadXml(reader);
                        break;
                    case NEW_TIME_TAG:
                        this.NewTime.ReadXml(reader);
                        break;
                    case NEW_CUMULATIVE_TAG:
                        this.NewCumulative.ReadXml(reader);
                        break;

                    // Any other child is handed to ReadUnknownElement and logged under "Alert",
                    // and the loop continues with the next node.
                    default:
                        {
                            String elementXml = ReadUnknownElement(reader);
                            TraceLog.LogWarning(
                                "Alert",
                                "Unknown POCT1 message segment received in Leap Second item: " + elementXml);
                        }

                        break;
                }
            }
        }
    }
}
