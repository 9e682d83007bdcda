/*
 * Maps the DEV element that a HEL.R01 message carries to describe its device. It holds identity
 * and version strings and two optional nested capability elements, DCP and DSC.
 */
using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceItem
    {
        /// <summary>
        /// A multiple repeating fields

        /// </summary>
        [XmlElement("DEV.device_id")]
        public HL7V3_ST DeviceId { get; set; }

        [XmlElement("DEV.vendor_id")]
        public HL7V3_ST VendorId { get; set; }

        [XmlElement("DEV.model_id")]
        public HL7V3_ST ModelId { get; set; }

        [XmlElement("DEV.serial_id")]
        public HL7V3_ST SerialId { get; set; }

        /// <summary>
        /// ManufacturerName is the only organisation-name value here; every other identity field is
        /// plain text.
        /// </summary>
        [XmlElement("DEV.manufacturer_name")]
        public HL7V3_ON ManufacturerName { get; set; }

        [XmlElement("DEV.hw_version")]
        public HL7V3_ST HwVersion { get; set; }

        [XmlElement("DEV.sw_version")]
        public HL7V3_ST SwVersion { get; set; }

        [XmlElement("DEV.device_name")]
        public HL7V3_ST DeviceName { get; set; }

        [XmlElement("DEV.vmd_name")]
        public HL7V3_ST VMDName { get; set; }

        [XmlElement("DEV.vmd_id")]
        public HL7V3_ST VMDId { get; set; }

        /// <summary>
        /// May occur zero or one. c.f. DeviceCapabilityItem class
        /// </summary>
        [XmlElement("DCP")]
        public DeviceCapabilityItem DeviceCapabilties { get; set; }

        /// <summary>
        /// May occur one. c.f. DeviceStaticCapabilityItem class
        /// </summary>
        [XmlElement("DSC")]
        public DeviceStaticCapabilityItem DeviceStaticCapabilities { get; set; }

        /// <summary>
        /// HELR01Message creates a DeviceItem in its constructor, and only DeviceId is created
        /// here. A fresh HEL message therefore has a device ID object ready to fill, but every
        /// other DEV field, including DCP and DSC, is null and left out of the XML until set.
        /// </summary>
        public DeviceItem()
        {
            DeviceId = new HL7V3_ST();
        }
    }
}
