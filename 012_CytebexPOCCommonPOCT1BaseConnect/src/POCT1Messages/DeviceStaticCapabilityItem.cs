using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// This static slot allows the device to describe various capabilities that do not change during the session.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceStaticCapabilityItem
    {
        /// <summary>
        /// Must occur exactly once. May be one of the following values:
        /// </summary>
        [XmlElement("DSC.connection_profile_cd")]
        public HL7V3_CS ConnectionProfileCode { get; set; }

        /// <summary>
        /// May be zero or one. Can be on of the following values:
        /// </summary>
        [XmlElement("DSC.topics_supported_cd")]
        public List<HL7V3_CV> TopicsSupportedCode { get; set; }

        /// <summary>
        /// May be zero or one. May be any of the following:
        /// </summary>
        [XmlElement("DSC.directives_supported_cd")]
        public List<HL7V3_CV> DirectivesSupportedCode { get; set; }

        /// <summary>
        /// Optional. Indicates the maximum message size to the nearest 1KB, in units of KB, which may be sent to the device.
        /// </summary>
        [XmlElement("DSC.max_message_sz")]
        public HL7V3_INT MaxMessageSize { get; set; }

        /// <summary>
        /// The lists start empty, so unless entries are added no topics_supported or
        /// directives_supported elements are written.
        /// </summary>
        public DeviceStaticCapabilityItem()
        {
            ConnectionProfileCode = new HL7V3_CS();
            TopicsSupportedCode = new List<HL7V3_CV>();
            DirectivesSupportedCode = new List<HL7V3_CV>();
            MaxMessageSize = new HL7V3_INT();
        }
    }
}
