namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// Settings of one ASTM link, converted from the connector's configuration: the line, where
    /// it goes, and the retries and timeouts (in seconds).
    /// </summary>
    public class ASTMConfigurationDO
    {
        public string Delimiters { get; set; }
        public string SenderID { get; set; }
        public string ReceiverID { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Serial parity, data bits and stop bits, for example "N81".
        /// </summary>
        public string ComParameters { get; set; }
        public PhysicalLinkType LinkType { get; set; }
        public int ComPort { get; set; }
        public int BaudRate { get; set; }
        public string HostName { get; set; }
        public int Port { get; set; }
        public int ConnectRetries { get; set; }
        public int ConnectRetryWaitTime { get; set; }
        public int SendResponseTimeout { get; set; }
        public int ReceiveTimeout { get; set; }
        public int QueryResponseTimeout { get; set; }
    }
}
