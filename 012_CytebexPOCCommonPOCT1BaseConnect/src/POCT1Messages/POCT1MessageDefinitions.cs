namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Provides message names as defined in POCT1-A XML Version1 specification.
    /// </summary>
    public class POCT1MessageDefinitions
    {
        /// <summary>
        /// ACK message name
        /// </summary>
        public const string ACK_MESSAGE_NAME = "ACK.R01";
        /// <summary>
        /// DTV message name
        /// </summary>
        public const string DIRECTIVE_MESSAGE_NAME = "DTV.R01";
        /// <summary>
        /// DTV ( set time) message name
        /// </summary>
        public const string SET_TIME_MESSAGE_NAME = "DTV.R02";
        /// <summary>
        /// EOT message name
        /// </summary>
        public const string END_OF_TOPIC_MESSAGE_NAME = "EOT.R01";
        /// <summary>
        /// ESC message name
        /// </summary>
        public const string ESCAPE_MESSAGE_NAME = "ESC.R01";
        /// <summary>
        /// EVS message name
        /// </summary>
        public const string EVENT_MESSAGE_NAME = "EVS.R01";
        /// <summary>
        /// KPA message name
        /// </summary>
        public const string KEEP_ALIVE_MESSAGE_NAME = "KPA.R01";
        /// <summary>
        /// OPL.R01 message name
        /// </summary>
        public const string OPERATOR_LIST_MESSAGE_NAME = "OPL.R01";
        /// <summary>
        /// OPL.R02 message name
        /// </summary>
        public const string OPERATOR_UPDATE_MESSAGE_NAME = "OPL.R02";
        /// <summary>
        /// PTL.R01 message name
        /// </summary>
        public const string PATIENT_LIST_MESSAGE_NAME = "PTL.R01";
        /// <summary>
        /// PTL.R02 message name
        /// </summary>
        public const string PATIENT_UPDATE_MESSAGE_NAME = "PTL.R02";
        /// <summary>
        /// OBS.R01 message name
        /// </summary>
        public const string PATIENT_OBSERVATION_MESSAGE_NAME = "OBS.R01";
        /// <summary>
        /// OBS.R02 message name
        /// </summary>
        public const string QC_OBSERVATION_MESSAGE_NAME = "OBS.R02";
        /// <summary>
        /// REQ message name
        /// </summary>
        public const string REQUEST_MESSAGE_NAME = "REQ.R01";
        /// <summary>
        /// END message name
        /// </summary>
        public const string TERMINATION_MESSAGE_NAME = "END.R01";
    }
}
