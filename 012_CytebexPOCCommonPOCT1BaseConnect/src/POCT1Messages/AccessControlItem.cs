using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Provides an access control method for the POC device. The POC device can be configured to support these parameters:
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class AccessControlItem
    {
        /// <summary>
        /// Only MethodCode is initialised; the other members stay null and are omitted from the XML
        /// until assigned.
        /// </summary>
        public AccessControlItem()
        {
            // Each list entry serializes as its own repeated ACC.method_cd element, and an empty
            // list writes none.
            MethodCode = new List<HL7V3_CV>();
        }

        /// <summary>
        /// It must be one of the method supported.
        /// </summary>
        [XmlElement("ACC.method_cd")]
        public List<HL7V3_CV> MethodCode { get; set; }

        /// <summary>
        /// The only password that is used for the access. The LIS should _only_ include the password when the method_cd is "UNSEC", otherwise the device should return an error message.
        /// </summary>
        [XmlElement("ACC.password")]
        public HL7V3_INTEXT Password { get; set; }

        /// <summary>
        /// This is the date that the password becomes valid
        /// </summary>
        [XmlElement("ACC.active_date")]
        public HL7V3_TS ActiveDate { get; set; }

        /// <summary>
        /// This is the date and time that the password expires.
        /// </summary>
        [XmlElement("ACC.expiration_date")]
        public HL7V3_TS ExpirationDate { get; set; }

        /// <summary>
        /// Specifies the permission level that the device can access.
        /// </summary>
        [XmlElement("ACC.permission_level_cd")]
        public HL7V3_CV PermissionLevel { get; set; }
    }
}
