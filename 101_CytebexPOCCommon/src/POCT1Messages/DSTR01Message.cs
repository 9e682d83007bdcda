/*
 * Serialises and parses the DST.R01 message: a root element holding a header (HDR) and one device
 * status item (DST). WriteXml writes a complete XML document in that order. ReadXml requires HDR
 * as the next node and DST right after it, hands each to its own ReadXml, and throws otherwise.
 */
using System;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DSTR01Message : POCT1Message
    {
        public DSTR01Message()
        {
            // Created eagerly so the other members can call it without null checks.
            DeviceStatus = new DeviceStatusItem();
        }

        public DeviceStatusItem DeviceStatus { get; set; }
        public override bool Validate()
        {
            // Both the device status check and the header check always run, because &= does not
            // short-circuit.
            bool status = DeviceStatus.Validate();
            status &= Header.Validate();
            return status;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("DST.R01");
            Header.WriteXml(writer);
            DeviceStatus.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Each Read moves one node, so nothing may sit before HDR or between the header and
            // DST; each failure throws its own message.
            if (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "HDR")
                {
                    Header.ReadXml(reader);
                }
                else
                {
                    throw new Exception("DST.R01 missing Message Header");
                }

                if (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "DST")
                    {
                        DeviceStatus.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("DST.R01 missing Device Status Item");
                    }
                }
                else
                {
                    throw new Exception("DST.R01 read failure");
                }
            }
            else
            {
                throw new Exception("DST.R01 XML read failed");
            }
        }
    }
}
