using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Meter Config EAP Download Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class MeterConfigEAPDownloadItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MeterConfigEAPDownloadItem()
        {
            // All eight fields are created here. They are never null by default, so every EAP_CFG
            // child element is written even when left unset.
            type = new HL7V3_ST();
            identity = new HL7V3_ST();
            // The password and key passphrase are carried as plain strings in the message text, so
            // the serialized XML holds them as given.
            password = new HL7V3_ST();
            anonymous_identity = new HL7V3_ST();
            // The certificate and key members carry filenames on the meter, not certificate or key
            // content.
            ca_cert = new HL7V3_ST();
            client_cert = new HL7V3_ST();
            private_key = new HL7V3_ST();
            private_key_passwd = new HL7V3_ST();
        }

        #region EAP/TLS properties

        /// <summary>
        /// EAP/TLS type.
        /// The EAP selected for encryption.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.type")]
        public HL7V3_ST type { get; set; }

        /// <summary>
        /// EAP/TLS identity.
        /// This is the user name that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.identity")]
        public HL7V3_ST identity { get; set; }

        /// <summary>
        /// EAP/TLS password.
        /// This is the password that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.password")]
        public HL7V3_ST password { get; set; }

        /// <summary>
        /// EAP/TLS anonymous identity.
        /// This is the anonymous identity that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.anonymous_identity")]
        public HL7V3_ST anonymous_identity { get; set; }

        /// <summary>
        /// EAP/TLS Certificate Authority certificate filename.
        /// This is the filename of the Certificate Authority certificate that the supplicant uses to 
        /// validate the Au-thentication Serverif/when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.ca_cert")]
        public HL7V3_ST ca_cert { get; set; }

        /// <summary>
        /// EAP/TLS client certificate filename.
        /// This is the client certificate filename that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.client_cert")]
        public HL7V3_ST client_cert { get; set; }

        /// <summary>
        /// EAP/TLS private key filename.
        /// This is the client certificate filename that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.private_key")]
        public HL7V3_ST private_key { get; set; }

        /// <summary>
        /// EAP/TLS private key passphrase.
        /// This is the client certificate private key passphrase that is sent to the server when TLS is in use.
        /// M.
        /// <see cref="HL7V3_ST"/>.
        /// </summary>
        [XmlElement("EAP_CFG.private_key_passwd")]
        public HL7V3_ST private_key_passwd { get; set; }
        #endregion
    }
}
