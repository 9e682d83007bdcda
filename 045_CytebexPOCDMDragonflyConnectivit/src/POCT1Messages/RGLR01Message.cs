/*
 * XmlSerializer model of an RGL.R01 message: one HDR header and repeated RGT elements, each read
 * into a ReagentListItem with its reagent fields and RGA attribute. XmlElement on the list keeps
 * the RGT elements directly under the root.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the RGL.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot("RGL.R01", Namespace = "", IsNullable = false)]
    public class RGLR01Message
    {
        /// <summary>
        /// Defines message name.
        /// </summary>
        public const string MessageName = "RGL.R01";

        /// <summary>
        /// Initializes a new instance of the RGLR01Message class.
        /// </summary>
        public RGLR01Message()
        {
            // A new message carries an empty header and no reagents, so entries can be appended
            // straight away.
            Header = new HeaderItem();
            Reagents = new List<ReagentListItem>();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the reagent.
        /// </summary>
        [XmlElement("RGT")]
        public List<ReagentListItem> Reagents { get; set; }
    }
}
