/*
 * Carries a meter's wireless network settings as a data contract: radio switch, static IP details,
 * DHCP and DNS choices, the Dms_ server name, address, port and timeout, and the SSID with WEP or
 * WPA security values. Every member is a string backed by its own private field, with no parsing
 * or checking, so any number or flag arrives as text.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Because the class is marked DataContract, only members marked DataMember are serialized, and
    /// with no Name given each one uses its property name, underscores and casing included.
    /// </summary>
    [DataContract]
    public class MeterConfigWLANInputDTO
    {
        /// <summary>
        /// Backing fields are read and written only through the matching properties; an unset field
        /// stays null.
        /// </summary>
        private string _Rf_enabled;
        private string _Ip_address;
        private string _Subnet_mask;
        private string _Default_gateway;
        private string _Dms_name;
        private string _Dms_ip_address;
        private string _Dms_port;
        private string _Dms_timeout;
        private string _Use_dhcp;
        private string _Use_dns;
        private string _Dns_ip_address;
        private string _Ssid;
        private string _Security_type;
        private string _Cipher_type;
        private string _Wep_auth_type;
        private string _Wep_key;
        private string _Wpa_key_type;
        private string _Wpa_key;
        private string _Wpa_passphrase;

        [DataMember]
        public string Rf_enabled
        {
            set { _Rf_enabled = value; }
            get { return _Rf_enabled; }
        }
        [DataMember]
        public string Ip_address
        {
            set { _Ip_address = value; }
            get { return _Ip_address; }
        }
        [DataMember]
        public string Subnet_mask
        {
            set { _Subnet_mask = value; }
            get { return _Subnet_mask; }
        }
        [DataMember]
        public string Default_gateway
        {
            set { _Default_gateway = value; }
            get { return _Default_gateway; }
        }
        [DataMember]
        public string Dms_name
        {
            set { _Dms_name = value; }
            get { return _Dms_name; }
        }
        [DataMember]
        public string Dms_ip_address
        {
            set { _Dms_ip_address = value; }
            get { return _Dms_ip_address; }
        }
        /// <summary>
        /// Port and timeout are text, so a value such as 8080 is stored as a string and must be
        /// parsed by whoever reads it.
        /// </summary>
        [DataMember]
        public string Dms_port
        {
            set { _Dms_port = value; }
            get { return _Dms_port; }
        }
        [DataMember]
        public string Dms_timeout
        {
            set { _Dms_timeout = value; }
            get { return _Dms_timeout; }
        }
        /// <summary>
        /// Use_dhcp and Use_dns are strings, not booleans; this class puts no limit on which values
        /// they hold.
        /// </summary>
        [DataMember]
        public string Use_dhcp
        {
            set { _Use_dhcp = value; }
            get { return _Use_dhcp; }
        }
        [DataMember]
        public string Use_dns
        {
            set { _Use_dns = value; }
            get { return _Use_dns; }
        }
        [DataMember]
        public string Dns_ip_address
        {
            set { _Dns_ip_address = value; }
            get { return _Dns_ip_address; }
        }
        [DataMember]
        public string Ssid
        {
            set { _Ssid = value; }
            get { return _Ssid; }
        }
        [DataMember]
        public string Security_type
        {
            set { _Security_type = value; }
            get { return _Security_type; }
        }
        [DataMember]
        public string Cipher_type
        {
            set { _Cipher_type = value; }
            get { return _Cipher_type; }
        }
        [DataMember]
        public string Wep_auth_type
        {
            set { _Wep_auth_type = value; }
            get { return _Wep_auth_type; }
        }
        /// <summary>
        /// WEP and WPA key fields sit side by side; this class does not clear one when
        /// Security_type selects the other.
        /// </summary>
        [DataMember]
        public string Wep_key
        {
            set { _Wep_key = value; }
            get { return _Wep_key; }
        }
        [DataMember]
        public string Wpa_key_type
        {
            set { _Wpa_key_type = value; }
            get { return _Wpa_key_type; }
        }
        [DataMember]
        public string Wpa_key
        {
            set { _Wpa_key = value; }
            get { return _Wpa_key; }
        }
        [DataMember]
        public string Wpa_passphrase
        {
            set { _Wpa_passphrase = value; }
            get { return _Wpa_passphrase; }
        }
    }
}
