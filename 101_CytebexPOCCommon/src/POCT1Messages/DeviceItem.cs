/*
 * Identifies a device by its id, vendor, model, serial, manufacturer, hardware and software
 * versions, names and VMD details, and can nest its capability items, all inside a DEV element.
 * Validate needs only the device id. WriteXml always writes the id but writes every other field,
 * including the nested DCP and DSC items, only when that field's own Validate passes. ReadXml maps
 * "DEV."-prefixed children onto the string fields, hands bare DCP and DSC elements to the nested
 * items, and logs and skips anything else.
 */
using System;
using System.Xml;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    /// <summary>
    /// Defines a Device item, used to identify a device and its capabilities to other systems in a POCT1 exchange.
    /// </summary>
    public class DeviceItem : POCT1MessageItem
    {
        // Item tag
        private const string ITEM_TAG = "DEV";

        // Attribute tag names
        private const string DEVICE_ID_TAG = "device_id";
        private const string VENDOR_ID_TAG = "vendor_id";
        private const string MODEL_ID_TAG = "model_id";
        private const string SERIAL_ID_TAG = "serial_id";
        private const string MANUFACTURER_TAG_TAG = "manufacturer_name";
        private const string HW_VERSION_TAG = "hw_version";
        private const string SW_VERSION_TAG = "sw_version";
        private const string DEVICE_TAG_TAG = "device_name";
        private const string VMD_TAG_TAG = "vmd_name";
        private const string VMD_ID_TAG = "vmd_id";

        /// <summary>
        /// Each property gets an empty instance here; Validate and WriteXml call straight into
        /// them, so setting one to null later would make those calls throw NullReferenceException.
        /// </summary>
        public DeviceItem()
        {
            DeviceId = new HL7V3_ST();
            VendorId = new HL7V3_ST();
            ModelId = new HL7V3_ST();
            SerialId = new HL7V3_ST();
            ManufacturerName = new HL7V3_ON();
            HwVersion = new HL7V3_ST();
            SwVersion = new HL7V3_ST();
            DeviceName = new HL7V3_ST();
            VMDName = new HL7V3_ST();
            VMDId = new HL7V3_ST();
            DeviceCapabilties = new DeviceCapabilityItem();
            DeviceStaticCapabilities = new DeviceStaticCapabilityItem();
        }

        public HL7V3_ST DeviceId { get; set; }
        public HL7V3_ST VendorId { get; set; }
        public HL7V3_ST ModelId { get; set; }
        public HL7V3_ST SerialId { get; set; }
        public HL7V3_ON ManufacturerName { get; set; }
        public HL7V3_ST HwVersion { get; set; }
        public HL7V3_ST SwVersion { get; set; }
        public HL7V3_ST DeviceName { get; set; }
        public HL7V3_ST VMDName { get; set; }
        public HL7V3_ST VMDId { get; set; }
        public DeviceCapabilityItem DeviceCapabilties { get; set; }
        public DeviceStaticCapabilityItem DeviceStaticCapabilities { get; set; }

        /// <summary>
        /// A device with a valid id passes even when every other field is empty; the optional
        /// fields are filtered in WriteXml instead.
        /// </summary>
        public override bool Validate()
        {
            // Validate all the required attributes
            bool ok = DeviceId.Validate();

            return ok;
        }

        #region XML Read/Write Methods

        /// <summary>
        /// Output order is fixed: device id first, then the optional string fields, then DCP and
        /// DSC. For example, a device with only an id and a serial writes DEV containing
        /// DEV.device_id and DEV.serial_id and nothing else.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ITEM_TAG);

            writer.WriteStartElement(ITEM_TAG + "." + DEVICE_ID_TAG);
            DeviceId.WriteXml(writer);
            writer.WriteEndElement();

            if (VendorId.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + VENDOR_ID_TAG);
                VendorId.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (ModelId.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + MODEL_ID_TAG);
                ModelId.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (SerialId.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + SERIAL_ID_TAG);
                SerialId.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (ManufacturerName.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + MANUFACTURER_TAG_TAG);
                ManufacturerName.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (HwVersion.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + HW_VERSION_TAG);
                HwVersion.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (SwVersion.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + SW_VERSION_TAG);
                SwVersion.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (DeviceName.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + DEVICE_TAG_TAG);
                DeviceName.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (VMDName.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + VMD_TAG_TAG);
                VMDName.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (VMDId.Validate())
            {
                writer.WriteStartElement(ITEM_TAG + "." + VMD_ID_TAG);
                VMDId.WriteXml(writer);
                writer.WriteEndElement();
            }

            // The capability items write their own DCP and DSC wrappers, so no DEV.-prefixed
            // element surrounds them. DCP is written when its application timeout validates; DSC
            // only when it has a valid connection profile, at least one topic, at least one
            // directive, every entry valid and a valid maximum size.
            if (DeviceCapabilties.Validate())
            {
                DeviceCapabilties.WriteXml(writer);
            }

            if (DeviceStaticCapabilities.Validate())
            {
                DeviceStaticCapabilities.WriteXml(writer);
            }
            
            writer.WriteEndElement();
        }

        /// <summary>
        /// Loops until the end element named DEV. Children are matched on the part of the local
        /// name after the first dot, so DEV.model_id and a bare model_id both reach ModelId.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == ITEM_TAG))
                {
                    break;
                }
                // Read off the msg convention string
                string tag = reader.LocalName;
                int index = tag.IndexOf('.');
                tag = tag.Substring(index + 1);
                string ignoredString;
                
                switch (tag)
                {
                    case DEVICE_ID_TAG:
                        DeviceId.ReadXml(reader);
                        break;

                    case VENDOR_ID_TAG:
                        VendorId.ReadXml(reader);
                        break;

                    case MODEL_ID_TAG:
                        ModelId.ReadXml(reader);
                        break;

                    case SERIAL_ID_TAG:
                        SerialId.ReadXml(reader);
                        break;

                    case MANUFACTURER_TAG_TAG:
                        ManufacturerName.ReadXml(reader);
                        break;

                    case HW_VERSION_TAG:
                        HwVersion.ReadXml(reader);
                        break;

                    case SW_VERSION_TAG:
                        SwVersion.ReadXml(reader);
                        break;

                    case DEVICE_TAG_TAG:
                        DeviceName.ReadXml(reader);
                        break;

                    case VMD_TAG_TAG:
                        VMDName.ReadXml(reader);
                        break;

                    case VMD_ID_TAG:
                        VMDId.ReadXml(reader);
                        break;

                    // These literals must equal the element names that DeviceCapabilityItem and
                    // DeviceStaticCapabilityItem write, because those constants are private to
                    // those classes; the names contain no dot, so they pass through the prefix
                    // stripping unchanged.
                    case "DCP":
                        DeviceCapabilties.ReadXml(reader);
                        break;
                        
                        
                    case "DSC":
                        DeviceStaticCapabilities.ReadXml(reader);
                        break;

                    // Unknown children are consumed and logged as a warning, and reading continues
                    // with the next element.
                    default:
                        ignoredString = ReadUnknownElement(reader);

                        TraceLog.LogWarning("Alert", "Unknown POCT1 message segment received in Device item: " + ignoredString);

                        break;
                }
            }
        }

        #endregion
    }
}
