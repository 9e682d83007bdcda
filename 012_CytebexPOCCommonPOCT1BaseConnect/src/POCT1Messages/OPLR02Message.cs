/*
 * Maps an OPL.R02 document for XmlSerializer. The root is named by MessageName with no namespace,
 * and HDR binds to Header. Each UPD element directly under the root becomes one
 * OperatorUpdateActionItem in Actions, because XmlElement on a list writes repeated elements
 * without a wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents an operator update message OPL.R02. 
    /// </summary>
    /// <remarks>
    /// OPL.R02 Message = HDR + list of UPDAction
    /// HDR – Structure
    /// UPDAction – Structure
    /// </remarks>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class OPLR02Message
    {
        public const string MessageName = "OPL.R02";

        /// <summary>
        /// Header and an empty Actions list are created up front, so updates can be appended
        /// without null checks.
        /// </summary>
        public OPLR02Message()
        {
            Header = new HeaderItem();
            Actions = new List<OperatorUpdateActionItem>();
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
        /// UPD
        /// </summary>
        /// <remarks>
        /// element name="UPD" type="UPDAction" maxOccurs="unbounded"
        /// </remarks>
        [XmlElement("UPD")]
        public List<OperatorUpdateActionItem> Actions { get; set; }
    }
}
