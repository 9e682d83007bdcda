/*
 * Maps an OBS.R02 document for XmlSerializer. The root is named by MessageName with no namespace,
 * and HDR binds to Header. Each SVC element directly under the root becomes one QCServiceItem in
 * Services, with no wrapper element around the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents an unsolicited QC result message OBS.R02. 
    /// </summary>
    /// <remarks>
    /// OBS.R02 Message = HDR + SVC
    /// HDR – Structure
    /// SVC – Structure
    /// </remarks>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class OBSR02Message
    {
        public const string MessageName = "OBS.R02";

        /// <summary>
        /// Header and an empty Services list are created here, so neither starts null.
        /// </summary>
        public OBSR02Message()
        {
            Header = new HeaderItem();
            Services = new List<QCServiceItem>();
        }

        /// <summary>
        /// HDR 
        /// </summary>
        /// <remarks>
        /// element name="HDR" type="HDR"
        /// </remarks>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// SVC
        /// </summary>
        /// <remarks>
        /// element name="SVC" type="SVC" maxOccurs="unbounded"
        /// </remarks>
        [XmlElement("SVC")]
        public List<QCServiceItem> Services { get; set; }
    }
}
