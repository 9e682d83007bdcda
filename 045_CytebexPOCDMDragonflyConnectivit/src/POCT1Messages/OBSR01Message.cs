/*
 * XmlSerializer model of an OBS.R01 message: a root element of that name holding one HDR header
 * and any number of SVC elements. Because XmlElement is applied to a list, the SVC elements appear
 * as direct siblings with no wrapping element, and each one maps to a PatientServiceItem.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the OBS.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot("OBS.R01", Namespace = "", IsNullable = false)]
    public class OBSR01Message
    {
        /// <summary>
        /// Defines message name.
        /// </summary>
        public const string MessageName = "OBS.R01";

        /// <summary>
        /// Initializes a new instance of the OBSR01Message class.
        /// </summary>
        public OBSR01Message()
        {
            // Both members start non-null, so header fields can be set and services added on a new
            // instance without null checks.
            Header = new HeaderItem();
            Services = new List<PatientServiceItem>();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        [XmlElement("SVC")]
        public List<PatientServiceItem> Services { get; set; }
    }
}
