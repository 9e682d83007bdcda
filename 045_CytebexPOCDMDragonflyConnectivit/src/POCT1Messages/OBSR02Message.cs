/*
 * XmlSerializer model of an OBS.R02 message: one HDR header followed by repeated SVC elements read
 * into QCServiceItem objects. The list carries XmlElement, so those elements sit directly under
 * the root without a wrapping element.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the OBS.R02 message.
    /// </summary>
    [Serializable]
    [XmlRoot("OBS.R02", Namespace = "", IsNullable = false)]
    public class OBSR02Message
    {
        /// <summary>
        /// Defines message name.
        /// </summary>
        public const string MessageName = "OBS.R02";

        /// <summary>
        /// Initializes a new instance of the OBSR02Message class.
        /// </summary>
        public OBSR02Message()
        {
            // The header and an empty service list are created up front, so callers can fill them
            // in without null checks.
            Header = new HeaderItem();
            Services = new List<QCServiceItem>();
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
        public List<QCServiceItem> Services { get; set; }
    }
}
