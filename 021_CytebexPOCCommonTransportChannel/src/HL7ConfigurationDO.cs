/*
 * Holds the connect and send retry counts and timeouts for an HL7 channel, with defaults set in
 * the constructor. The timeouts are in seconds, and HL7TransportChannel multiplies them by 1000
 * before passing them to the client connector.
 */
namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    public class HL7ConfigurationDO
    {
        const int _DEFAULT_SEND_RETRY = 3;
        const int _DEFAULT_SEND_TIMEOUT = 5;                //5 seconds
        const int _DEFAULT_CONNECT_RETRIES = 3;             // 3 connect attempts
        /// <summary>
        /// The client connector uses this value, times 1000, as the pause between connect attempts
        /// rather than as a limit on one attempt.
        /// </summary>
        const int _DEFAULT_CONNECT_TIMEOUT = 30;

        public HL7ConfigurationDO()
        {
            SendRetry = _DEFAULT_SEND_RETRY;
            SendTimeout = _DEFAULT_SEND_TIMEOUT;
            ConnectRetries = _DEFAULT_CONNECT_RETRIES;
            ConnectTimeout = _DEFAULT_CONNECT_TIMEOUT;
        }

        /// <summary>
        /// Zero makes the client connector keep retrying without end.
        /// </summary>
        public int ConnectRetries
        {
            get;
            set;
        }

        public int ConnectTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Counts resends after the first try, so the default of 3 allows up to 4 sends.
        /// </summary>
        public int SendRetry
        {
            get;
            set;
        }

        public int SendTimeout
        {
            get;
            set;
        }
    }
}
