using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// The access point is a network address where the sender of the HEL expects and can accept connections.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class AccessPointItem
    {

        /// <summary>
        /// Both fields are created so the AP element always carries its address and port children
        /// once AccessPoint is assigned.
        /// </summary>
        public AccessPointItem()
        {
            AppAddress = new HL7V3_ST();
            PortNumber = new HL7V3_INT();
        }

        /// <summary>
        /// IP address of access point.
        /// </summary>
        [XmlElement("AP.ap_id")]
        public HL7V3_ST AppAddress { get; set; }

        /// <summary>
        /// Port number for access point.
        /// </summary>
        [XmlElement("AP.port_nbr")]
        public HL7V3_INT PortNumber { get; set; }

    }
}
