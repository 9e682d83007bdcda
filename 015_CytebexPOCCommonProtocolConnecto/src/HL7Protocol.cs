/*
 * Holds the HL7 v2 constants the connector shares: segment IDs, acknowledgment codes, message-type
 * keys, field paths, date-time format patterns, delimiters and mapping-table names. The class has
 * no state or methods. Because every member is a const, each value is compiled into its callers as
 * a literal, so changing one means rebuilding every project that references it.
 */
using System;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    public class HL7Protocol
    {
        #region Constants

        public const string Message = "HL7Message";

        #region message segments
        /// <summary>
        /// Three-letter HL7 segment identifiers. NTEPRE is six characters, so it is not a standard
        /// segment ID.
        /// </summary>
        public const string MessageHeader = "MSH";
        public const string MessagePREComment = "NTEPRE";
        public const string MessageComment = "NTE";

        public const string AckMessage = "ACK";
        /// <summary>
        /// Trigger event codes. AckMessageADT below holds the same text as AckMessage, so the two
        /// compare equal.
        /// </summary>
        public const string AckMessageA01 = "A01";
        public const string AckMessageA02 = "A02";
        public const string AckMessageA03 = "A03";
        public const string AckMessageA08 = "A08";

        public const string AckMessageA40 = "A40";
        public const string AckMessageA31 = "A31";



        public const string AckMessageADT = "ACK";

        /// <summary>
        /// MSA-1 acknowledgment codes from the HL7 standard. AA, AE and AR are application accept,
        /// error and reject; CA, CE and CR are the commit-level equivalents used in enhanced
        /// acknowledgment mode.
        /// </summary>
        public const string AAMessage = "AA";
        public const string AEMessage = "AE";
        public const string ARMessage = "AR";

        public const string CAMessage = "CA";
        public const string CEMessage = "CE";
        public const string CRMessage = "CR";

        /// <summary>
        /// Message type and trigger event joined without a separator, as ACK plus R33. The ORU, QBP
        /// and RSP keys further down use the same pattern, for example QBP plus Q21.
        /// </summary>
        public const string AckR33Message = "ACKR33";

        public const string MessageAckSegmentMSA = "MSA";
        public const string MessageAckSegmentERR = "ERR";

        public const string Event = "EVN";
        public const string PatientIdentification = "PID";
        public const string PatientVisit = "PV1";
        public const string PatientMerge = "MRG";
        public const string CommonOrder = "ORC";
        public const string ObservationRequest = "OBR";
        public const string ObservationResult = "OBX";

        
        #endregion
        /// <summary>
        /// These strings have no HL7 meaning. Any comparison sees the value, not the constant name,
        /// so editing a value changes what matches.
        /// </summary>
        public const string DataObjectName = "DOName";
        public const string IsChild = "IsChild";

        public const string Property = "DOProperty";
        public const string MappingItem = "MappingItem";
        public const string MappingTable = "MappingTable";
        public const string RequiredField = "RequiredField";
        public const string XMLElement = "XMLElement";
        public const string Name = "Name";
        public const string MappingTableXML = "HL7MappingTable.xml";
        public const string LOINCXML = "LOINC.xml";
        /// <summary>
        /// .NET custom format patterns at HL7 timestamp precisions: date only gives 8 digits and
        /// full time to seconds gives 14. DATE_TIME_FORMAT and DTTFormatNoTZ hold the identical
        /// pattern.
        /// </summary>
        public const string DATE_FORMAT = "yyyyMMdd";
        public const string DATE_TIME_FORMAT = "yyyyMMddHHmmss";
        public const string DATE_TIME_HOUR_FORMAT = "yyyyMMddHH";
        public const string DATE_TIME_MINUTE_FORMAT = "yyyyMMddHHmm";
        public const string DTTFormatNoTZ = "yyyyMMddHHmmss";
        /// <summary>
        /// zzz appends the signed offset from UTC of the value being formatted.
        /// </summary>
        public const string DTTFormatWithTZ = "yyyyMMddHHmmsszzz";
        /// <summary>
        /// Field paths in segment.field form, numbered from 1 as in HL7. PID.13 and PID.14 are home
        /// and business phone, and PID.8 is administrative sex.
        /// </summary>
        public const string HomePhoneSegment = "PID.13";
        public const string WorkPhoneSegment = "PID.14";
        public const string Gender = "PID.8";
        public const string UnorderedObservation = "ORUR30";
        public const string SearchForOrder = "ORUR31";
        public const string OrderedObservation = "ORUR32";
        public const string UnorderedQC = "ORURQC";
        public const string ResultMessageName = "Result";
        public const string ADTMessageName = "ADT";
        public const string ADTMessageNameA01 = "ADT_A01";
        public const string ADTMessageNameA02 = "ADT_A02";
        public const string ADTMessageNameA03 = "ADT_A03";
        public const string ADTMessageNameA08 = "ADT_A08";
        public const string ADTMessageNameA31 = "ADT_A31";
        public const string ORMMessageName = "ORM";
        public const string Order = "ORDER";
        public const string AdmissionMessageType = "A01";
        public const string DischargeMessageType = "A02";
        public const string TransferMessageType = "A03";
        public const string PatientUpdateMessageType = "A08";
        public const string PatientUpdateMessageType2 = "A31";
        public const string IsConstant = "IsConstant";
        public const string ConstantName = "ConstantName";
        public const string ConstantValue = "ConstantValue";
        public const string QueryMessage = "QBPQ21";
        public const string QueryLabResHistMessage = "QBPZ89";
        public const string QueryParameterDef = "QPD";
        public const string ResponseControlParam = "RCP";
        /// <summary>
        /// MSH.9 carries the message type. MSH.16 carries the application acknowledgment type,
        /// whose values NE, AL and ER mean never, always, and only on error or reject.
        /// </summary>
        public const string MessageTypeSegment = "MSH.9";
        public const string ApplicationAcknowledgeType = "MSH.16";
        public const string ApplicationAcknowledgeTypeNever = "NE";
        public const string ApplicationAcknowledgeTypeAlways = "AL";
        public const string ApplicationAcknowledgeTypeError = "ER";
        public const string QueryResponseMessage = "RSPK21";
        public const string QueryResponseLabResHistMessage = "RSPZ90";
        public const string QueryAcknowledgementSegment = "QAK";
        public const string Index = "Index";
        /// <summary>
        /// Segments end with a carriage return, not a newline. A message that uses only this
        /// terminator contains no '\n', so splitting it on newline yields a single piece.
        /// </summary>
        public const char SegmentDelimeter = '\r';
        
        
        public const string Version = "2.6";

        public const string RepeatAttribute = "repeat";

        public const string RepeatDOPropertyName = "RDOProperty";

        public const string RepeatInnerDOName = "InnerDoName";

        public const string RepeatProperty = "RepeatProperty";

        public const string Framework = "Cytebex.POC.Framework";


        /// <summary>
        /// These are the default HL7 encoding characters, which MSH-2 lists as ^~\&amp; in that
        /// order. Any of them occurring literally inside data must be escaped with the escape
        /// character.
        /// </summary>
        public const char FieldDelimeter = '|';
        public const char ComponentDelimeter = '^';
        public const char RepeatDelimeter = '~';
        public const char EscapeDelimeter = '\\';
        public const char SubComponentDelimeter = '&';

        /// <summary>
        /// Both constants hold identical text.
        /// </summary>
        public const string SendingApplication = "Cytebex Point of Care";
        public const string SendingFacility = "Cytebex Point of Care";

        /// <summary>
        /// LN is the HL7 coding-system identifier for LOINC in the coding-system component of coded
        /// fields.
        /// </summary>
        public const string LOINCCode = "LN";
        #endregion

    }
}
