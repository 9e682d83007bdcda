using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    ///MeterConfigWLANDownloadItem
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterConfigWLANDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterConfigWLANDownloadItem()
        {
            // Every field is created here, so each RF_CFG child element is always written even
            // when unset. Property names are lowercase to match the element name suffixes.
            rf_enabled = new HL7V3_ST();
            // Addresses, the port and the timeout are strings. Nothing here checks format or range
            // before sending.
            ip_address = new HL7V3_ST();
            subnet_mask = new HL7V3_ST();
            default_gateway = new HL7V3_ST();
            dms_name = new HL7V3_ST();
            dms_ip_address = new HL7V3_ST();
            dms_port = new HL7V3_ST();
            dms_timeout = new HL7V3_ST();
            use_dhcp = new HL7V3_ST();
            use_dns = new HL7V3_ST();
            dns_ip_address = new HL7V3_ST();
            // The enumerations listed on these members are not enforced. Any string set on them is
            // serialized as it is.
            ssid = new HL7V3_ST();
            security_type = new HL7V3_ST();
            cipher_type = new HL7V3_ST();
            wep_auth_type = new HL7V3_ST();
            // The key and passphrase members are sent as plain strings in the message.
            wep_key = new HL7V3_ST();
            wpa_key_type = new HL7V3_ST();
            wpa_key = new HL7V3_ST();
            wpa_passphrase = new HL7V3_ST();
        }

        #region General properties

        /// <summary>
        /// Use Remote Data Server.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Enable/Disable wireless module.
        /// </summary>
        [XmlElement("RF_CFG.rf_enabled")]
        public HL7V3_ST rf_enabled { get; set; }

        #endregion

        #region Wireless properties

        #region TCP/IP Settings section

        /// <summary>
        /// IP Address.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// IP address.
        /// </summary>
        [XmlElement("RF_CFG.ip_address")]
        public HL7V3_ST ip_address { get; set; }

        /// <summary>
        /// Subnet Mask.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Subnet mask.
        /// </summary>
        [XmlElement("RF_CFG.subnet_mask")]
        public HL7V3_ST subnet_mask { get; set; }

        /// <summary>
        /// Default Gateway.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Default gateway.
        /// </summary>
        [XmlElement("RF_CFG.default_gateway")]
        public HL7V3_ST default_gateway { get; set; }

        #endregion

        #region Data Server Settings section

        /// <summary>
        /// Data Server Name.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Remote data server name.
        /// </summary>
        [XmlElement("RF_CFG.dms_name")]
        public HL7V3_ST dms_name { get; set; }

        /// <summary>
        /// Data Server IP Address.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Remote data server IP address.
        /// </summary>
        [XmlElement("RF_CFG.dms_ip_address")]
        public HL7V3_ST dms_ip_address { get; set; }

        /// <summary>
        /// Data Server Port.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Remote data server port.
        /// </summary>
        [XmlElement("RF_CFG.dms_port")]
        public HL7V3_ST dms_port { get; set; }

        /// <summary>
        /// Data Server Timeout.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Remote data server timeout.
        /// </summary>
        [XmlElement("RF_CFG.dms_timeout")]
        public HL7V3_ST dms_timeout { get; set; }

        #endregion

        #region Network Settings section

        /// <summary>
        /// Use DHCP.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Use DHCP when online.
        /// </summary>
        [XmlElement("RF_CFG.use_dhcp")]
        public HL7V3_ST use_dhcp { get; set; }

        /// <summary>
        /// Use DNS.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Use DNS when online.
        /// </summary>
        [XmlElement("RF_CFG.use_dns")]
        public HL7V3_ST use_dns { get; set; }

        /// <summary>
        /// DNS Server IPv4 Address.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// IP address of DNS server.
        /// </summary>
        [XmlElement("RF_CFG.dns_ip_address")]
        public HL7V3_ST dns_ip_address { get; set; }

        #endregion

        #region Wireless Settings section

        /// <summary>
        /// Service Set Identifier (SSID).
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Wireless access point SSID in UTF-8.
        /// </summary>
        [XmlElement("RF_CFG.ssid")]
        public HL7V3_ST ssid { get; set; }

        /// <summary>
        /// Security Type.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Enumeration: NONE, WEP, WPA, WPA2(WPA), WPA(WPA2) and 8021X_EAP_TLS.
        /// </summary>
        [XmlElement("RF_CFG.security_type")]
        public HL7V3_ST security_type { get; set; }

        /// <summary>
        /// Cipher Type.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Enumeration: SECURITY_NONE, CIPHER_WEP64, CIPHER_WEP128, CIPHER_COMPATIBLE, CIPHER_CCKM.
        /// </summary>
        [XmlElement("RF_CFG.cipher_type")]
        public HL7V3_ST cipher_type { get; set; }

        /// <summary>
        /// WEP Authentication Type.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Enumeration: OPEN, SHARED_KEY, AUTO.
        /// </summary>
        [XmlElement("RF_CFG.wep_auth_type")]
        public HL7V3_ST wep_auth_type { get; set; }

        /// <summary>
        /// WEP Key.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("RF_CFG.wep_key")]
        public HL7V3_ST wep_key { get; set; }

        /// <summary>
        /// WPA Key Type.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// Enumeration: P, PASSPHRASE.
        /// </summary>
        [XmlElement("RF_CFG.wpa_key_type")]
        public HL7V3_ST wpa_key_type { get; set; }

        /// <summary>
        /// WPA Key.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("RF_CFG.wpa_key")]
        public HL7V3_ST wpa_key { get; set; }

        /// <summary>
        /// WPA Passphrase.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("RF_CFG.wpa_passphrase")]
        public HL7V3_ST wpa_passphrase { get; set; }

        #endregion

        #endregion
    }
}
