/*
 * Maps an OBS.R01 document for XmlSerializer. The root element takes its name from MessageName
 * with no namespace, and HDR binds to Header. Every SVC element directly under the root becomes
 * one PatientServiceItem, since XmlElement on a list means repeated elements with no wrapper
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents an unsolicited patient result message OBS.R01. 
    /// </summary>
    /// <remarks>
    /// OBS.R01 Message = HDR + SVC
    /// HDR – Structure
    /// SVC – Structure
    /// </remarks>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class OBSR01Message
    {
        public const string MessageName = "OBS.R01";

        /// <summary>
        /// Header and an empty Services list exist from construction, so callers can fill them
        /// without null checks.
        /// </summary>
        public OBSR01Message()
        {
            Header = new HeaderItem();
            Services = new List<PatientServiceItem>();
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
        public List<PatientServiceItem> Services { get; set; }
    }
}
