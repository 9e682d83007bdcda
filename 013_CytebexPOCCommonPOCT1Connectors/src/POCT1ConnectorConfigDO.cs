using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;


namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// POCT1ConnectorConfigDO : POCT1 Connector configuration data object
    /// </summary>
    public class POCT1ConnectorConfigDO : ConnectorConfigDO
    {
        /// <summary>
        /// Constants that end in TIMEOUT or TIME are milliseconds, so 5000 is 5 seconds and 10000
        /// is 10 seconds.
        /// </summary>
        private const int _KEEP_ALIVE_TIME_PERIOD = 0;
        private const int _KEEP_ALIVE_RESPONSE_TIMEOUT = 5000;
        private const int _SEND_RESPONSE_TIMEOUT = 10000;
        private const int _MAX_SEND_RETRY_COUNT = 3;
        private const string _DEFAULT_TRANSPORT_TYPE = "SingleTcpTransport";
        private const string _DEFAULT_REMOTE_HOST_NAME = "127.0.0.1";
        private const int _DEFAULT_REMOTE_PORT = 9200;
        private const int _DEFAULT_LOCAL_LISTEN_PORT = 9210;
        private const int _REMOTE_CONNECT_RETRY_TIME = 5000;
        private const int _MAX_CONNECT_RETRY = 0;
        private const string _DEFAULT_ENCODING = "UTF-8";
        private int _keepAliveResponseTimeout;
        private int _sendResponseTimeout;
        private int _remoteConnectRetryTime;

        public POCT1ConnectorConfigDO()
            : base()
        {

            // The three validated timeouts are assigned through their setters, and the defaults
            // equal the minimums, so construction passes every check and writes no log notes.
            TransportType = _DEFAULT_TRANSPORT_TYPE;
            RemoteHostName = _DEFAULT_REMOTE_HOST_NAME;
            RemotePort = _DEFAULT_REMOTE_PORT;
            // A keep-alive period of 0 means no keep-alive messages; unlike the timeouts, this
            // setter has no floor, so any value, including a negative one, is stored unchanged.
            KeepAliveTime = _KEEP_ALIVE_TIME_PERIOD;
            KeepAliveResponseTimeout = _KEEP_ALIVE_RESPONSE_TIMEOUT;
            SendResponseTimeout = _SEND_RESPONSE_TIMEOUT;
            MaximumRetry = _MAX_SEND_RETRY_COUNT;
            LocalListeningDataPort = _DEFAULT_LOCAL_LISTEN_PORT;
            RemoteConnectRetryTime = _REMOTE_CONNECT_RETRY_TIME;
            // A value of 0 means unlimited connect retries, so by default the link keeps trying to
            // connect at the retry interval.
            MaxConnectRetry = _MAX_CONNECT_RETRY;
            TextEncoding = _DEFAULT_ENCODING;
            // These coding options are strings, not bools, and the flag is stored as the text
            // "false". Snomed, Delimiters and the credentials are left null, and the remaining int
            // timeouts stay 0.
            Loinc = "false";
        }

        /// <summary>
        /// TransportType: Transport code channel implementation plug-in as specified
        /// </summary>
        public string TransportType { get; set; }

        /// <summary>
        /// RemoteHostName: Host name to connect remotely
        /// </summary>
        public string RemoteHostName { get; set; }

        /// <summary>
        /// RemotePort: Port number to connect remotely
        /// </summary>
        public int RemotePort { get; set; }

        /// <summary>
        /// KeepAliveTime: Time periond to send keep alive message, default (0)/no keep-alive
        /// </summary>
        public int KeepAliveTime { get; set; }

        /// <summary>
        /// KeepAliveResponseTimeout: Time duration to wait for keep alive response if use keep alive mode, default(5 seconds)
        /// </summary>
        public int KeepAliveResponseTimeout
        {
            get
            {
                return _keepAliveResponseTimeout;
            }
            set
            {
                // Values below 5000 are raised to 5000, so the default is also the floor; e.g.
                // 3000 becomes 5000 and logs a note. Zero and negatives are replaced the same way,
                // so this timeout can never be disabled here.
                if (value < _KEEP_ALIVE_RESPONSE_TIMEOUT)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE,"Invalid Keep Alive Response Timeout value, set to default (5 seconds).");
                    this._keepAliveResponseTimeout = _KEEP_ALIVE_RESPONSE_TIMEOUT;
                }
                else
                {
                    this._keepAliveResponseTimeout = value;
                }
            }
        }

        /// <summary>
        /// SendResponseTimeout: Time duration to wait for message response default(10 seconds)
        /// </summary>
        public int SendResponseTimeout
        {
            get
            {
                return _sendResponseTimeout;
            }
            set
            {
                // Anything under 10000 is forced up to 10000 with a logged note; e.g. 12000 is
                // kept but 9999 becomes 10000. There is no upper bound, so int.MaxValue is stored
                // as given.
                if (value < _SEND_RESPONSE_TIMEOUT)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Invalid Send Response Timeout value, set to default (10 seconds).");
                    this._sendResponseTimeout = _SEND_RESPONSE_TIMEOUT;
                }
                else
                {
                    this._sendResponseTimeout = value;
                }
            }
        }

        /// <summary>
        /// MaximumRetry: Maximum number of retry during send message if no response received after send response timeout, default (3 retry)
        /// </summary>
        public int MaximumRetry { get; set; }

        /// <summary>
        /// LocalListeningDataPort: Port number to listen locally, only use in "SingleTcpTransport_local_listening" transport type, default (9210)
        /// </summary>
        public int LocalListeningDataPort { get; set; }

        /// <summary>
        /// RemoteConnectRetryTime: Wait time to retry after failure to connect remote server, default (5000 ms)
        /// </summary>
        public int RemoteConnectRetryTime
        {
            get
            {
                return _remoteConnectRetryTime;
            }
            set
            {
                // The retry wait cannot drop below 5000, so a retry loop driven by this value
                // waits at least that long between attempts; 0 or a negative value becomes 5000.
                if (value < _REMOTE_CONNECT_RETRY_TIME)
                {
                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Invalid Remote Connect Retry Time value, set to default (5 seconds).");
                    this._remoteConnectRetryTime = _REMOTE_CONNECT_RETRY_TIME;
                }
                else
                {
                    this._remoteConnectRetryTime = value;
                }
            }
        }

        /// <summary>
        /// MaxConnectRetry: Maximum retry number to connect to remote server (No limit = 0)
        /// </summary>
        public int MaxConnectRetry { get; set; }

        /// <summary>
        /// Text encoding
        /// </summary>
        public string TextEncoding { get; set; }

        /// <summary>
        /// Loinc
        /// </summary>
        public string Loinc { get; set; }

        /// <summary>
        /// Snomed
        /// </summary>
        public string Snomed { get; set; }

        /// <summary>
        /// HostResponseTimeout
        /// </summary>
        public int HostResponseTimeout { get; set; }

        /// <summary>
        /// Delimiters
        /// </summary>
        public string Delimiters { get; set; }

        public string SenderID { get; set; }

        public string ReceiverID { get; set; }

        public string Password { get; set; }

        public int ReceiveTimeout { get; set; }

        public int QueryResponseTimeout { get; set; }
    }
}
