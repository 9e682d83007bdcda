/*
 * Maps an RGL.R01 document for XmlSerializer. The root is named by MessageName with no namespace,
 * and HDR binds to Header. Every RGT element directly under the root becomes one ReagentListItem
 * in Reagents, with no wrapper element around the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a reagent list message RGL.R01. 
    /// </summary>
    /// <remarks>
    /// RGL.R01 Message = HDR + RGT List + RGA List
    /// HDR – Structure
    /// RGT – Structure
    ///     RGT.reagent_id – element
    ///     RGT.pack_number - element
    ///     RGA – Structure
    /// RGA – Structure
    ///     RGA.reagent_id – element
    ///     RGA.pack_number - element
    /// </remarks>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class RGLR01Message
    {
        public const string MessageName = "RGL.R01";

        /// <summary>
        /// Only RGT elements are mapped at this level; each reagent's RGA attributes are nested
        /// inside its own ReagentListItem. Both Header and Reagents start non-null.
        /// </summary>
        public RGLR01Message()
        {
            Header = new HeaderItem();
            Reagents = new List<ReagentListItem>();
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
        /// RGT
        /// </summary>
        /// <remarks>
        /// element name="RGT" type="RGT" maxOccurs="unbounded"
        /// </remarks>
        [XmlElement("RGT")]
        public List<ReagentListItem> Reagents { get; set; }
    }
}
