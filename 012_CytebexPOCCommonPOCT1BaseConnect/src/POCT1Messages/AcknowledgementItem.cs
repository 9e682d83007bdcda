using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// The ACK segment must appear exactly once, after the HDR segment, in every ACK message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class AcknowledgementItem
    {
        /// <summary>
        /// The type of acknowledgment. The only allowed values are AA for application acknowledgment or AE for application error.
        /// </summary>
        [XmlElement("ACK.type_cd")]
        public HL7V3_CS TypeCode { get; set; }

        /// <summary>
        /// When responding to a message that was sent with a groupAck = true, the LIS must copy this parameter from the incoming DFE message and return it to the device acknowledging the correct receipt of the message. Necessary for group acknowledgment.
        /// </summary>
        [XmlElement("ACK.ack_control_id")]
        public HL7V3_ST AckControlId { get; set; }

        /// <summary>
        /// The LIS may provide any details about the nature of the error if it would aid the Device in either debug, display, or automatic error resolution. This field may be repeated, but multiple values may also be prefixed by a structured name to qualify the field.
        /// </summary>
        [XmlElement("ACK.note_txt")]
        public HL7V3_ST NoteText { get; set; }

        /// <summary>
        /// The 'AE' application error type acknowledgment must be used whenever an incoming message contains an error.
        /// Table index for values: ACK.error_detail_cd is 1
        /// </summary>
        [XmlElement("ACK.error_detail_cd")]
        public HL7V3_CV ErrorDetail { get; set; }

        /// <summary>
        /// Filled in the constructor and never exposed, so it does not take part in XML
        /// serialization, which writes public members only.
        /// </summary>
        private Dictionary<string, string> _ErrorDetails;

        /// <summary>
        /// ErrorDetail and NoteText are left null, so an accepted acknowledgement omits them unless
        /// they are set.
        /// </summary>
        public AcknowledgementItem()
        {
            TypeCode = new HL7V3_CS();
            AckControlId = new HL7V3_ST();

            // populate the error dictionaries
            this._ErrorDetails = new Dictionary<string, string>();

            // Keys are the code strings from CommonPOCT1Definitions; the indexer overwrites rather
            // than throws, so a repeated key keeps the last text.
            this._ErrorDetails[CommonPOCT1Definitions.MESSAGE_ACCEPTED] = "Accepted";
            this._ErrorDetails[CommonPOCT1Definitions.OBJECT_SEQUENCE_ERROR] = "sequence error";
            this._ErrorDetails[CommonPOCT1Definitions.REQUIRED_FIELD_MISSING] = "required filed missing";
            this._ErrorDetails[CommonPOCT1Definitions.DATA_TYPE_ERR] = "data type error";
            this._ErrorDetails[CommonPOCT1Definitions.TABLE_VALUE_NOT_FOUND] = "table value not found";
            this._ErrorDetails[CommonPOCT1Definitions.UNSUPPORTED_FIELD_VALUE] = "unsupported field";
            this._ErrorDetails[CommonPOCT1Definitions.UNSUPPORTED_VERSION_ID] = "unsupported version";
            this._ErrorDetails[CommonPOCT1Definitions.APPLICATION_INTERNAL_ERROR] = "application internal error";

        }
    }
}
