namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;

    /// <summary>
    /// Defines result note element in the OBS.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ResultNoteItem
    {
        /// <summary>
        /// Gets or sets note prompt.
        /// </summary>
        [XmlElement("RSN.torrelix_prompt")]
        public HL7V3_ST Prompt { get; set; }

        /// <summary>
        /// Gets or sets note content.
        /// </summary>
        [XmlElement("RSN.torrelix_content")]
        public HL7V3_ST Content { get; set; }

        /// <summary>
        /// Gets or sets note ID.
        /// </summary>
        [XmlElement("RSN.torrelix_id")]
        public HL7V3_CV Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether note content is chartable.
        /// </summary>
        [XmlElement("RSN.torrelix_chartable")]
        public HL7V3_CS Chartable { get; set; }

        /// <summary>
        /// Gets or sets note entry.
        /// </summary>
        [XmlElement("RSN.torrelix_entry")]
        public HL7V3_CS Entry { get; set; }
    }
}
