using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// ESC messages may be sent at any time by either the LIS or the device, in order to end the current topic, and allow the receiver to recover from certain error conditions.  Both the LIS and the device must tolerate stray ESC messages that arrive as the result of system latency or other reasons. 
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ESC.R01", Namespace = "", IsNullable = false)]
    public class ESCR01Message
    {
        /// <summary>
        /// Both elements are created up front so a stray or recovery ESC can be built and sent
        /// without further setup.
        /// </summary>
        public ESCR01Message()
        {
            Header = new HeaderItem();
            Escape = new EscapeItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElement("ESC")]
        public EscapeItem Escape { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "ESC.R01"; escape reasons are the OTH, TOP and
        /// CNC codes in CommonPOCT1Definitions.
        /// </summary>
        public const string MessageName = "ESC.R01";
    }
}
