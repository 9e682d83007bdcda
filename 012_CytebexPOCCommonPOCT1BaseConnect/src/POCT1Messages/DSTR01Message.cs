using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// The DST message exchange allows an LIS or another device to send a device status message.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("DST.R01", Namespace = "", IsNullable = false)]
    public class DSTR01Message
    {
        /// <summary>
        /// Both required parts are created up front so a fresh message always carries HDR and DST
        /// when written.
        /// </summary>
        public DSTR01Message()
        {
            Header = new HeaderItem();
            DeviceStatus = new DeviceStatusItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// This field is required for this message.
        /// </summary>
        [XmlElementAttribute("DST")]
        public DeviceStatusItem DeviceStatus { get; set; }


        /// <summary>
        /// Must stay identical to the XmlRoot name "DST.R01".
        /// </summary>
        public const string MessageName = "DST.R01";
    }
}
