using System;
using System.Xml;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending a header item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class HeaderItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderItem"/> class.
        /// </summary>
        public HeaderItem()
        {
            // Message type, control id, version and creation time are created up front so every
            // header carries them. The encoding characters stay null, so that element is omitted
            // unless it is set.
            MessageType = new HL7V3_CV();
            ControlId = new HL7V3_ST();
            // The version id is preset to the constant "POCT1" declared below. A header built with
            // this constructor advertises that version unless a caller replaces it.
            VersionId = new HL7V3_ST(VERSION_ID_STRING);
            CreationTime = new HL7V3_TS();
        }

        /// <summary>
        /// Gets or sets the message type
        /// </summary>
        [XmlElement("HDR.message_type")]
        public HL7V3_CV MessageType { get; set; }

        /// <summary>
        /// Gets or sets the control id
        /// </summary>
        [XmlElement("HDR.control_id")]
        public HL7V3_ST ControlId { get; set; }

        /// <summary>
        /// Gets or sets the version
        /// </summary>
        [XmlElement("HDR.version_id")]
        public HL7V3_ST VersionId { get; set; }

        /// <summary>
        /// Gets or sets the creation time
        /// </summary>
        [XmlElement("HDR.creation_dttm")]
        public HL7V3_TS CreationTime { get; set; }

        /// <summary>
        /// Gets or sets the encoding character
        /// </summary>
        [XmlElement("HDR.encoding_chars")]
        public HL7V3_ST EncodingChars { get; set; }

        #region Constants

        /// <summary>
        /// Represents constant for POCT1 Version - Hardcoded value
        /// </summary>
        private const string VERSION_ID_STRING = "POCT1";

        /// <summary>
        /// ControlId tag for POCT1 Message
        /// </summary>
        public const string HEADER_CONTROL_ID_TAG = "HDR.control_id";
        #endregion
    }
}
