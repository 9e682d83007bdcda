/*
 * XmlSerializer model of an OPL.R01 message: one HDR header and a run of OPR elements, each mapped
 * to an OperatorItem. XmlElement on the list makes the OPR elements direct children of the root
 * rather than members of a wrapper.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the OPL.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot("OPL.R01", Namespace = "", IsNullable = false)]
    public class OPLR01Message
    {
        /// <summary>
        /// Define the message name.
        /// </summary>
        public const string MessageName = "OPL.R01";

        /// <summary>
        /// Initializes a new instance of the OPLR01Message class.
        /// </summary>
        public OPLR01Message()
        {
            // A new message holds an empty header object and no operators, so both can be filled
            // in without null checks.
            Header = new HeaderItem();
            Operators = new List<OperatorItem>();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        [XmlElement("OPR")]
        public List<OperatorItem> Operators { get; set; }
    }
}
