using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an escape item in POCT1 Messag
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class EscapeItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EscapeItem"/> class.
        /// </summary>
        public EscapeItem()
        {
            // The control id and detail code are always present. The note text is left null, so
            // ESC.note_txt is written only when a caller sets it.
            EscapeControlId = new HL7V3_ST();
            DetailCode = new HL7V3_CS();
        }

        /// <summary>
        /// Gets or sets the escape item control id field
        /// </summary>
        [XmlElement("ESC.esc_control_id")]
        public HL7V3_ST EscapeControlId { get; set; }

        /// <summary>
        /// Gets or sets the detail code field
        /// </summary>
        [XmlElement("ESC.detail_cd")]
        public HL7V3_CS DetailCode { get; set; }

        /// <summary>
        /// Gets or sets the note text
        /// </summary>
        [XmlElement("ESC.note_txt")]
        public HL7V3_ST NoteText { get; set; }
    }
}
