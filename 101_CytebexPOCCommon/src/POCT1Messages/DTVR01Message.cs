/*
 * Serialises and parses the DTV.R01 message: a root element wrapping a header (HDR) and one
 * directive item (DTV). WriteXml emits a complete XML document in that order. ReadXml needs HDR as
 * the next node and DTV immediately after it, hands each to its own ReadXml, and throws on a
 * missing or misplaced child.
 */
using System;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DTVR01Message : POCT1Message
    {
        public DTVR01Message()
        {
            // Created eagerly so Validate, WriteXml and ReadXml never meet a null directive.
            Directive = new DirectiveItem();
        }

        public DirectiveItem Directive { get; set; }

        public override bool Validate()
        {
            // Both checks always run because &= does not short-circuit.
            bool status = Directive.Validate();
            status &= Header.Validate();
            return status;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("DTV.R01");
            Header.WriteXml(writer);
            Directive.WriteXml(writer);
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
                    throw new Exception("DTV.R01 missing Message Header");
                }

                // A single Read per child means DTV must directly follow the node where
                // Header.ReadXml stops.
                if (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "DTV")
                    {
                        Directive.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("DTV.R01 missing Directive Item");
                    }
                }
                else
                {
                    throw new Exception("DTV.R01 read failure");
                }
            }
            else
            {
                throw new Exception("DTV.R01 XML read failed");
            }
        }

    }
}
