using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending a note item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class NoteItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoteItem"/> class.
        /// </summary>
        public NoteItem()
        {
            // The note text is created up front, so each NTE element carries a NTE.text child even
            // when it is empty.
            Text = new HL7V3_ST();
        }

        /// <summary>
        /// Gets or sets the note text
        /// </summary>
        [XmlElement("NTE.text")]
        public HL7V3_ST Text { get; set; }
    }
}
