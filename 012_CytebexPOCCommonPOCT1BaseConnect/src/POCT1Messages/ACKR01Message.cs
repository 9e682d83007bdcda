using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Acknowledgement messages can be a returned by either side of the connection in response to the receipt of any other message.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ACK.R01", Namespace = "", IsNullable = false)]
    public class ACKR01Message
    {
        /// <summary>
        /// The constructor fills Header and AckItem so a new message serializes with both HDR and
        /// ACK elements; a caller setting either back to null drops that element from the output.
        /// </summary>
        public ACKR01Message()
        {
            Header = new HeaderItem();
            AckItem = new AcknowledgementItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        [XmlElementAttribute("ACK")]
        public AcknowledgementItem AckItem { get; set; }

        /// <summary>
        /// Matches the XmlRoot name, so code can compare an incoming root element name against this
        /// constant.
        /// </summary>
        public const string MessageName = "ACK.R01";

    }
}
