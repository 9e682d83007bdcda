using System;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// EOT.R01 message: a header followed by one end-of-topic segment.
    /// </summary>
    public class EOTR01Message : POCT1Message
    {
        public EOTR01Message()
        {
            EndOfTopic = new EndOfTopicItem();
        }

        public EndOfTopicItem EndOfTopic { get; set; }

        public override bool Validate()
        {
            bool status = Header.Validate();
            status &= EndOfTopic.Validate();
            return status;
        }

        /// <summary>
        /// Writes a complete XML document with root EOT.R01.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("EOT.R01");
            Header.WriteXml(writer);
            EndOfTopic.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Expects HDR then EOT as the next nodes after the root start tag. Any other node,
        /// including whitespace, throws.
        /// </summary>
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
                    throw new Exception("EOT.R01 missing Message Header");
                }

                if (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "EOT")
                    {
                        EndOfTopic.ReadXml(reader);
                    }
                    else
                    {
                        throw new Exception("EOT.R01 missing EndOfTopic Item");
                    }
                }
                else
                {
                    throw new Exception("EOT.R01 read failure");
                }
            }
            else
            {
                throw new Exception("EOT.R01 XML read failed");
            }
        }
    }
}
