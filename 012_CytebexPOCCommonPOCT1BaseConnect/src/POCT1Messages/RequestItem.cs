/*
 * Holds the REQ structure's single child, REQ.request_cd, whose dotted name XmlSerializer writes
 * as given. The constructor creates an empty HL7V3_CV, so the element is present by default and
 * callers can set the code without a null check.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a request structure.
    /// </summary>
    /// <remarks>
    /// Request (REQ) – Structure
    ///     Request code(REQ.request_cd) - element
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class RequestItem
    {
        public RequestItem()
        {
            RequestCode = new HL7V3_CV();
        }

        /// <summary>
        /// Request code
        /// </summary>
        /// <remarks>
        ///     element name="request_cd" type="CV"
        /// </remarks>
        [XmlElement("REQ.request_cd")]
        public HL7V3_CV RequestCode { get; set; }
    }
}
