/*
 * Carries the reason code and the note text of a termination element, serialized as TRM.reason_cd
 * and TRM.note_txt.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines termination element in the END message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class TerminationItem
    {
        /// <summary>
        /// Initializes a new instance of the TerminationItem class.
        /// </summary>
        public TerminationItem()
        {
            // The reason code is created here while the note stays null, so a new item serializes
            // with a reason element and no note element.
            ReasonCode = new HL7V3_CV();
        }

        /// <summary>
        /// Gets or sets reason code.
        /// </summary>
        [XmlElement("TRM.reason_cd")]
        public HL7V3_CV ReasonCode { get; set; }

        /// <summary>
        /// Gets or sets note text.
        /// </summary>
        [XmlElement("TRM.note_txt")]
        public HL7V3_ST NoteText { get; set; }
    }
}
