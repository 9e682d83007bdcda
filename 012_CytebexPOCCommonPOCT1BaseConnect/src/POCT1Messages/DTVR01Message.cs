using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// The DTV message exchange allows an LIS to send on or more directives to a POC device.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("DTV.R01", Namespace = "", IsNullable = false)]
    public class DTVR01Message
    {
        /// <summary>
        /// Directives starts empty and Time is created, so a new message writes a TM element even
        /// when no time value is set.
        /// </summary>
        public DTVR01Message()
        {
            Header = new HeaderItem();
            Directives = new List<DirectiveItem>();
            Time = new TimeItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElementAttribute("DTV")]
        public List<DirectiveItem> Directives { get; set; }

        /// <summary>
        /// The TM element follows the DTV elements because XmlSerializer writes members in
        /// declaration order.
        /// </summary>
        [XmlElement("TM")]
        public TimeItem Time { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "DTV.R01".
        /// </summary>
        public const string MessageName = "DTV.R01";
    }
}
