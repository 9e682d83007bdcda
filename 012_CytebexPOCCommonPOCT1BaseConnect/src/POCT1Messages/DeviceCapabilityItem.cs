using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// This is used to describe device capabilities that are dependent upon the current state of the physical device. 
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceCapabilityItem
    {
        /// <summary>
        /// A multiple repeating fields

        /// </summary>
        [XmlElement("DCP.application_timeout")]
        public HL7V3_REAL ApplicationTimeout { get; set; }

        [XmlElement("DCP.vendor_specific")]
        public HL7V3_ED VendorSpecific { get; set; }
     
        /// <summary>
        /// VendorSpecific stays null and is omitted unless assigned.
        /// </summary>
        public DeviceCapabilityItem()
        {
            ApplicationTimeout = new HL7V3_REAL();
        }
    }
}
