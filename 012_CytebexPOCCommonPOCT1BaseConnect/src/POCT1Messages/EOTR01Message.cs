using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// EOT messages are used to allow a device and an LIS to indicate that all of the cached information before a specified time about a particular topic have been successfully exchanged.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("EOT.R01", Namespace = "", IsNullable = false)]
    public class EOTR01Message
    {
        /// <summary>
        /// Header and EndOfTopic are created so both required elements are written by default.
        /// </summary>
        public EOTR01Message()
        {
            Header = new HeaderItem();
            EndOfTopic = new EndOfTopicItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElement("EOT")]
        public EndOfTopicItem EndOfTopic { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "EOT.R01".
        /// </summary>
        public const string MessageName = "EOT.R01";
    }
}
