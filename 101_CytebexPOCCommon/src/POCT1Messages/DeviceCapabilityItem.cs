/*
 * Carries a device's application timeout and an optional vendor-specific block inside a DCP
 * element, and converts them to and from XML. Validate looks only at the timeout. WriteXml always
 * writes the timeout and adds the vendor block only when that block validates. ReadXml fills both
 * fields from "DCP."-prefixed children until the closing DCP tag.
 */
using System;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DeviceCapabilityItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "DCP";

        // Attribute tag names
        private const string APPLICATION_TIMEOUT_TAG = "application_timeout";
        private const string VENDOR_SPECIFIC_TAG = "vendor_specific";

        public DeviceCapabilityItem()
        {
            ApplicationTimeout = new HL7V3_REAL();
            VendorSpecific = new HL7V3_ED();
        }

        public HL7V3_REAL ApplicationTimeout { get; set; }
        public HL7V3_ED VendorSpecific { get; set; }

        /// <summary>
        /// VendorSpecific plays no part, so an item with only a valid timeout passes.
        /// </summary>
        public override bool Validate()
        {
            bool ok = ApplicationTimeout.Validate();

            return ok;
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + APPLICATION_TIMEOUT_TAG);
            ApplicationTimeout.WriteXml(writer);
            writer.WriteEndElement();

            if (VendorSpecific.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + VENDOR_SPECIFIC_TAG);
                VendorSpecific.WriteXml(writer);
                writer.WriteEndElement();
            }
            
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

                switch (tag)
                {
                    case APPLICATION_TIMEOUT_TAG:
                        ApplicationTimeout.ReadXml(reader);
                        break;

                    case VENDOR_SPECIFIC_TAG:
                        VendorSpecific.ReadXml(reader);
                        break;

                    // Unrecognised children are consumed through ReadUnknownElement and reported
                    // as a warning, so reading carries on past them instead of failing.
                    default:
                        string ignoredString;
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Device Capability item: " + ignoredString);

                        break;
                }
            }
        }
    }
}
