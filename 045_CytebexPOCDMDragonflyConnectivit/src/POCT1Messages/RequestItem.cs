/*
 * Holds the single REQ.request_cd element of a request as an HL7V3_CV code, nested inside the REQ
 * element of REQ.R01.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines request element in the REQ message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class RequestItem
    {
        /// <summary>
        /// Initializes a new instance of the RequestItem class.
        /// </summary>
        public RequestItem()
        {
            // Created up front, so the code can be set on a new item without a null check.
            RequestCode = new HL7V3_CV();
        }

        /// <summary>
        /// Gets or sets the request code.
        /// </summary>
        [XmlElement("REQ.request_cd")]
        public HL7V3_CV RequestCode { get; set; }
    }
}
