/*
 * Binds the TRM termination structure: a coded reason and an optional note text, each written
 * under its dotted TRM. element name.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a termination structure.
    /// </summary>
    /// <remarks>
    /// Termination (TRM) - Structure
    ///     TRM.reason_cd(element name="reason_cd" type="CV")
    ///     TRM.note_txt(element name= "note_txt" type="ST" minOccurs="0")
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class TerminationItem
    {
        /// <summary>
        /// ReasonCode is created up front, while NoteText stays null and is left out of the XML,
        /// matching the note's optional status.
        /// </summary>
        public TerminationItem()
        {
            ReasonCode = new HL7V3_CV();
        }

        /// <summary>
        /// TRM.reason_cd
        /// </summary>
        /// <remarks>
        ///     element name="reason_cd" type="CV"
        /// </remarks> 
        [XmlElement("TRM.reason_cd")]
        public HL7V3_CV ReasonCode { get; set; }

        /// <summary>
        /// TRM.note_txt
        /// </summary>
        /// <remarks>
        ///     element name="note_txt" type="ST"
        /// </remarks> 
        [XmlElement("TRM.note_txt")]
        public HL7V3_ST NoteText { get; set; }
    }
}
