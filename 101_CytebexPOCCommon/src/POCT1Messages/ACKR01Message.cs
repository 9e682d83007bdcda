/*
 * Serialises and parses the ACK.R01 message, whose root element wraps a message header (HDR)
 * followed by one acknowledgement item (ACK). WriteXml emits a complete XML document in that fixed
 * order. ReadXml expects the reader just before HDR, hands each child to its own ReadXml, and
 * throws if a child is missing or out of place.
 */
using System;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class ACKR01Message : POCT1Message
    {
        public ACKR01Message()
        {
            // Created up front so Validate, WriteXml and ReadXml can use it without null checks.
            AckItem = new AcknowledgementItem();
        }
        public AcknowledgementItem AckItem { get; set; }
        public override bool Validate()
        {
            // The non-short-circuit &= runs the base message check even when the acknowledgement
            // item has already failed.
            bool status = AckItem.Validate();
            status &= base.Validate();
            return status;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("ACK.R01");
            Header.WriteXml(writer);
            AckItem.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "HDR")
                {
                    Header.ReadXml(reader);
                }
                else
                {
                    throw new Exception("ACK.R01 missing Message Header");
                }

                // Read advances a single node, so ACK must be the node directly after wherever
                // Header.ReadXml leaves the reader.
                if (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "ACK")
                    {
                        AckItem.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("ACK.R01 missing Acknowledgement Item");
                    }
                }
                else
                {
                    throw new Exception("ACK.R01 read failure");
                }
            }
            else
            {
                throw new Exception("ACK.R01 XML read failed");
            }
        }
    }
}
