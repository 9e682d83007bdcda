using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// The EVS message exchange allows an LIS or another receiver to send one or more device event messages.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("EVS.R01", Namespace = "", IsNullable = false)]
    public class EVSR01Message
    {
        /// <summary>
        /// Events starts empty, not null; an empty list serializes to no EVT elements.
        /// </summary>
        public EVSR01Message()
        {
            Header = new HeaderItem();
            Events = new List<DeviceEventItem>();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElement("EVT")]
        public List<DeviceEventItem> Events { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "EVS.R01".
        /// </summary>
        public const string MessageName = "EVS.R01";
    }
}
