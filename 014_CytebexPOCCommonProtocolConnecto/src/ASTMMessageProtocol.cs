/*
 * Holds the LIS2 (ASTM) constants shared by the connector: record type letters matched against XML
 * element names, default field, component, repeat and escape delimiters, the record separator, and
 * the date formats handed to the mapper.
 */
namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    internal class ASTMMessageProtocol
    {

        public const string COMMENT_RECORD = "C";
        public const char DEFAULT_COMPONENT_DELIMITER = '^';
        public const char DEFAULT_ESCAPE_DELIMITER = '&';
        public const char DEFAULT_FIELD_DELIMITER = '|';
        public const char DEFAULT_REPEAT_DELIMITER = '\\';

        public const string DATE_FORMAT = "yyyyMMdd";
        public const string DATE_TIME_FORMAT = "yyyyMMddHHmmss";
        public const string HEADER_RECORD = "H";
        public const string XML_LISMESSAGE_TAG = "LIS2Message";
        public const string ORDER_RECORD = "O";
        public const string PATIENT_RECORD = "P";
        public const string QUERY_RECORD = "Q";
        /// <summary>
        /// Records are separated by a carriage return.
        /// </summary>
        public const char RECORD_DELIMITER = '\r';
        public const string RESULT_RECORD = "R";
        public const string TERMINATOR_RECORD = "L";
        
    }

}
