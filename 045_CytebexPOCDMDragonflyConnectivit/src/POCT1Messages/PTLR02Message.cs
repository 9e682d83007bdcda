/*
 * XmlSerializer model of a PTL.R02 message: an HDR header followed by repeated UPD elements, each
 * read into a PatientUpdateActionItem. Because XmlElement is applied to the list, every UPD is a
 * direct child of the root with no wrapping element.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the PTL.R02 message.
    /// </summary>
    [Serializable]
    [XmlRoot("PTL.R02", Namespace = "", IsNullable = false)]
    public class PTLR02Message
    {
        /// <summary>
        /// Defines the message name.
        /// </summary>
        public const string MessageName = "PTL.R02";

        /// <summary>
        /// Initializes a new instance of the PTLR02Message class.
        /// </summary>
        public PTLR02Message()
        {
            // Creates the header and an empty action list up front, so update actions can be
            // appended immediately.
            Header = new HeaderItem();
            Actions = new List<PatientUpdateActionItem>();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        [XmlElement("UPD")]
        public List<PatientUpdateActionItem> Actions { get; set; }
    }
}
