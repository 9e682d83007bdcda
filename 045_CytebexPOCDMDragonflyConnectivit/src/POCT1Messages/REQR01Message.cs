/*
 * XmlSerializer model of a REQ.R01 message: exactly one HDR header and one REQ element, the
 * request itself. Unlike the list messages, REQ here is a single object, not a repeated element.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the strucutre of the REQ.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot("REQ.R01", Namespace = "", IsNullable = false)]
    public class REQR01Message
    {
        /// <summary>
        /// Defines message name.
        /// </summary>
        public const string MessageName = "REQ.R01";

        /// <summary>
        /// Initializes a new instance of the REQR01Message class.
        /// </summary>
        public REQR01Message()
        {
            // Both parts are created up front, so a caller can set the request code and header
            // fields directly.
            Header = new HeaderItem();
            Request = new RequestItem();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the request.
        /// </summary>
        [XmlElement("REQ")]
        public RequestItem Request { get; set; }
    }
}
