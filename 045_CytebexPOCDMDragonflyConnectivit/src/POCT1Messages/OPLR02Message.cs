/*
 * XmlSerializer model of an OPL.R02 message: one HDR header followed by repeated UPD elements,
 * each read into an OperatorUpdateActionItem. XmlElement on the list places every UPD directly
 * under the root, with no wrapping element around the set.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the OPL.R02 message.
    /// </summary>
    [Serializable]
    [XmlRoot("OPL.R02", Namespace = "", IsNullable = false)]
    public class OPLR02Message
    {
        /// <summary>
        /// Defines the message name.
        /// </summary>
        public const string MessageName = "OPL.R02";

        /// <summary>
        /// Initializes a new instance of the OPLR02Message class.
        /// </summary>
        public OPLR02Message()
        {
            // The header and an empty action list exist from construction on, so actions can be
            // appended straight away.
            Header = new HeaderItem();
            Actions = new List<OperatorUpdateActionItem>();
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
        public List<OperatorUpdateActionItem> Actions { get; set; }
    }
}
