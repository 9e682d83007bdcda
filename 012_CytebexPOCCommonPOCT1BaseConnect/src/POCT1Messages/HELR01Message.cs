using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// HEL messages are exchanged when a session is first opened.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("HEL.R01", Namespace = "", IsNullable = false)]
    public class HELR01Message
    {
        /// <summary>
        /// AccessPoint is deliberately not created here, so AP appears only when a caller sets it.
        /// </summary>
        public HELR01Message()
        {
            Header = new HeaderItem();
            Device = new DeviceItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElement("DEV")]
        public DeviceItem Device { get; set; }

        /// <summary>
        /// Optional; a null value omits the AP element.
        /// </summary>
        [XmlElement("AP")]
        public AccessPointItem AccessPoint { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "HEL.R01".
        /// </summary>
        public const string MessageName = "HEL.R01";
    }
}
