/*
 * Carries seven string-typed environment readings and names as one ENV item, validates them in a
 * fixed order, and converts them to and from POCT1 XML. WriteXml wraps each field in a child
 * element whose name joins the item tag, the inherited MESSAGE_PREFIX and the field tag. ReadXml
 * takes those names apart again by cutting at the first dot and hands each child to the matching
 * field. The constructor creates every property, so the three methods call into the fields without
 * null checks as long as no caller assigns null.
 */
namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    using System;
    using System.Xml;
    using POCT1Messages.HL7V3DataTypes;

    public class EnvironmentItem : POCT1CustomMessageItems.POCT1CustomMessageItem
    {
        /// <summary>
        /// Public, unlike the tags of the other items here, so code outside the class can match the
        /// ENV element name; ReadXml also compares it with reader.Name to find the closing tag.
        /// </summary>
        public const string ITEM_TAG = "ENV";
        public const string TEMPERATURE_TAG = "torrelix_amb_temperature";
        public const string PRESSURE_TAG = "torrelix_calc_pressure";
        public const string BATTERY_TAG = "torrelix_battery_voltage";
        public const string CLEW_TAG = "torrelix_CLEW_name";
        public const string PREF_TAG = "torrelix_pref_name";
        public const string MM_APP_TAG = "torrelix_mm_app_name";
        public const string UM_APP_TAG = "torrelix_um_app_name";

        /// <summary>
        /// Creates an empty holder for every field, which Validate, WriteXml and ReadXml rely on
        /// because none of them checks for null.
        /// </summary>
        public EnvironmentItem()
        {
            this.Temperature = new HL7V3_ST();
            this.Pressure = new HL7V3_ST();
            this.Battery = new HL7V3_ST();
            this.CLEW = new HL7V3_ST();
            this.PrefName = new HL7V3_ST();
            this.MMAppName = new HL7V3_ST();
            this.UMAppName = new HL7V3_ST();
        }

        public HL7V3_ST Temperature { get; set; }
        public HL7V3_ST Pressure { get; set; }
        public HL7V3_ST Battery { get; set; }
        public HL7V3_ST CLEW { get; set; }
        public HL7V3_ST PrefName { get; set; }
        public HL7V3_ST MMAppName { get; set; }
        public HL7V3_ST UMAppName { get; set; }

        /// <summary>
        /// Checks the fields in declaration order and stops at the first one that fails: once valid
        /// is false every later if is skipped, so the remaining Validate calls are never made and
        /// false is returned.
        /// </summary>
        public override bool Validate()
        {
            bool valid = this.Temperature.Validate();

            if (valid)
            {
                valid = this.Pressure.Validate();
            }

            if (valid)
            {
                valid = this.Battery.Validate();
            }

            if (valid)
            {
                valid = this.CLEW.Validate();
            }

            if (valid)
            {
                valid = this.PrefName.Validate();
            }
            if (valid)
            {
                valid = this.MMAppName.Validate();
            }
            if (valid)
            {
                valid = this.UMAppName.Validate();
            }

            return valid;
        }

        /// <summary>
        /// Writes every field unconditionally, in the same order as Validate, so an empty field
        /// still produces its child element; the outer ENV element is closed last so the children
        /// stay nested inside it.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // Start ENV- Environment Item
            writer.WriteStartElement(ITEM_TAG);

            // Write amb_temperature
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + TEMPERATURE_TAG);
            this.Temperature.WriteXml(writer);
            writer.WriteEndElement();

            // Write calc_pressure
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PRESSURE_TAG);
            this.Pressure.WriteXml(writer);
            writer.WriteEndElement();

            // Write battery_voltage
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + BATTERY_TAG);
            this.Battery.WriteXml(writer);
            writer.WriteEndElement();

            // Write CLEW name
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + CLEW_TAG);
            this.CLEW.WriteXml(writer);
            writer.WriteEndElement();

            // Write pref_name
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + PREF_TAG);
            this.PrefName.WriteXml(writer);
            writer.WriteEndElement();

            // Write mm_app_name
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + MM_APP_TAG);
            this.MMAppName.WriteXml(writer);
            writer.WriteEndElement();

            // Write um_app_name
            writer.WriteStartElement(ITEM_TAG + MESSAGE_PREFIX + UM_APP_TAG);
            this.UMAppName.WriteXml(writer);
            writer.WriteEndElement();

            // End ENV- Environment Item
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads node by node until the closing ENV element; if the stream ends first, Read returns
        /// false and the loop exits with whatever fields were read so far.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Loop through all nodes and absorb the environment parameters
            while (reader.Read())
            {
                // End Element ENV
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == ITEM_TAG)
                {
                    return;
                }

                // Keeps only the text after the first dot: for a node named
                // ENV.torrelix_amb_temperature IndexOf gives 3 and Substring(4) leaves
                // torrelix_amb_temperature; with no dot IndexOf gives -1 and Substring(0) keeps
                // the whole name.
                string localName = reader.LocalName;
                int index = localName.IndexOf('.');
                localName = localName.Substring(index + 1);
                switch (localName)
                {
                    case TEMPERATURE_TAG:
                        this.Temperature.ReadXml(reader);
                        break;

                    case PRESSURE_TAG:
                        this.Pressure.ReadXml(reader);
                        break;

                    case BATTERY_TAG:
                        this.Battery.ReadXml(reader);
                        break;

                    case CLEW_TAG:
                        this.CLEW.ReadXml(reader);
                        break;

                    case PREF_TAG:
                        this.PrefName.ReadXml(reader);
                        break;

                    case MM_APP_TAG:
                        this.MMAppName.ReadXml(reader);
                        break;

                    case UM_APP_TAG:
                        this.UMAppName.ReadXml(reader);
                        break;

                    // Any node whose trimmed name matches none of the seven tags stops the read
                    // with an exception, unlike AcknowledgementItem, which logs and continues.
                    default:
                        throw new Exception("Invalid Attribute: " + reader.LocalName);
                }
            }
        }
    }
}
