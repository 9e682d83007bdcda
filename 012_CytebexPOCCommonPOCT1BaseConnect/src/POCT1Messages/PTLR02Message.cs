/*
 * Maps a PTL.R02 document for XmlSerializer. The root is named by MessageName with no namespace,
 * and HDR binds to Header. Every UPD element directly under the root becomes one
 * PatientUpdateActionItem in Actions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class PTLR02Message
    {
        public const string MessageName = "PTL.R02";

        /// <summary>
        /// Header and an empty Actions list are created here, so neither starts null.
        /// </summary>
        public PTLR02Message()
        {
            Header = new HeaderItem();
            Actions = new List<PatientUpdateActionItem>();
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
        public List<PatientUpdateActionItem> Actions { get; set; }
    }
}
