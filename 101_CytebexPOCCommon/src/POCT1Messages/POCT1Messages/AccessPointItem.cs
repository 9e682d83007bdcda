namespace Cytebex.POC.Common.POCT1Messages.POCT1Messages
{
    using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
    using System;
    using System.Xml;

    /// <summary>
    /// POCT1 Report Item AccessPointItem
    /// </summary>
    public class AccessPointItem : POCT1MessageItem
    {
        /// <summary>
        /// Access point item (AP). It carries the host address and port the device connects to.
        /// </summary>
        private const string ITEM_TAG = "AP";

        private const string APP_ADDRESS_TAG = "ap_id";
        private const string PORT_NUMBER_TAG = "port_nbr";

        /// <summary>
        /// AccessPointItem Initialize Constructor
        /// </summary>
        public AccessPointItem()
        {
            this.AppAddress = new HL7V3_ST();
            this.PortNumber = new HL7V3_INT();
        }

        /// <summary>
        /// Gets or sets application Address
        /// </summary>
        public HL7V3_ST AppAddress { get; set; }

        /// <summary>
        /// Gets or sets PortNumber
        /// </summary>
        public HL7V3_INT PortNumber { get; set; }

        /// <summary>
        /// Validate all data values are different from NULLs
        /// </summary>
        /// <returns>Returns true to indicate all parameters are valid</returns>
        public override bool Validate()
        {
            // Both address and port must validate; neither one is optional.
            bool valid = this.AppAddress.Validate();
            valid &= this.PortNumber.Validate();

            return valid;
        }

        /// <summary>
        /// Overload method to write item XML elements and attributes
        /// </summary>
        /// <param name="writer">Xml writer. This is the master Writer object where the
        /// item XML Stream will be added as a new child</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Start Item Element
            writer.WriteStartElement(ITEM_TAG);

            // Write AppAddress Element
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + APP_ADDRESS_TAG);
            // The address and port are always written, even when they fail validation, so check
            // Validate before writing if that matters.
            this.AppAddress.WriteXml(writer);
            writer.WriteEndElement();

            // Write PortNumber Element (Integer)
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PORT_NUMBER_TAG);
            PortNumber.WriteXml(writer);
            writer.WriteEndElement();

            // End Element AP
            writer.WriteEndElement();
        }

        /// <summary>
        /// Overload method to write item XML elements from XmlReader
        /// </summary>
        /// <param name="reader">Xml reader. This is the stream from which
        /// the item parameters will be read</param>
        public override void ReadXml(XmlReader reader)
        {
            // Reads until the closing AP tag. Names are matched after the first dot, so a child
            // without a prefix still matches.
            while (reader.Read())
            {
                // End Element AP
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals(ITEM_TAG))
                {
                    return;
                }

                string localName = reader.LocalName;

                // Remove the "AP." from the name of the parameter
                int index = localName.IndexOf('.');
                // With no dot the index is -1 and the whole name is kept.
                localName = localName.Substring(index + 1);

                switch (localName)
                {
                    case APP_ADDRESS_TAG:
                        this.AppAddress.ReadXml(reader);
                        break;

                    case PORT_NUMBER_TAG:
                        this.PortNumber.ReadXml(reader);
                        break;

                    // Any child other than address or port throws. A newer device that adds a
                    // field would fail here.
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }
    }
}
