using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an order item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OrderItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderItem"/> class.
        /// </summary>
        public OrderItem()
        {
            // Only the universal service id is created. The order id, provider id and provider
            // name are omitted unless set.
            UniversalServiceId = new HL7V3_CE();
        }

        /// <summary>
        /// Gets or sets the universal service id
        /// </summary>
        [XmlElement("ORD.universal_service_id")]
        public HL7V3_CE UniversalServiceId { get; set; }

        /// <summary>
        /// Gets or sets the order id
        /// </summary>
        [XmlElement("ORD.order_id")]
        public HL7V3_CV OrderId { get; set; }

        /// <summary>
        /// Gets or sets the order provider id
        /// </summary>
        [XmlElement("ORD.order_provider_id")]
        public HL7V3_ST OrderProviderId { get; set; }

        /// <summary>
        /// The provider name is a plain string written as ORD.torrelix_order_provider_name, and only
        /// when set.
        /// </summary>
        [XmlElement("ORD.torrelix_order_provider_name")]
        public HL7V3_ST TorrelixOrderProviderName { get; set; }
    }
}
