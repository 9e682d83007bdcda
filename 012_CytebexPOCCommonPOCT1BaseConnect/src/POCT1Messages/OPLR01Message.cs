/*
 * Maps an OPL.R01 document for XmlSerializer. The root is named by MessageName with no namespace,
 * and HDR binds to Header. Every OPR element directly under the root becomes one OperatorItem,
 * because XmlElement on a list writes repeated elements with no wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents an operator list message OPL.R01. 
    /// </summary>
    /// <remarks>
    /// OPL.R01 Message = HDR + OPR list
    /// HDR – Structure
    /// OPR – Structure
    /// </remarks>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class OPLR01Message
    {
        public const string MessageName = "OPL.R01";

        /// <summary>
        /// Header and an empty Operators list exist from construction, so callers can add operators
        /// without null checks.
        /// </summary>
        public OPLR01Message()
        {
            Header = new HeaderItem();
            Operators = new List<OperatorItem>();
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
        /// OPR
        /// </summary>
        /// <remarks>
        /// element name="OPR" type="OPR" maxOccurs="unbounded"
        /// </remarks>
        [XmlElement("OPR")]
        public List<OperatorItem> Operators { get; set; }
    }
}
