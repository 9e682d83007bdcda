/*
 * Maps a PTL.R01 document for XmlSerializer: the root is named by MessageName with no namespace,
 * HDR binds to Header, and each PT element under the root becomes one PatientItem.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a patient query message PTL.R01 from analyzer to host
    /// </summary>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class PTLR01Message
    {
        public const string MessageName = "PTL.R01";

        /// <summary>
        /// Header and an empty Patients list start non-null.
        /// </summary>
        public PTLR01Message()
        {
            Header = new HeaderItem();
            Patients = new List<PatientItem>();
        }

        /// <summary>
        /// HDR 
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }
        
        /// <summary>
        /// PT 
        /// </summary>
        [XmlElement("PT")]
        public List<PatientItem> Patients { get; set; }
    }
}
