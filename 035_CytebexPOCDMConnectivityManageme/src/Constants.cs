/*
 * Holds the fixed strings and numbers that the connector config classes copy into their settings
 * objects: delimiters, identifiers, timeouts, retry counts, connector type names, and the
 * coding-type names that CodingType is matched against. The const members are compiled into the
 * code that uses them, so changing one needs that code rebuilt. The three static coding-type
 * strings are computed at run time.
 */
namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class Constants
    {
        /// <summary>
        /// These four characters are assigned unchanged to Delimiters by both the ASTM and HL7
        /// configs.
        /// </summary>
        public const string DELIMETERS = "|\\^&";
        public const string INBOUND = "INBOUND";
        public const string OUTBOUND = "OUTBOUND";
        public const string MESSAGETYPE = "ORUR32";
        public const string SENDERID = "SenderID";
        public const string RECEIVERID = "ReceiverID";
        public const string COM_PARAMETERS = "N81";

        public const int CONNECT_RETRIES = 3;
        public const int CONNECT_RETRIES_FOREVER = 0;
        /// <summary>
        /// The HL7 config uses the literal defaults 10, 3 and 5, which equal CONNECT_TIMEOUT,
        /// SEND_RETRY and SEND_TIMEOUT. Editing these fields therefore does not change the HL7
        /// defaults.
        /// </summary>
        public const int CONNECT_TIMEOUT = 10;
        /// <summary>
        /// The ASTM config converts this and the three timeouts below to strings before storing
        /// them.
        /// </summary>
        public const int CONNECT_RETRY_WAIT_TIME = 5;
        public const int SEND_RESPONSE_TIMEOUT_ASTM = 15;
        public const int RECEIVE_TIMEOUT_ASTM = 30;
        public const int QUERY_RESPONSE_TIMEOUT = 30;

        public const int SEND_RETRY = 3;
        public const int SEND_TIMEOUT = 5;

        /// <summary>
        /// These values are copied by the POCT1 config into its transport, keep-alive, retry and
        /// remote-port fields.
        /// </summary>
        public const string TRANSPORT_TYPE = "SingleTcpTransport";
        public const int KEEP_ALIVE_TIME = 0;
        public const int KEEP_ALIVE_RESPONSE_TIMEOUT = 5000;
        public const int SEND_RESPONSE_TIMEOUT_POCT1 = 10000;
        public const int MAX_RETRY = 3;
        public const int MAX_CONNECT_RETRY = 0;
        public const int REMOTE_LISTINENING_PORT = 100;
        public const int MAX_REMOTE_CONNECT_RETRY = 1000;
        public const int REMOTE_CONNECT_RETRY_TIME = 5000;

        /// <summary>
        /// The iStat/DE config copies these unchanged into its polling intervals and its requested
        /// record limit.
        /// </summary>
        public const int MAX_UNSENT_TESTRECORD_COUNT_REQUESTED = 75;
        public const int TESTRESULT_QUERY_INTERVAL_IN_SECONDS = 30;
        public const int SET_LOCATIONS_INSTRUMENTS_INTERVAL_IN_MINUTES = 1;
        public const int SET_OPERATORS_INTERVAL_IN_MINUTES = 1;

        public const string CONNECTOR_CONFIG_FORMAT = "ConnectorConfig";
        public const string INTERFACE_CONFIG_FORMAT = "InterfaceConfig";

        public const string LIS = "LIS";
        public const string LISAck = "LISAck";
        public const string HIS = "HIS";
        public const string DEVICE = "Device";

        public const string BULLDOG = "Bulldog";
        public const string ISTAT = "i-STAT/DE";
        public const string DM = "DM";
        public const string POCT1Device = "POCT1Device";
        public const string HL7Device = "HL7Device";

        public const string HIS_Type = "DM.HISConnectivity";
        public const string LIS_Type = "DM.LISConnectivity";
        public const string LISAck_Type = "DM.LISAckConnectivity";
        public const string ISTAT_Type = "DM.iStatDEConnectivity";
        public const string HL7Device_Type = "DM.HL7DeviceConnectivity";

        /// <summary>
        /// The config classes return these names as ConnectorType; POCT1ConnectorConfig reports
        /// DMToDevContinuousConnector.
        /// </summary>
        public const string DMToDevContinuousConnector = "DMToDevContinuousConnector";
        public const string HL7ProtocolConnector = "HL7ProtocolConnector";
        public const string ASTMProtocolConnector = "ASTMProtocolConnector";
        public const string iStatDEConnector = "iStatDEConnector";
        public const string DMtoDevSynchronousConnector = "DMtoDevSynchronousConnector";


        /// <summary>
        /// These are static rather than const because each value comes from an enum's ToString at
        /// type initialization. The configs compare CodingType against these names, ignoring case.
        /// </summary>
        public static string NotEnabled = Framework.AnalyteEncodingType.NotEnabled.ToString();
        public const string NotEnabled_Label = "Not Enabled";

        public static string EnabledWithLoinc = Framework.AnalyteEncodingType.EnabledWithLoinc.ToString();
        public const string EnabledWithLoinc_Label = "Enabled With Loinc";

        public static string EnabledWithSnomed = Framework.AnalyteEncodingType.EnabledWithSnomed.ToString();
        public const string EnabledWithSnomed_Label = "Enabled With Snomed";
        
        public const string HL7OriginalAckMode = "OriginalMode";
        public const string HL7EnhancedAckMode = "EnhancedMode";

        public const int HL7CommunicationAckTimeoutInSeconds = 60;
        public const int HL7ApplicationAckTimeoutInSeconds = 3600;
    }
}
