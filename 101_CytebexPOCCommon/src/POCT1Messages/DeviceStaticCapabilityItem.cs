/*
 * Describes a device's fixed capabilities inside a DSC element: connection profile, the topics and
 * directives it supports, and its maximum message size. The two supported lists can hold any
 * number of codes. WriteXml writes one DSC.-prefixed element per entry, and ReadXml creates a new
 * code for each such element and appends it. Validate requires each single-valued field to pass
 * and each list to be non-empty with every entry passing.
 */
using System;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using System.Collections.Generic;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DeviceStaticCapabilityItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "DSC";

        // Attribute tag names
        private const string CONNECTION_PROFILE_TAG = "connection_profile_cd";
        private const string TOPICS_SUPPORTED_TAG = "topics_supported_cd";
        private const string DIRECTIVES_SUPPORTED_TAG = "directives_supported_cd";
        private const string MAX_MESSAGE_SIZE_TAG = "max_message_sz";

        public DeviceStaticCapabilityItem()
        {
            ConnectionProfileCode = new HL7V3_CS();
            TopicsSupportedCode = new List<HL7V3_CV>();
            DirectivesSupportedCode = new List<HL7V3_CV>();
            MaxMessageSize = new HL7V3_INT();
        }

        public HL7V3_CS ConnectionProfileCode { get; set; }
        public List<HL7V3_CV> TopicsSupportedCode { get; set; }
        public List<HL7V3_CV> DirectivesSupportedCode { get; set; }
        public HL7V3_INT MaxMessageSize { get; set; }

        public override bool Validate()
        {
            //Validate all the required attributes
            bool ok = ConnectionProfileCode.Validate();

            // An empty list forces false; otherwise each entry is ANDed in without short-circuit.
            // For example, a valid profile with one valid topic, one invalid topic and two valid
            // directives gives true & true & false & true & true, so the result is false.
            if (TopicsSupportedCode.Count > 0)
            {
                foreach (HL7V3_CV topic in TopicsSupportedCode)
                {
                    ok &= topic.Validate();
                }
            }
            else
            {
                ok = false;
            }

            if (DirectivesSupportedCode.Count > 0)
            {
                foreach (HL7V3_CV directive in DirectivesSupportedCode)
                {
                    ok &= directive.Validate();
                }
            }
            else
            {
                ok = false;
            }

            ok &= MaxMessageSize.Validate();
            
            return ok;
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + CONNECTION_PROFILE_TAG);
            ConnectionProfileCode.WriteXml(writer);
            writer.WriteEndElement();

            // Each entry becomes its own DSC.topics_supported_cd element, so two topics give two
            // sibling elements and an empty list writes none.
            foreach (HL7V3_CV topic in TopicsSupportedCode)
            {
                writer.WriteStartElement(ITEM_TAG + "." + TOPICS_SUPPORTED_TAG);
                topic.WriteXml(writer);
                writer.WriteEndElement();
            }

            foreach (HL7V3_CV directive in DirectivesSupportedCode)
            {
                writer.WriteStartElement(ITEM_TAG + "." + DIRECTIVES_SUPPORTED_TAG);
                directive.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteStartElement(ITEM_TAG + "." + MAX_MESSAGE_SIZE_TAG);
            MaxMessageSize.WriteXml(writer);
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
                    case CONNECTION_PROFILE_TAG:
                        ConnectionProfileCode.ReadXml(reader);
                        break;

                    // A new code object is created for each element and appended. The lists are
                    // not cleared first, so reading into an instance that already holds entries
                    // adds to them rather than replacing them.
                    case TOPICS_SUPPORTED_TAG:
                        HL7V3_CV topic = new HL7V3_CV();
                        topic.ReadXml(reader);
                        TopicsSupportedCode.Add(topic);
                        break;

                    case DIRECTIVES_SUPPORTED_TAG:
                        HL7V3_CV directive = new HL7V3_CV();
                        directive.ReadXml(reader);
                        DirectivesSupportedCode.Add(directive);
                        break;

                    case MAX_MESSAGE_SIZE_TAG:
                        MaxMessageSize.ReadXml(reader);
                        break;

                    // Other children are consumed, logged as a warning and skipped.
                    default:
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Device Static Capability item: " + ignoredString);

                        break;
                }
            }
        }
    }
}
